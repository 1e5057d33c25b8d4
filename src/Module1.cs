internal partial class Module1 {
    /// <summary>
    /// FixedAddressValueType keeps each of these static value-type fields at one fixed address for
    /// its whole lifetime, so native code can keep a raw pointer to it. Do not remove the attribute
    /// from a field whose address leaves managed code.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static b.Progress.State db;
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static bool dd;
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static b.Progress.State dg;
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static b.Progress.State dj;
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int dm;
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int dp;
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static b.Progress.State ds;
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static ulong __exit_list_size_app_domain;
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitbegin_app_domain;
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitend_app_domain;
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static b.at fp;
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static uint __native_dllmain_reason = uint.MaxValue;
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static uint __native_vcclrit_reason = uint.MaxValue;
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static bool dr;
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static bool dt;
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static bool du;
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static bool ed;
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int dv;
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static Module1.__enative_startup_state __native_startup_state;

    /// <summary>
    /// The module start: runs once, before the module is first used, and starts the language
    /// support (hz) in a LanguageSupport set up by ia and released by ib.
    /// </summary>
    static unsafe Module1()
    {
        b.LanguageSupport languageSupport;
        Module1.ia(&languageSupport);
        try
        {
            Module1.hz(&languageSupport);
        }
        finally
        {
            Module1.ib(&languageSupport);
        }
    }

    /// <summary>
    /// The program's start: the module start has run by now; this runs the share-folder window.
    /// </summary>
    [System.STAThread]
    internal static void Main()
    {
        System.Windows.Forms.Application.Run(new ShareFolderUI.Form1());
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern uint WinMainCRTStartup();
    [System.Runtime.InteropServices.DllImport("msvcrt.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void exit(
        int p0);
    [System.Runtime.InteropServices.DllImport("kernel32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern uint GetLastError();
    [System.Runtime.InteropServices.DllImport("kernel32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* CreateMutexA(
        _SECURITY_ATTRIBUTES* p0,
        int p1,
        sbyte* p2);
    [System.Runtime.InteropServices.DllImport("netapi32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint NetShareDel(
        char* p0,
        char* p1,
        uint p2);
    [System.Runtime.InteropServices.DllImport("shell32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void SHChangeNotify(
        int p0,
        uint p1,
        void* p2,
        void* p3);
    [System.Runtime.InteropServices.DllImport("netapi32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint NetShareAdd(
        char* p0,
        uint p1,
        byte* p2,
        uint* p3);
    [System.Runtime.InteropServices.DllImport("netapi32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint NetApiBufferFree(
        void* p0);
    [System.Runtime.InteropServices.DllImport("msvcrt.dll", EntryPoint = "strstr", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* kk(
        sbyte* p0,
        sbyte* p1);
    [System.Runtime.InteropServices.DllImport("netapi32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint NetShareEnum(
        char* p0,
        uint p1,
        byte** p2,
        uint p3,
        uint* p4,
        uint* p5,
        uint* p6);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* _getFiberPtrId();
    [System.Runtime.InteropServices.DllImport("msvcrt.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void _amsg_exit(
        int p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void __security_init_cookie();
    [System.Runtime.InteropServices.DllImport("kernel32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void Sleep(
        uint p0);
    /// <summary>
    /// The module failed to load: throws with its message and the exception that caused it.
    /// </summary>
    public static void iz(
        string p0,
        System.Exception p1)
    {
        throw new System.Exception(p0, p1);
    }
    public static void iz(
        string p0)
    {
        throw new System.Exception(p0);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void ja();
    /// <summary>
    /// The cleanup after a failed load failed too: both failures are nested, the first (p0) before
    /// the cleanup's own (p1); either may be null.
    /// </summary>
    public static void jb(
        System.Exception p0,
        System.Exception p1)
    {
        throw new System.AggregateException("The C++ module failed to clean up after it failed to load.\n", System.Linq.Enumerable.Where(new[] { p0, p1 }, ex => ex != null));
    }
    /// <summary>
    /// Registers the module's uninitializer for domain unload and process exit.
    /// </summary>
    public static void jc(
        System.EventHandler p0)
    {
        System.AppDomain.CurrentDomain.DomainUnload += p0;
        System.AppDomain.CurrentDomain.ProcessExit += p0;
    }
    [System.Runtime.InteropServices.DllImport("msvcrt.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void _cexit();
    [System.Runtime.InteropServices.DllImport("msvcrt.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* _encode_pointer(
        void* p0);
    [System.Runtime.InteropServices.DllImport("msvcrt.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* _decode_pointer(
        void* p0);
    [System.Runtime.InteropServices.DllImport("msvcrt.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* _encoded_null();
    [System.Runtime.InteropServices.DllImport("msvcrt.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int __FrameUnwindFilter(
        _EXCEPTION_POINTERS* p0);

    /// <summary>
    /// Passes both pointers to kk unchanged and returns its result as is.
    /// </summary>
    internal static unsafe sbyte* strstr(sbyte* _Str, sbyte* _SubStr)
    {
        return Module1.kk(_Str, _SubStr);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool gv()
    {
        // uint.MaxValue is the only value treated as "not recorded". Any other value, including 0,
        // makes this true.
        return (byte)((Module1.__native_dllmain_reason != uint.MaxValue) ? 1 : 0) != 0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool gw()
    {
        // True only for exactly 1. Both uint.MaxValue and 0 give false.
        return (byte)((Module1.__native_dllmain_reason == 1u) ? 1 : 0) != 0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool gx()
    {
        return (byte)((Module1.__native_dllmain_reason == 0u) ? 1 : 0) != 0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool gy()
    {
        return (byte)((Module1.__native_vcclrit_reason != uint.MaxValue) ? 1 : 0) != 0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool gz()
    {
        // Returns false in only one case: the dllmain reason is 0 or 1 and the vcclrit reason is
        // still uint.MaxValue. For example, dllmain 1 with vcclrit MaxValue gives false. Dllmain
        // 2, dllmain MaxValue, or any vcclrit value other than MaxValue gives true.
        if ((byte)((Module1.__native_dllmain_reason != uint.MaxValue) ? 1 : 0) == 0 ||
            (byte)((Module1.__native_vcclrit_reason != uint.MaxValue) ? 1 : 0) != 0 ||
            ((byte)((Module1.__native_dllmain_reason == 1u) ? 1 : 0) == 0 &&
             (byte)((Module1.__native_dllmain_reason == 0u) ? 1 : 0) == 0))
        {
            return true;
        }
        return false;
    }

    internal static unsafe int ha(void* cookie)
    {
        System.GC.KeepAlive((object)int.MaxValue);
        return 0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool hb()
    {
        // The module has a per-process part: its static state.
        return true;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool hc()
    {
        // The module has a native part: the C runtime that its imports come from.
        return true;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool hd()
    {
        // The second branch needs hc(), a cleared du and an uninitialized startup state all at
        // once. hv resets the last two, so this can become true again after hv has run.
        if ((Module1.hb() && !Module1.dr) || (Module1.hc() && !Module1.du && Module1.__native_startup_state == Module1.__enative_startup_state.__uninitialized))
        {
            return true;
        }
        return false;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool he()
    {
        return Module1.dt;
    }

    internal static void hg()
    {
        // While dp is 0, hx does nothing at all.
        Module1.dp = 0;
    }

    internal static void hh()
    {
        // Reopens the one-shot gate in hx, so its body can run one more time.
        Module1.dm = 0;
    }

    internal static void hi()
    {
        Module1.dd = false;
    }

    internal static void hj()
    {
        Module1.db = b.Progress.State.NotStarted;
    }

    internal static void hk()
    {
        Module1.dj = b.Progress.State.NotStarted;
    }

    internal static void hl()
    {
        Module1.ds = b.Progress.State.NotStarted;
    }

    internal static void hm()
    {
        Module1.dg = b.Progress.State.NotStarted;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void hs(b.LanguageSupport* e)
    {
        string managed = "The C++ module failed to load during registration for the unload events.\n";
        // The first pointer-sized slot of e must already hold a live handle from ia. A zero slot
        // makes this cast throw InvalidOperationException.
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)(*(nint*)e);
        // The message is stored before hx is registered, so it is already in place if registration
        // throws.
        gCHandle.Target = managed;
        Module1.jc(new System.EventHandler(Module1.hx));
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void ht(b.LanguageSupport* e)
    {
        // Initializes the native and the per-process part, marks the module initialized so that
        // hx may run, and ends by registering hx.
        Module1.io();
        Module1.ip();
        Module1.dp = 1;
        Module1.hs(e);
    }

    internal static void hu()
    {
        Module1._app_exit_callback();
    }

    internal static unsafe int hv(void* cookie)
    {
        // _exit_callback runs before the flags are cleared.
        Module1._exit_callback();
        Module1.dr = false;
        if (Module1.ed)
        {
            // _cexit runs only while ed is set. Clearing ed afterwards stops a second call from
            // running _cexit again.
            Module1._cexit();
            // Putting the state back to uninitialized is one of the conditions hd checks.
            Module1.__native_startup_state = Module1.__enative_startup_state.__uninitialized;
            Module1.ed = false;
        }
        Module1.du = false;
        // Always returns 0, whatever the flags held.
        return 0;
    }

    internal static unsafe void hw()
    {
        // The last domain has gone: tears the module down.
        Module1.hv(null);
    }

    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [System.Runtime.ConstrainedExecution.PrePrepareMethod]
    internal static void hx(object source, System.EventArgs arguments)
    {
        // Exchange sets dm to 1 and returns the old value, so only the first caller after dm was
        // cleared gets in. Concurrent or repeated events skip the body until hh resets dm.
        if (Module1.dp != 0 && System.Threading.Interlocked.Exchange(ref Module1.dm, 1) == 0)
        {
            // The decrement result is taken before _app_exit_callback runs. hw is called only by
            // the caller that brought dv to 0.
            bool flag = System.Threading.Interlocked.Decrement(ref Module1.dv) == 0;
            Module1._app_exit_callback();
            if (flag)
            {
                Module1.hw();
            }
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    internal static unsafe void hy(b.LanguageSupport* e, System.Exception innerException)
    {
        try
        {
            // Same count-down as hx. Each hy must balance exactly one increment of dv made in hz.
            bool flag = System.Threading.Interlocked.Decrement(ref Module1.dv) == 0;
            Module1.hu();
            if (flag)
            {
                Module1.hw();
            }
            return;
        }
        catch (System.Exception ex)
        {
            // A failure during cleanup is reported together with the exception that started it,
            // and the first exception is kept as the inner one.
            Module1.jb(innerException, ex);
            return;
        }
        catch
        {
            // This catch receives thrown objects that are not System.Exception, so jb gets null
            // for the second argument.
            Module1.jb(innerException, null);
            return;
        }
    }

    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void hz(b.LanguageSupport* e)
    {
        // The flag records whether dv was incremented. On failure, hy (which decrements dv) runs
        // only in that case, so the count stays balanced.
        bool flag = false;
        System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            // The failure message goes into e's handle first, so the handlers below can read it
            // back through ig. This relies on e starting with the same handle slot as ao.
            Module1.ie((Module1.ao*)e, "The C++ module failed to load.\n");
            System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
            }
            finally
            {
                // The increment and the flag are set inside a finally in a constrained region, so
                // a thread abort cannot land between them and leave dv and the flag out of step.
                System.Threading.Interlocked.Increment(ref Module1.dv);
                flag = true;
            }
            Module1.ht(e);
            return;
        }
        catch (System.Exception ex)
        {
            if (flag)
            {
                Module1.hy(e, ex);
            }
            Module1.iz(Module1.ig((Module1.ao*)e), ex);
            return;
        }
        catch
        {
            if (flag)
            {
                Module1.hy(e, null);
            }
            Module1.iz(Module1.ig((Module1.ao*)e), (System.Exception)null);
            return;
        }
    }

    internal static unsafe b.LanguageSupport* ia(b.LanguageSupport* e)
    {
        // Allocates a normal handle with a null target and stores it in the first slot. Each call
        // must be matched by exactly one ib.
        nint gCHandle = (nint)System.Runtime.InteropServices.GCHandle.Alloc(null);
        *(nint*)e = gCHandle;
        return e;
    }

    internal static unsafe void ib(b.LanguageSupport* e)
    {
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)(*(nint*)e);
        // The slot is zeroed after Free. A second ib then throws at the cast instead of freeing
        // the same handle twice.
        gCHandle.Free();
        *(long*)e = 0L;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe Module1.ao* ic(Module1.ao* e)
    {
        // Same allocation as ia, for an ao. It pairs with id.
        nint gCHandle = (nint)System.Runtime.InteropServices.GCHandle.Alloc(null);
        *(nint*)e = gCHandle;
        return e;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void id(Module1.ao* e)
    {
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)(*(nint*)e);
        gCHandle.Free();
        *(long*)e = 0L;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe Module1.ao* ie(Module1.ao* e, string t)
    {
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)(*(nint*)e);
        // Replaces any earlier target, and the previous string is no longer reachable through this
        // handle.
        gCHandle.Target = t;
        return e;
    }

    internal static unsafe string ig(Module1.ao* e)
    {
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)(*(nint*)e);
        // Returns null if no message was ever stored. A non-string target would throw
        // InvalidCastException; the shown code only ever stores strings.
        return (string)gCHandle.Target;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool ii()
    {
        return Module1.hd();
    }

    internal static void ij()
    {
        Module1.du = true;
        Module1.__native_startup_state = Module1.__enative_startup_state.__initialized;
    }

    internal static void ik()
    {
        Module1.dr = true;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool io()
    {
        // True only when ii() held and ij() returned without throwing.
        bool result = false;
        if (Module1.ii())
        {
            Module1.ij();
            result = true;
        }
        return result;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool ip()
    {
        // True only when ii() held and ik() returned without throwing.
        bool result = false;
        if (Module1.ii())
        {
            Module1.ik();
            result = true;
        }
        return result;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void ir(b.at* e, object value)
    {
        *(long*)e = 0L;
        // The slot is cleared first, so it reads as empty (see iv) before iw stores into it.
        Module1.iw(e, value);
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void iw(b.at* e, object value)
    {
        // Stores a new handle to value in the slot.
        *(nint*)e = (nint)System.Runtime.InteropServices.GCHandle.Alloc(value);
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe System.ValueType iv(b.at* e)
    {
        // A zero slot means no handle, and the result is null. Any other value is rebuilt into a
        // GCHandle and returned boxed.
        ulong num = (ulong)(*(long*)e);
        if (num != 0ul)
        {
            nint value = new System.IntPtr((long)num);
            return (System.ValueType)System.Runtime.InteropServices.GCHandle.FromIntPtr(value);
        }
        return null;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static System.ModuleHandle ix()
    {
        // The handle of the module that declares b.ThisModule, which is this module.
        return typeof(b.ThisModule).Module.ModuleHandle;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe delegate*<void*> iy(delegate*<void*> methodToken)
    {
        // The pointer value actually carries a method token. Only its low 32 bits are passed to
        // ResolveMethodHandle, and the method is resolved within this module.
        System.RuntimeMethodHandle methodHandle = typeof(b.ThisModule).Module.ModuleHandle.ResolveMethodHandle(unchecked((int)(long)methodToken));
        // GetFunctionPointer gives the resolved method's native entry point, which is then
        // returned as a callable pointer.
        System.IntPtr functionPointer = methodHandle.GetFunctionPointer();
        return (delegate*<void*>)functionPointer.ToPointer();
    }

    /// <summary>
    /// Runs the domain's exit list. Nothing in this module adds to it, so there is nothing to run.
    /// </summary>
    internal static void _app_exit_callback()
    {
    }

    /// <summary>
    /// Runs the process's exit list. Nothing in this module adds to it, so there is nothing to run.
    /// </summary>
    internal static void _exit_callback()
    {
    }

    internal enum __enative_startup_state
    {
        __uninitialized,
        __initializing,
        __initialized
    }

    /// <summary>
    /// One pointer-sized slot holding a GCHandle to a string.
    /// </summary>
    internal struct ao
    {
        internal nint handle;
    }
}

internal struct _SECURITY_ATTRIBUTES
{
    internal uint nLength;
    internal unsafe void* lpSecurityDescriptor;
    internal int bInheritHandle;
}

internal struct _EXCEPTION_POINTERS
{
    internal unsafe void* ExceptionRecord;
    internal unsafe void* ContextRecord;
}

namespace b
{
    internal class Progress
    {
        internal enum State
        {
            NotStarted,
            Started,
            Finished
        }
    }

    /// <summary>
    /// One pointer-sized slot holding a GCHandle.
    /// </summary>
    internal struct at
    {
        internal nint handle;
    }

    /// <summary>
    /// Its first pointer-sized slot holds a GCHandle to the failure message.
    /// </summary>
    internal struct LanguageSupport
    {
        internal nint errorMessage;
    }

    internal class ThisModule
    {
    }
}
