/*
 * Constants and Windows API declarations for the form's share and shell-notification calls.
 * SHARE_INFO_2 must match the native level-2 layout field by field, because the form casts the
 * enumeration buffer to an array of it and passes a pointer to one to NetShareAdd.
 */
using System;
using System.Runtime.InteropServices;

namespace ShareFolderUI
{
    internal static class NativeMethods
    {
        public const uint NERR_Success = 0;

        public const int SHCNE_NETSHARE = 0x00000200;
        public const int SHCNE_NETUNSHARE = 0x00000400;

        /// <summary>
        /// PATHA tells SHChangeNotify the path is an ANSI string and PATHW a UTF-16 one. Each must
        /// match how the path was marshalled.
        /// </summary>
        public const uint SHCNF_PATHA = 0x0001;
        public const uint SHCNF_PATHW = 0x0005;

        /// <summary>
        /// Asks NetShareEnum for every share at once.
        /// </summary>
        public const uint MAX_PREFERRED_LENGTH = uint.MaxValue;

        /// <summary>
        /// Marks a share of a disk folder.
        /// </summary>
        public const uint STYPE_DISKTREE = 0;

        /// <summary>
        /// A share as NetShareEnum and NetShareAdd pass it at level 2; the strings are UTF-16.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public unsafe struct SHARE_INFO_2
        {
            public char* shi2_netname;
            public uint shi2_type;
            public char* shi2_remark;
            public uint shi2_permissions;
            public uint shi2_max_uses;
            public uint shi2_current_uses;
            public char* shi2_path;
            public char* shi2_passwd;
        }

        /// <summary>
        /// CharSet.Unicode matches the UTF-16 char pointers passed for the server and share names.
        /// </summary>
        [DllImport("netapi32.dll", CharSet = CharSet.Unicode)]
        public static extern unsafe uint NetShareDel(char* servername, char* netname, uint reserved);

        [DllImport("shell32.dll")]
        public static extern unsafe void SHChangeNotify(int wEventId, uint uFlags, void* dwItem1, IntPtr dwItem2);
    }
}
