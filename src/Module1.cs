internal partial class Module1 {
    /// <summary>
    /// FixedAddressValueType keeps each of these static value-type fields at one fixed address for
    /// its whole lifetime, so native code can keep a raw pointer to it. Do not remove the attribute
    /// from a field whose address leaves managed code.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static CrtImplementationDetails.Progress.State db;
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static bool dd;
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static CrtImplementationDetails.Progress.State dg;
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static CrtImplementationDetails.Progress.State dj;
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int Uninitialized;
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int Initialized;
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static CrtImplementationDetails.Progress.State ds;
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static ulong __exit_list_size_app_domain;
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitbegin_app_domain;
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitend_app_domain;
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static CrtImplementationDetails.ObjectRoot fp;
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static uint __native_dllmain_reason = uint.MaxValue;
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static uint __native_vcclrit_reason = uint.MaxValue;
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static bool InitializedPerProcess;
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static bool dt;
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static bool InitializedNative;
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static bool InitializedNativeFromCCTOR;
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int AllDomainsCount;
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static Module1.__enative_startup_state __native_startup_state;

    /// <summary>
    /// The module start: runs once, before the module is first used, and starts the language
    /// support (Initialize) in a LanguageSupport set up by InitLanguageSupport and released by FreeLanguageSupport.
    /// </summary>
    static unsafe Module1()
    {
        CrtImplementationDetails.LanguageSupport languageSupport;
        Module1.InitLanguageSupport(&languageSupport);
        try
        {
            Module1.Initialize(&languageSupport);
        }
        finally
        {
            Module1.FreeLanguageSupport(&languageSupport);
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
        int status);
    [System.Runtime.InteropServices.DllImport("kernel32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern uint GetLastError();
    [System.Runtime.InteropServices.DllImport("kernel32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* CreateMutexA(
        _SECURITY_ATTRIBUTES* lpMutexAttributes,
        int bInitialOwner,
        sbyte* lpName);
    [System.Runtime.InteropServices.DllImport("netapi32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint NetShareDel(
        char* servername,
        char* netname,
        uint reserved);
    [System.Runtime.InteropServices.DllImport("shell32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void SHChangeNotify(
        int wEventId,
        uint uFlags,
        void* dwItem1,
        void* dwItem2);
    [System.Runtime.InteropServices.DllImport("netapi32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint NetShareAdd(
        char* servername,
        uint level,
        byte* buf,
        uint* parm_err);
    [System.Runtime.InteropServices.DllImport("netapi32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint NetApiBufferFree(
        void* Buffer);
    [System.Runtime.InteropServices.DllImport("msvcrt.dll", EntryPoint = "strstr", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* kk(
        sbyte* _Str,
        sbyte* _SubStr);
    [System.Runtime.InteropServices.DllImport("netapi32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint NetShareEnum(
        char* servername,
        uint level,
        byte** bufptr,
        uint prefmaxlen,
        uint* entriesread,
        uint* totalentries,
        uint* resume_handle);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* _getFiberPtrId();
    [System.Runtime.InteropServices.DllImport("msvcrt.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void _amsg_exit(
        int rterrnum);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void __security_init_cookie();
    [System.Runtime.InteropServices.DllImport("kernel32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void Sleep(
        uint dwMilliseconds);
    /// <summary>
    /// The module failed to load: throws with its message and the exception that caused it.
    /// </summary>
    public static void ThrowLoadFailure(
        string message,
        System.Exception innerException)
    {
        throw new System.Exception(message, innerException);
    }
    public static void ThrowLoadFailure(
        string message)
    {
        throw new System.Exception(message);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void ja();
    /// <summary>
    /// The cleanup after a failed load failed too: both failures are nested, the first (loadException) before
    /// the cleanup's own (cleanupException); either may be null.
    /// </summary>
    public static void ThrowCleanupFailure(
        System.Exception loadException,
        System.Exception cleanupException)
    {
        throw new System.AggregateException("The C++ module failed to clean up after it failed to load.\n", System.Linq.Enumerable.Where(new[] { loadException, cleanupException }, ex => ex != null));
    }
    /// <summary>
    /// Registers the module's uninitializer for domain unload and process exit.
    /// </summary>
    public static void AddUnloadHandler(
        System.EventHandler handler)
    {
        System.AppDomain.CurrentDomain.DomainUnload += handler;
        System.AppDomain.CurrentDomain.ProcessExit += handler;
    }
    [System.Runtime.InteropServices.DllImport("msvcrt.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void _cexit();
    [System.Runtime.InteropServices.DllImport("msvcrt.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* _encode_pointer(
        void* ptr);
    [System.Runtime.InteropServices.DllImport("msvcrt.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* _decode_pointer(
        void* ptr);
    [System.Runtime.InteropServices.DllImport("msvcrt.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* _encoded_null();
    [System.Runtime.InteropServices.DllImport("msvcrt.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int __FrameUnwindFilter(
        _EXCEPTION_POINTERS* pExPtrs);

    /// <summary>
    /// Passes both pointers to kk unchanged and returns its result as is.
    /// </summary>
    internal static unsafe sbyte* strstr(sbyte* _Str, sbyte* _SubStr)
    {
        return Module1.kk(_Str, _SubStr);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsInDllMain()
    {
        // uint.MaxValue is the only value treated as "not recorded". Any other value, including 0,
        // makes this true.
        return Module1.__native_dllmain_reason != uint.MaxValue;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsInProcessAttach()
    {
        // True only for exactly 1. Both uint.MaxValue and 0 give false.
        return Module1.__native_dllmain_reason == 1u;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsInProcessDetach()
    {
        return Module1.__native_dllmain_reason == 0u;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsInVcclrit()
    {
        return Module1.__native_vcclrit_reason != uint.MaxValue;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsSafeForManagedCode()
    {
        // Returns false in only one case: the dllmain reason is 0 or 1 and the vcclrit reason is
        // still uint.MaxValue. For example, dllmain 1 with vcclrit MaxValue gives false. Dllmain
        // 2, dllmain MaxValue, or any vcclrit value other than MaxValue gives true.
        if (Module1.__native_dllmain_reason == uint.MaxValue ||
            Module1.__native_vcclrit_reason != uint.MaxValue ||
            (Module1.__native_dllmain_reason != 1u &&
             Module1.__native_dllmain_reason != 0u))
        {
            return true;
        }
        return false;
    }

    internal static unsafe int DoNothing(void* cookie)
    {
        System.GC.KeepAlive(int.MaxValue);
        return 0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool HasPerProcess()
    {
        // The module has a per-process part: its static state.
        return true;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool HasNative()
    {
        // The module has a native part: the C runtime that its imports come from.
        return true;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool NeedsInitialization()
    {
        // The second branch needs HasNative(), a cleared InitializedNative and an uninitialized startup state all at
        // once. _UninitializeDefaultDomain resets the last two, so this can become true again after _UninitializeDefaultDomain has run.
        if ((Module1.HasPerProcess() && !Module1.InitializedPerProcess) || (Module1.HasNative() && !Module1.InitializedNative && Module1.__native_startup_state == Module1.__enative_startup_state.__uninitialized))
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

    internal static void ResetInitialized()
    {
        // While Initialized is 0, DomainUnload does nothing at all.
        Module1.Initialized = 0;
    }

    internal static void ResetUninitialized()
    {
        // Reopens the one-shot gate in DomainUnload, so its body can run one more time.
        Module1.Uninitialized = 0;
    }

    internal static void hi()
    {
        Module1.dd = false;
    }

    internal static void hj()
    {
        Module1.db = CrtImplementationDetails.Progress.State.NotStarted;
    }

    internal static void hk()
    {
        Module1.dj = CrtImplementationDetails.Progress.State.NotStarted;
    }

    internal static void hl()
    {
        Module1.ds = CrtImplementationDetails.Progress.State.NotStarted;
    }

    internal static void hm()
    {
        Module1.dg = CrtImplementationDetails.Progress.State.NotStarted;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void InitializeUninitializer(CrtImplementationDetails.LanguageSupport* e)
    {
        // The first pointer-sized slot of e must already hold a live handle from InitLanguageSupport. A zero slot
        // makes this cast throw InvalidOperationException.
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)(*(nint*)e);
        // The message is stored before DomainUnload is registered, so it is already in place if registration
        // throws.
        gCHandle.Target = "The C++ module failed to load during registration for the unload events.\n";
        Module1.AddUnloadHandler(new System.EventHandler(Module1.DomainUnload));
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void InitializeParts(CrtImplementationDetails.LanguageSupport* e)
    {
        // Initializes the native and the per-process part, marks the module initialized so that
        // DomainUnload may run, and ends by registering DomainUnload.
        Module1.InitializeNative();
        Module1.InitializePerProcess();
        Module1.Initialized = 1;
        Module1.InitializeUninitializer(e);
    }

    internal static void UninitializeAppDomain()
    {
        Module1._app_exit_callback();
    }

    internal static unsafe int _UninitializeDefaultDomain(void* cookie)
    {
        // _exit_callback runs before the flags are cleared.
        Module1._exit_callback();
        Module1.InitializedPerProcess = false;
        if (Module1.InitializedNativeFromCCTOR)
        {
            // _cexit runs only while InitializedNativeFromCCTOR is set. Clearing InitializedNativeFromCCTOR afterwards stops a second call from
            // running _cexit again.
            Module1._cexit();
            // Putting the state back to uninitialized is one of the conditions NeedsInitialization checks.
            Module1.__native_startup_state = Module1.__enative_startup_state.__uninitialized;
            Module1.InitializedNativeFromCCTOR = false;
        }
        Module1.InitializedNative = false;
        // Always returns 0, whatever the flags held.
        return 0;
    }

    internal static unsafe void UninitializeDefaultDomain()
    {
        // The last domain has gone: tears the module down.
        Module1._UninitializeDefaultDomain(null);
    }

    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [System.Runtime.ConstrainedExecution.PrePrepareMethod]
    internal static void DomainUnload(object source, System.EventArgs arguments)
    {
        // Exchange sets Uninitialized to 1 and returns the old value, so only the first caller after Uninitialized was
        // cleared gets in. Concurrent or repeated events skip the body until ResetUninitialized resets Uninitialized.
        if (Module1.Initialized != 0 && System.Threading.Interlocked.Exchange(ref Module1.Uninitialized, 1) == 0)
        {
            // The decrement result is taken before _app_exit_callback runs. UninitializeDefaultDomain is called only by
            // the caller that brought AllDomainsCount to 0.
            bool flag = System.Threading.Interlocked.Decrement(ref Module1.AllDomainsCount) == 0;
            Module1._app_exit_callback();
            if (flag)
            {
                Module1.UninitializeDefaultDomain();
            }
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    internal static unsafe void Cleanup(CrtImplementationDetails.LanguageSupport* e, System.Exception innerException)
    {
        try
        {
            // Same count-down as DomainUnload. Each Cleanup must balance exactly one increment of AllDomainsCount made in Initialize.
            bool flag = System.Threading.Interlocked.Decrement(ref Module1.AllDomainsCount) == 0;
            Module1.UninitializeAppDomain();
            if (flag)
            {
                Module1.UninitializeDefaultDomain();
            }
            return;
        }
        catch (System.Exception ex)
        {
            // A failure during cleanup is reported together with the exception that started it,
            // and the first exception is kept as the inner one.
            Module1.ThrowCleanupFailure(innerException, ex);
            return;
        }
        catch
        {
            // This catch receives thrown objects that are not System.Exception, so ThrowCleanupFailure gets null
            // for the second argument.
            Module1.ThrowCleanupFailure(innerException, null);
            return;
        }
    }

    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void Initialize(CrtImplementationDetails.LanguageSupport* e)
    {
        // The flag records whether AllDomainsCount was incremented. On failure, Cleanup (which decrements AllDomainsCount) runs
        // only in that case, so the count stays balanced.
        bool flag = false;
        System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            // The failure message goes into e's handle first, so the handlers below can read it
            // back through GetStringRoot. This relies on e starting with the same handle slot as StringRoot.
            Module1.SetStringRoot((Module1.StringRoot*)e, "The C++ module failed to load.\n");
            System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
            }
            finally
            {
                // The increment and the flag are set inside a finally in a constrained region, so
                // a thread abort cannot land between them and leave AllDomainsCount and the flag out of step.
                System.Threading.Interlocked.Increment(ref Module1.AllDomainsCount);
                flag = true;
            }
            Module1.InitializeParts(e);
            return;
        }
        catch (System.Exception ex)
        {
            if (flag)
            {
                Module1.Cleanup(e, ex);
            }
            Module1.ThrowLoadFailure(Module1.GetStringRoot((Module1.StringRoot*)e), ex);
            return;
        }
        catch
        {
            if (flag)
            {
                Module1.Cleanup(e, null);
            }
            Module1.ThrowLoadFailure(Module1.GetStringRoot((Module1.StringRoot*)e), null);
            return;
        }
    }

    internal static unsafe CrtImplementationDetails.LanguageSupport* InitLanguageSupport(CrtImplementationDetails.LanguageSupport* e)
    {
        // Allocates a normal handle with a null target and stores it in the first slot. Each call
        // must be matched by exactly one FreeLanguageSupport.
        *(nint*)e = (nint)System.Runtime.InteropServices.GCHandle.Alloc(null);
        return e;
    }

    internal static unsafe void FreeLanguageSupport(CrtImplementationDetails.LanguageSupport* e)
    {
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)(*(nint*)e);
        // The slot is zeroed after Free. A second FreeLanguageSupport then throws at the cast instead of freeing
        // the same handle twice.
        gCHandle.Free();
        *(long*)e = 0L;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe Module1.StringRoot* InitStringRoot(Module1.StringRoot* e)
    {
        // Same allocation as InitLanguageSupport, for a StringRoot. It pairs with FreeStringRoot.
        *(nint*)e = (nint)System.Runtime.InteropServices.GCHandle.Alloc(null);
        return e;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeStringRoot(Module1.StringRoot* e)
    {
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)(*(nint*)e);
        gCHandle.Free();
        *(long*)e = 0L;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe Module1.StringRoot* SetStringRoot(Module1.StringRoot* e, string t)
    {
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)(*(nint*)e);
        // Replaces any earlier target, and the previous string is no longer reachable through this
        // handle.
        gCHandle.Target = t;
        return e;
    }

    internal static unsafe string GetStringRoot(Module1.StringRoot* e)
    {
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)(*(nint*)e);
        // Returns null if no message was ever stored. A non-string target would throw
        // InvalidCastException; the shown code only ever stores strings.
        return (string)gCHandle.Target;
    }

    internal static void MarkNativeInitialized()
    {
        Module1.InitializedNative = true;
        Module1.__native_startup_state = Module1.__enative_startup_state.__initialized;
    }

    internal static void MarkPerProcessInitialized()
    {
        Module1.InitializedPerProcess = true;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool InitializeNative()
    {
        // True only when NeedsInitialization() held and MarkNativeInitialized() returned without throwing.
        bool result = false;
        if (Module1.NeedsInitialization())
        {
            Module1.MarkNativeInitialized();
            result = true;
        }
        return result;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool InitializePerProcess()
    {
        // True only when NeedsInitialization() held and MarkPerProcessInitialized() returned without throwing.
        bool result = false;
        if (Module1.NeedsInitialization())
        {
            Module1.MarkPerProcessInitialized();
            result = true;
        }
        return result;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void InitObjectRoot(CrtImplementationDetails.ObjectRoot* e, object value)
    {
        *(long*)e = 0L;
        // The slot is cleared first, so it reads as empty (see GetObjectRootHandle) before StoreObjectRoot stores into it.
        Module1.StoreObjectRoot(e, value);
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void StoreObjectRoot(CrtImplementationDetails.ObjectRoot* e, object value)
    {
        // Stores a new handle to value in the slot.
        *(nint*)e = (nint)System.Runtime.InteropServices.GCHandle.Alloc(value);
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe System.ValueType GetObjectRootHandle(CrtImplementationDetails.ObjectRoot* e)
    {
        // A zero slot means no handle, and the result is null. Any other value is rebuilt into a
        // GCHandle and returned boxed.
        long num = *(long*)e;
        if (num != 0L)
        {
            return System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(num));
        }
        return null;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static System.ModuleHandle ThisModuleHandle()
    {
        // The handle of the module that declares CrtImplementationDetails.ThisModule, which is this module.
        return typeof(CrtImplementationDetails.ThisModule).Module.ModuleHandle;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe delegate*<void*> ResolveMethod(delegate*<void*> methodToken)
    {
        // The pointer value actually carries a method token. Only its low 32 bits are passed to
        // ResolveMethodHandle, and the method is resolved within this module.
        System.RuntimeMethodHandle methodHandle = typeof(CrtImplementationDetails.ThisModule).Module.ModuleHandle.ResolveMethodHandle(unchecked((int)(long)methodToken));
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
    internal struct StringRoot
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

namespace CrtImplementationDetails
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
    internal struct ObjectRoot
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
