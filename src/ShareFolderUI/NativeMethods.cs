using System;
using System.Runtime.InteropServices;

namespace ShareFolderUI
{
    internal static class NativeMethods
    {
        /// <summary>
        /// Status code that NetShareDel returns when the share was removed.
        /// </summary>
        public const uint NERR_Success = 0;

        public const int SHCNE_NETSHARE = 0x00000200;
        public const int SHCNE_NETUNSHARE = 0x00000400;

        public const uint SHCNF_PATHA = 0x0001;

        /// <summary>
        /// Unicode entry point, so both names must point to UTF-16 buffers; a null server name
        /// means the local computer.
        /// </summary>
        [DllImport("netapi32.dll", CharSet = CharSet.Unicode)]
        public static extern unsafe uint NetShareDel(char* servername, char* netname, uint reserved);

        [DllImport("shell32.dll")]
        public static extern unsafe void SHChangeNotify(int wEventId, uint uFlags, void* dwItem1, IntPtr dwItem2);
    }
}
