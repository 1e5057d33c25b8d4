/*
 * A dialog that lists the computer's network shares and lets the user share a folder picked from
 * one of two folder trees, or remove the selected shares. One tree shows the user profile and the
 * other shows the drive chosen in a combo box. New shares are added through the network share API
 * in this process, while removals go through a proxy to a separate service over an IPC channel.
 * After each change, the shell is notified of the change. The share list is rebuilt from the
 * system after a successful add, and when a custom window message arrives with WParam 2. The
 * isDriveReload flag connects the combo box's click and selection handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters;

using Microsoft.Win32;
using Alririo.Empowering.Windows.Forms;
using Alririo;

using System.IO;

using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;

using MobilityInterface;


namespace ShareFolderUI
{
    public partial class Form1 : Alririo.Empowering.Windows.Forms.Dialog
    {
        /// <summary>
        /// Opens on the user profile's folders and the first drive, with the share list filled, and
        /// connects to the service that removes shares.
        /// </summary>
        public Form1()
        {
            InitializeComponent();
            DirectoryListUser.Init(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile));
            initDriveComboB();
            // Selecting index 0 raises SelectedIndexChanged while isDriveReload is still false, so
            // DirectoryListB is initialised to the first drive's root.
            m_pDriveComboB.SelectedIndex = 0;
            EnumShareFolder();

            m_IpcChan = new IpcChannel();
            ChannelServices.RegisterChannel(m_IpcChan, false);
            // GetObject only builds a proxy, so the service is not contacted here. The first
            // contact is the first RemoveSharedFolder call from the Remove button.
            m_RemoteObject = (MobilityRemotingInterface)Activator.GetObject(typeof(MobilityRemotingInterface), "ipc://ShareFolderService/MobilityRemotingInterface");
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                // Unregisters the channel the constructor registered, so it is released along with
                // the form.
                ChannelServices.UnregisterChannel(m_IpcChan);
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code

        private System.ComponentModel.Container components = null;

        private Alririo.Empowering.Windows.Forms.ImageButton imgSharedFolderRight;
        private Alririo.Empowering.Windows.Forms.Button btnSharedFolderRemove;
        public Alririo.Empowering.Windows.Forms.ListView SharedFolderListView;
        private System.Windows.Forms.ColumnHeader chNetName;
        private System.Windows.Forms.ColumnHeader chNetPath;


        public MobilityInterface.MobilityRemotingInterface m_RemoteObject;

        public System.Runtime.Remoting.Channels.Ipc.IpcChannel m_IpcChan;

        private Alririo.Empowering.Windows.Forms.TabPage tabPage1;
        private Alririo.Empowering.Windows.Forms.TabPage tabPage2;
        private Alririo.Empowering.Windows.Forms.TabControlEx tabFolder;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.TabPage tabPage6;
        private System.Windows.Forms.TabPage tabUserProfile;
        private System.Windows.Forms.TabPage tabMyComputer;
        private Alririo.Empowering.Windows.Forms.FolderTreeView DirectoryListB;
        private Alririo.Empowering.Windows.Forms.ComboBox m_pDriveComboB;
        private Alririo.Empowering.Windows.Forms.FolderTreeView DirectoryListUser;

        private System.Resources.ResourceManager pRM;
        /// <summary>
        /// Set by the combo box click handler so that the next SelectedIndexChanged only clears the
        /// flag and does not re-initialise DirectoryListB.
        /// </summary>
        private bool isDriveReload;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new
                        System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.imgSharedFolderRight = new Alririo.Empowering.Windows.Forms.ImageButton();
            this.btnSharedFolderRemove = new Alririo.Empowering.Windows.Forms.Button();
            this.SharedFolderListView = new Alririo.Empowering.Windows.Forms.ListView();
            this.chNetName = new System.Windows.Forms.ColumnHeader();
            this.chNetPath = new System.Windows.Forms.ColumnHeader();
            this.tabPage1 = new Alririo.Empowering.Windows.Forms.TabPage();
            this.tabPage2 = new Alririo.Empowering.Windows.Forms.TabPage();
            this.tabFolder = new Alririo.Empowering.Windows.Forms.TabControlEx();
            this.tabUserProfile = new System.Windows.Forms.TabPage();
            this.DirectoryListUser = new Alririo.Empowering.Windows.Forms.FolderTreeView();
            this.tabMyComputer = new System.Windows.Forms.TabPage();
            this.DirectoryListB = new Alririo.Empowering.Windows.Forms.FolderTreeView();
            this.m_pDriveComboB = new Alririo.Empowering.Windows.Forms.ComboBox();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.tabFolder.SuspendLayout();
            this.tabUserProfile.SuspendLayout();
            this.tabMyComputer.SuspendLayout();
            this.SuspendLayout();
            // 
            // imgSharedFolderRight
            // 
            this.imgSharedFolderRight.BackColor = System.Drawing.Color.Transparent;
            this.imgSharedFolderRight.DisabledImage = ((System.Drawing.Bitmap)(resources.GetObject("imgSharedFolderRight.DisabledImage")));
            this.imgSharedFolderRight.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.imgSharedFolderRight.HoveredImage = ((System.Drawing.Bitmap)(resources.GetObject("imgSharedFolderRight.HoveredImage")));
            this.imgSharedFolderRight.Location = new System.Drawing.Point(295, 205);
            this.imgSharedFolderRight.Name = "imgSharedFolderRight";
            this.imgSharedFolderRight.NormalImage = ((System.Drawing.Bitmap)(resources.GetObject("imgSharedFolderRight.NormalImage")));
            this.imgSharedFolderRight.PressedImage = ((System.Drawing.Bitmap)(resources.GetObject("imgSharedFolderRight.PressedImage")));
            this.imgSharedFolderRight.Size = new System.Drawing.Size(32, 32);
            this.imgSharedFolderRight.Strechable = false;
            this.imgSharedFolderRight.TabIndex = 15;
            this.imgSharedFolderRight.Text = "imageButton1";
            this.imgSharedFolderRight.TextVisiable = false;
            this.imgSharedFolderRight.UseVisualStyleBackColor = false;
            this.imgSharedFolderRight.Click += new System.EventHandler(this.imgSharedFolderRight_Click);
            // 
            // btnSharedFolderRemove
            // 
            this.btnSharedFolderRemove.AutoResizeWithText = true;
            this.btnSharedFolderRemove.ButtonIcon = null;
            this.btnSharedFolderRemove.DisableTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(168)))), ((int)(((byte)(168)))));
            this.btnSharedFolderRemove.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.btnSharedFolderRemove.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnSharedFolderRemove.Location = new System.Drawing.Point(555, 410);
            this.btnSharedFolderRemove.Name = "btnSharedFolderRemove";
            this.btnSharedFolderRemove.Size = new System.Drawing.Size(105, 26);
            this.btnSharedFolderRemove.TabIndex = 14;
            this.btnSharedFolderRemove.Text = "Remove";
            this.btnSharedFolderRemove.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnSharedFolderRemove.Click += new System.EventHandler(this.btnSharedFolderRemove_Click);
            // 
            // SharedFolderListView
            // 
            this.SharedFolderListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chNetName,
            this.chNetPath});
            this.SharedFolderListView.ColumnSplitter = true;
            this.SharedFolderListView.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.SharedFolderListView.FullRowSelect = true;
            this.SharedFolderListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.SharedFolderListView.Location = new System.Drawing.Point(340, 49);
            this.SharedFolderListView.Name = "SharedFolderListView";
            this.SharedFolderListView.ShowItemToolTips = true;
            this.SharedFolderListView.Size = new System.Drawing.Size(320, 350);
            this.SharedFolderListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.SharedFolderListView.TabIndex = 13;
            this.SharedFolderListView.UseCompatibleStateImageBehavior = false;
            this.SharedFolderListView.View = System.Windows.Forms.View.Details;
            // 
            // chNetName
            // 
            this.chNetName.Text = "Name";
            this.chNetName.Width = 100;
            // 
            // chNetPath
            // 
            this.chNetPath.Text = "Path";
            this.chNetPath.Width = 300;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(207)))), ((int)(((byte)(218)))));
            this.tabPage1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.tabPage1.Location = new System.Drawing.Point(0, 0);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(200, 100);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.TabName = "0";
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(207)))), ((int)(((byte)(218)))));
            this.tabPage2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.tabPage2.Location = new System.Drawing.Point(0, 0);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(200, 100);
            this.tabPage2.TabIndex = 0;
            this.tabPage2.TabName = "0";
            // 
            // tabFolder
            // 
            this.tabFolder.Controls.Add(this.tabUserProfile);
            this.tabFolder.Controls.Add(this.tabMyComputer);
            this.tabFolder.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.tabFolder.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.tabFolder.HotTrack = true;
            this.tabFolder.ItemSize = new System.Drawing.Size(0, 23);
            this.tabFolder.Location = new System.Drawing.Point(16, 21);
            this.tabFolder.Multiline = true;
            this.tabFolder.Name = "tabFolder";
            this.tabFolder.SelectedIndex = 0;
            this.tabFolder.Size = new System.Drawing.Size(266, 379);
            this.tabFolder.SizeMode = System.Windows.Forms.TabSizeMode.FillToRight;
            this.tabFolder.TabIndex = 16;
            this.tabFolder.SelectedIndexChanged += new System.EventHandler(this.tabFolder_SelectedIndexChanged);
            // 
            // tabUserProfile
            // 
            this.tabUserProfile.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(207)))), ((int)(((byte)(218)))));
            this.tabUserProfile.Controls.Add(this.DirectoryListUser);
            this.tabUserProfile.Location = new System.Drawing.Point(4, 27);
            this.tabUserProfile.Name = "tabUserProfile";
            this.tabUserProfile.Size = new System.Drawing.Size(258, 348);
            this.tabUserProfile.TabIndex = 1;
            this.tabUserProfile.Text = "Use Profile";
            // 
            // DirectoryListUser
            // 
            this.DirectoryListUser.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(230)))), ((int)(((byte)(242)))));
            this.DirectoryListUser.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.DirectoryListUser.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(3)))), ((int)(((byte)(62)))), ((int)(((byte)(104)))));
            this.DirectoryListUser.Location = new System.Drawing.Point(26, 21);
            this.DirectoryListUser.Name = "DirectoryListUser";
            this.DirectoryListUser.ShowLines = false;
            this.DirectoryListUser.Size = new System.Drawing.Size(207, 309);
            this.DirectoryListUser.Sorted = true;
            this.DirectoryListUser.TabIndex = 15;
            // 
            // tabMyComputer
            // 
            this.tabMyComputer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(207)))), ((int)(((byte)(218)))));
            this.tabMyComputer.Controls.Add(this.DirectoryListB);
            this.tabMyComputer.Controls.Add(this.m_pDriveComboB);
            this.tabMyComputer.Location = new System.Drawing.Point(4, 27);
            this.tabMyComputer.Name = "tabMyComputer";
            this.tabMyComputer.Size = new System.Drawing.Size(258, 348);
            this.tabMyComputer.TabIndex = 0;
            this.tabMyComputer.Text = "My Computer";
            // 
            // DirectoryListB
            // 
            this.DirectoryListB.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(230)))), ((int)(((byte)(242)))));
            this.DirectoryListB.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.DirectoryListB.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(3)))), ((int)(((byte)(62)))), ((int)(((byte)(104)))));
            this.DirectoryListB.Location = new System.Drawing.Point(26, 56);
            this.DirectoryListB.Name = "DirectoryListB";
            this.DirectoryListB.ShowLines = false;
            this.DirectoryListB.Size = new System.Drawing.Size(207, 273);
            this.DirectoryListB.Sorted = true;
            this.DirectoryListB.TabIndex = 14;
            // 
            // m_pDriveComboB
            // 
            this.m_pDriveComboB.DroppedDown = false;
            this.m_pDriveComboB.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.m_pDriveComboB.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(3)))), ((int)(((byte)(62)))), ((int)(((byte)(104)))));
            this.m_pDriveComboB.ImageCount = 0;
            this.m_pDriveComboB.Location = new System.Drawing.Point(26, 14);
            this.m_pDriveComboB.MaxDropDownItems = 8;
            this.m_pDriveComboB.MouseEntered = false;
            this.m_pDriveComboB.Name = "m_pDriveComboB";
            this.m_pDriveComboB.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(193)))), ((int)(((byte)(251)))));
            this.m_pDriveComboB.SelectedIndex = -1;
            this.m_pDriveComboB.Size = new System.Drawing.Size(207, 25);
            this.m_pDriveComboB.TabIndex = 13;
            this.m_pDriveComboB.SelectedIndexChanged += new System.EventHandler(this.m_pDriveComboB_SelectedIndexChanged);
            this.m_pDriveComboB.Click += new System.EventHandler(this.m_pDriveComboB_Click);
            // 
            // tabPage5
            // 
            this.tabPage5.Location = new System.Drawing.Point(0, 0);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Size = new System.Drawing.Size(200, 100);
            this.tabPage5.TabIndex = 0;
            // 
            // tabPage6
            // 
            this.tabPage6.Location = new System.Drawing.Point(0, 0);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Size = new System.Drawing.Size(200, 100);
            this.tabPage6.TabIndex = 0;
            // 
            // Form1
            // 
            this.ClientSize = new System.Drawing.Size(678, 445);
            this.Controls.Add(this.tabFolder);
            this.Controls.Add(this.imgSharedFolderRight);
            this.Controls.Add(this.btnSharedFolderRemove);
            this.Controls.Add(this.SharedFolderListView);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(150, 150);
            this.MinimizeBox = false;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Alririo Share Folder";
            this.tabFolder.ResumeLayout(false);
            this.tabUserProfile.ResumeLayout(false);
            this.tabMyComputer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Custom message posted to this window to request a refresh of the share list.
        /// </summary>
        private const int WM_CHECK_SHARE = 0x8691;

        protected override void WndProc(ref Message pMsg)
        {
            switch (pMsg.Msg)
            {
                case WM_CHECK_SHARE:
                    IntPtr checkValue = new IntPtr(2);
                    // Only WParam 2 triggers a reload. Any other WParam with this message is
                    // consumed without reaching base.WndProc.
                    if (pMsg.WParam == checkValue)
                    {
                        EnumShareFolder();
                    }
                    break;
                default:
                    base.WndProc(ref pMsg);
                    break;
            }
        }

        /// <summary>
        /// Fills the share list with every share's name and path; each row's key is its name.
        /// </summary>
        unsafe private void EnumShareFolder()
        {
            byte* buffer = null;
            uint entriesRead;
            uint totalEntries;
            uint resumeHandle = 0;

            // Cleared first, so a failed enumeration leaves an empty list instead of stale rows.
            SharedFolderListView.Items.Clear();
            // MAX_PREFERRED_LENGTH asks for every entry in one buffer, so resumeHandle is not
            // looped on. On failure no rows are added and no buffer is freed.
            if (Module1.NetShareEnum(null, 2, &buffer, NativeMethods.MAX_PREFERRED_LENGTH, &entriesRead, &totalEntries, &resumeHandle) == NativeMethods.NERR_Success)
            {
                NativeMethods.SHARE_INFO_2* shares = (NativeMethods.SHARE_INFO_2*)buffer;
                for (uint ui = 0; ui < entriesRead; ui++)
                {
                    String sharedFolderName = new String(shares[ui].shi2_netname);
                    // The share name is also the item key, which the duplicate check in
                    // imgSharedFolderRight_Click relies on. The path becomes SubItems[1], which
                    // the Remove handler reads back.
                    SharedFolderListView.Items.Add(sharedFolderName, sharedFolderName, -1).SubItems.Add(new String(shares[ui].shi2_path));
                }
                // Freed only after each name and path has been copied into a managed String.
                Module1.NetApiBufferFree(buffer);
            }
        }

        /// <summary>
        /// Shares the folder selected in the tab shown, named after the folder. While that name is
        /// already in the share list, the Rename dialog asks for another; Cancel shares nothing.
        /// </summary>
        unsafe private void imgSharedFolderRight_Click(object sender, EventArgs e)
        {
            // Any tab other than the user profile tab uses the drive tree.
            FolderTreeView folderTree = (tabFolder.SelectedTab == tabUserProfile) ? DirectoryListUser : DirectoryListB;
            String sharedFolderPath = folderTree.SelectedPath;
            if (sharedFolderPath == null)
            {
                return;
            }

            // Takes the last path segment, for example "Music" from "C:\Users\me\Music". A drive
            // root such as "C:\" yields an empty string.
            String sharedFolderName = Path.GetFileName(sharedFolderPath);
            // The check runs against the list as last enumerated, not against the live shares. The
            // loop repeats until the chosen name is not a key in the list.
            while (SharedFolderListView.Items.ContainsKey(sharedFolderName))
            {
                using (Rename rename = new Rename())
                {
                    rename.txtRename.Text = sharedFolderName;
                    if (rename.ShowDialog(this) != DialogResult.OK)
                    {
                        return;
                    }
                    sharedFolderName = rename.NewShareName;
                }
            }

            // The struct holds raw char pointers, so the strings are copied to unmanaged UTF-16
            // memory. They must stay allocated until NetShareAdd returns, and they are freed
            // whatever its status.
            IntPtr sharedNameH = System.Runtime.InteropServices.Marshal.StringToHGlobalUni(sharedFolderName);
            IntPtr sharedFolderH = System.Runtime.InteropServices.Marshal.StringToHGlobalUni(sharedFolderPath);
            NativeMethods.SHARE_INFO_2 shareInfo = new NativeMethods.SHARE_INFO_2();
            shareInfo.shi2_netname = (char*)sharedNameH.ToPointer();
            shareInfo.shi2_type = NativeMethods.STYPE_DISKTREE;
            shareInfo.shi2_max_uses = uint.MaxValue; // No limit on connections
            shareInfo.shi2_path = (char*)sharedFolderH.ToPointer();
            uint parmErr;
            uint status = Module1.NetShareAdd(null, 2, (byte*)&shareInfo, &parmErr);
            System.Runtime.InteropServices.Marshal.FreeHGlobal(sharedNameH);
            System.Runtime.InteropServices.Marshal.FreeHGlobal(sharedFolderH);

            // On any other status, the method ends without a message and the list stays as it was.
            if (status == NativeMethods.NERR_Success)
            {
                // SHCNF_PATHA means the shell expects an ANSI path, so a separate ANSI copy is
                // made.
                IntPtr sharedFolderA = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(sharedFolderPath);
                NativeMethods.SHChangeNotify(NativeMethods.SHCNE_NETSHARE, NativeMethods.SHCNF_PATHA, sharedFolderA.ToPointer(), IntPtr.Zero); // Notify the shell change
                System.Runtime.InteropServices.Marshal.FreeHGlobal(sharedFolderA);
                // The list is re-read from the system instead of adding one row, so it reflects
                // what was actually created.
                EnumShareFolder();
            }
        }

        /// <summary>
        /// Lists the machine's drives as "<root> <description>", for example "C:\ Local Disk".
        /// </summary>
        private void initDriveComboB()
        {
            m_pDriveComboB.Items.Clear();
            foreach (DriveInfo drive in DriveInfo.GetDrives())
            {
                String description = drive.DriveType switch
                {
                    DriveType.Fixed => "Local Disk",
                    DriveType.Removable => "Removable Disk",
                    DriveType.CDRom => "CD Drive",
                    DriveType.Network => "Network Drive",
                    _ => drive.DriveType.ToString()
                };
                // The selection handler recovers the drive root by splitting this text at its
                // first space. The root must therefore come first and contain no space.
                m_pDriveComboB.Items.Add(drive.Name + " " + description);
            }
        }

        /// <summary>
        /// Deletes the share with the given name and returns whether NetShareDel succeeded. The
        /// shell is notified with the UTF-16 folder path in either case.
        /// </summary>
        unsafe private bool RemoveSharedFolder(string sharedName, string sharedFolder)
        {
            bool result;
            IntPtr sharedNameH;
            IntPtr sharedFolderH;

            sharedNameH = System.Runtime.InteropServices.Marshal.StringToHGlobalUni(sharedName);
            sharedFolderH = System.Runtime.InteropServices.Marshal.StringToHGlobalUni(sharedFolder);
            char* pSharedName = (char*)sharedNameH.ToPointer();
            char* pSharedFolder = (char*)sharedFolderH.ToPointer();
            result = true;
            if (NativeMethods.NetShareDel(null, pSharedName, 0) == NativeMethods.NERR_Success)
            {
                result = true;
            }
            else
            {
                result = false;
            }
            
            NativeMethods.SHChangeNotify(NativeMethods.SHCNE_NETUNSHARE, NativeMethods.SHCNF_PATHW, (void*)pSharedFolder, IntPtr.Zero);

            System.Runtime.InteropServices.Marshal.FreeHGlobal(sharedNameH);
            System.Runtime.InteropServices.Marshal.FreeHGlobal(sharedFolderH);

            return result;
        }

        private void m_pDriveComboB_Click(object sender, EventArgs e)
        {
            int nIndex;
            // Read before the list is rebuilt, because clearing the items drops the selection.
            string strDrive = m_pDriveComboB.SelectedItem.ToString();

            // Rebuilding picks up drives added or removed since the last click.
            initDriveComboB();

            isDriveReload = true;
            // If the drive is no longer present, FindDrive returns -1 and the combo box is left
            // with no selection.
            nIndex = FindDrive(strDrive);

            m_pDriveComboB.SelectedIndex = nIndex;
        }
        /// <summary>
        /// Returns the index of the first item whose text equals str under string.Compare, which is
        /// culture-sensitive and case-sensitive. Returns -1 when no item matches.
        /// </summary>
        private int FindDrive(string str)
        {
            int ui;

            int retui = -1;

            for (ui = 0; ui < m_pDriveComboB.Items.Count; ui++)
            {
                if (string.Compare(str, m_pDriveComboB.Items[ui].ToString()) == 0)
                {
                    retui = ui;
                    break;
                }
            }

            return retui;

        }

        private void m_pDriveComboB_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (true == isDriveReload)
            {
                isDriveReload = false;
            }
            else
            {

                // Index -1 means nothing is selected, so there is no root to load.
                if (m_pDriveComboB.SelectedIndex != -1)
                {
                    // The drive root is the text before the first space, for example "C:\" from
                    // "C:\ Local Disk".
                    DirectoryListB.Init(m_pDriveComboB.SelectedItem.ToString().Split(' ')[0]);
                }
            }
        }

        private void btnSharedFolderRemove_Click(object sender, EventArgs e)
        {
            int nSelectedIndex = 0;
            if (SharedFolderListView.SelectedIndices.Count > 0)
            {
                // Each pass takes the first selected row. A successful removal drops it from the
                // list, and a failure deselects it, so every pass shrinks SelectedIndices until it
                // is empty.
                do
                {
                    nSelectedIndex = SharedFolderListView.SelectedIndices[0];
                    if (nSelectedIndex >= 0)
                    {
                        ListViewItem listViewItem = SharedFolderListView.Items[nSelectedIndex];
                        String sharedFolderPath;
                        String sharedFolderName = listViewItem.SubItems[0].Text;
                        sharedFolderPath = listViewItem.SubItems[1].Text;

                        // The call crosses to the service over IPC. An unreachable service raises
                        // an exception here rather than returning false.
                        if (m_RemoteObject.RemoveSharedFolder(sharedFolderName,sharedFolderPath))
                        {
                            unsafe
                            {
                                IntPtr sharedFolderH;
                                sharedFolderH = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(sharedFolderPath);
                                sbyte* pSharedFolder = (sbyte*)sharedFolderH.ToPointer();
                                NativeMethods.SHChangeNotify(NativeMethods.SHCNE_NETUNSHARE, NativeMethods.SHCNF_PATHA, (void*)pSharedFolder, IntPtr.Zero); // Notify the shell change
                                System.Runtime.InteropServices.Marshal.FreeHGlobal(sharedFolderH);
                            }
                            // Removing the row also removes it from SelectedIndices, which moves
                            // the loop forward.
                            SharedFolderListView.Items.RemoveAt(nSelectedIndex);
                        }
                        else
                        {
                            // Without this deselection, the loop would take the same failed row
                            // again on the next pass.
                            listViewItem.Selected = false;
                        }
                    }

                } while (SharedFolderListView.SelectedIndices.Count != 0);
                if (SharedFolderListView.Items.Count != 0)
                {
                    // nSelectedIndex holds the last row processed. For example, with five rows and
                    // rows 3 and 4 selected, both are removed at index 3. Three rows remain and 3
                    // equals the count, so row 2 is selected.
                    if (nSelectedIndex == SharedFolderListView.Items.Count) nSelectedIndex = nSelectedIndex - 1;
                    SharedFolderListView.Items[nSelectedIndex].Selected = true;
                }
            }
        }

        private void tabFolder_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
    }
}
