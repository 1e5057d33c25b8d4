/*
 * Drives the share-folder program's main window through its controls and checks the share list
 * against a tab-separated table file. Each test writes that file in its own temporary folder and
 * names it in SHARE_TABLE. Open writes the table before it builds Form1, so the form is expected
 * to start with exactly those rows. Helpers find controls by name, reach non-public members by
 * reflection, walk the folder trees and answer the Rename dialog from a timer. Tests that remove
 * shares first start the remoting service as a child process and capture what is written to stderr
 * while the removal runs.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Alririo.Empowering.Windows.Forms;
using ShareFolderUI;
using Xunit;

namespace ShareFolder.Tests
{
    /// <summary>
    /// The window as the program opens it, over a share table of each test's own (SHARE_TABLE).
    /// </summary>
    public sealed class FormTests : IDisposable
    {
        /// <summary>
        /// Message id sent to the form in the reload test, where wParam 2 is expected to reload the
        /// list and 3 is expected not to.
        /// </summary>
        private const int WM_CHECK_SHARE = 0x8691;
        /// <summary>
        /// xUnit builds one instance per test, so each test gets its own folder, which holds the
        /// table and any folders to share; Dispose deletes it with everything in it.
        /// </summary>
        private readonly string root = Path.Combine(Path.GetTempPath(), "sharefolder-" + Guid.NewGuid().ToString("N"));
        private readonly string table;
        private Form1 form;
        private Process service;

        /// <summary>
        /// SHARE_TABLE is process-wide; the assembly-wide CollectionBehavior attribute in
        /// ModuleTests.cs runs tests one at a time, so one test's path is not replaced during
        /// another.
        /// </summary>
        public FormTests()
        {
            Directory.CreateDirectory(root);
            table = Path.Combine(root, "shares.txt");
            Environment.SetEnvironmentVariable("SHARE_TABLE", table);
        }

        /// <summary>
        /// form and service stay null in tests that never open or start them, hence the
        /// null-conditional calls; both are finished before the folder they use is deleted.
        /// </summary>
        public void Dispose()
        {
            form?.Dispose();
            service?.Kill();
            Directory.Delete(root, true);
        }

        /// <summary>
        /// Each argument becomes one table line such as "Docs\t/usr/share/doc", and with no
        /// arguments the file is empty. The form is shown so that its handle and child controls
        /// exist before the test drives them.
        /// </summary>
        private void Open(params string[] shares)
        {
            File.WriteAllLines(table, shares);
            form = new Form1();
            form.Show();
        }

        /// <summary>
        /// Searches the whole control tree and takes the first match; a missing name throws
        /// IndexOutOfRangeException and a control of another type throws InvalidCastException.
        /// </summary>
        private T Find<T>(string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Renders each row in the table's own format (name, a tab, then the second column), so
        /// rows compare directly with lines of the table file.
        /// </summary>
        private string[] Rows()
        {
            return form.SharedFolderListView.Items.Cast<ListViewItem>().Select(item => item.Text + "\t" + item.SubItems[1].Text).ToArray();
        }

        /// <summary>
        /// Invokes a non-public instance method declared on type; passing typeof(Control) reaches
        /// the protected OnClick. The array is handed to Invoke as it is, so a ref argument written
        /// by the method can be read back from it.
        /// </summary>
        private static object Call(object target, Type type, string method, params object[] arguments)
        {
            return type.GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, arguments);
        }

        /// <summary>
        /// Ordinal sort makes the captions comparable with Subfolders whatever order the tree adds
        /// them in.
        /// </summary>
        private static string[] Names(TreeNode node)
        {
            return node.Nodes.Cast<TreeNode>().Select(child => child.Text).OrderBy(name => name, StringComparer.Ordinal).ToArray();
        }

        /// <summary>
        /// The trees caption each folder with Path.GetFileName, so this list matches Names for a
        /// loaded node entry for entry.
        /// </summary>
        private static string[] Subfolders(string folder)
        {
            return Directory.GetDirectories(folder).Select(Path.GetFileName).OrderBy(name => name, StringComparer.Ordinal).ToArray();
        }

        /// <summary>
        /// Opens the folders down to folder in the "My Computer" tree, selects it and clicks the arrow.
        /// </summary>
        private void Share(string folder)
        {
            Find<TabControlEx>("tabFolder").SelectedIndex = 1;
            FolderTreeView tree = Find<FolderTreeView>("DirectoryListB");
            TreeNode node = tree.Nodes[0];
            // Node names are full paths. Each step expands the current node, which loads its
            // subfolders, and moves to the child that is folder or an ancestor of it. For example,
            // /tmp/x/docs goes from / to /tmp to /tmp/x to /tmp/x/docs. The added "/" stops /tmp/a
            // from matching /tmp/ab.
            while (node.Name != folder)
            {
                node.Expand();
                node = node.Nodes.Cast<TreeNode>().First(child => folder == child.Name || folder.StartsWith(child.Name + "/"));
            }
            tree.SelectedNode = node;
            Find<ImageButton>("imgSharedFolderRight").PerformClick();
        }

        /// <summary>
        /// Has the Rename dialog, once it is open, handled by answer.
        /// </summary>
        private static void WhenRenameOpens(Action<Rename> answer)
        {
            // A Windows Forms timer ticks on the UI thread, so it keeps firing while the Rename
            // dialog's modal loop pumps messages; it polls every 50 ms for a visible Rename.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                Rename rename = Application.OpenForms.OfType<Rename>().FirstOrDefault(open => open.Visible);
                if (rename != null)
                {
                    // Disposing the timer stops further ticks, so the dialog is answered only
                    // once.
                    timer.Dispose();
                    answer(rename);
                }
            };
            timer.Start();
        }

        [Fact]
        public void StartOpensTheTabsTheArrowAndTheShareList()
        {
            Open();
            Assert.Equal("Alririo Share Folder", form.Text);
            Assert.Equal(new[] { "Use Profile", "My Computer" }, Find<TabControlEx>("tabFolder").TabPages.Cast<System.Windows.Forms.TabPage>().Select(page => page.Text));
            Assert.NotNull(Find<ImageButton>("imgSharedFolderRight").NormalImage);
            Assert.Equal(new[] { "Name", "Path" }, form.SharedFolderListView.Columns.Cast<ColumnHeader>().Select(column => column.Text));
        }

        [Fact]
        public void UseProfileShowsTheProfileFoldersAndExpandsThem()
        {
            Open();
            string profile = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
            TreeNode top = Find<FolderTreeView>("DirectoryListUser").Nodes[0];
            Assert.Equal(profile, top.Text);
            Assert.Equal(Subfolders(profile), Names(top));

            TreeNode folder = top.Nodes[0];
            folder.Expand();
            Assert.Equal(Subfolders(folder.Name), Names(folder));
        }

        [Fact]
        public void MyComputerShowsTheDriveAndAClickKeepsItsChoiceAndTree()
        {
            Open();
            System.Windows.Forms.ComboBox drives = Find<System.Windows.Forms.ComboBox>("m_pDriveComboB");
            FolderTreeView tree = Find<FolderTreeView>("DirectoryListB");
            DriveInfo drive = DriveInfo.GetDrives()[0];
            // The selected entry must begin with the first drive's name followed by a space.
            Assert.StartsWith(drive.Name + " ", (string)drives.SelectedItem);
            TreeNode top = tree.Nodes[0];
            Assert.Equal(drive.Name, top.Name);
            Assert.Equal(Subfolders(drive.Name), Names(top));

            // A click must keep the current choice and the very same root node, not rebuild the
            // tree.
            Call(drives, typeof(Control), "OnClick", EventArgs.Empty);
            Assert.Equal(0, drives.SelectedIndex);
            Assert.Same(top, tree.Nodes[0]);

            // Deselecting and then reselecting index 0 is a real change, which is expected to
            // rebuild the tree with a new root node.
            drives.SelectedIndex = -1;
            drives.SelectedIndex = 0;
            Assert.NotSame(top, tree.Nodes[0]);
        }

        [Fact]
        public void FindDriveTakesOnlyTheWholeTextInItsCase()
        {
            Open();
            string drive = (string)Find<System.Windows.Forms.ComboBox>("m_pDriveComboB").Items[0];
            // FindDrive is expected to match only the entry's exact text: an upper-cased copy and
            // the part before the first space both give -1.
            Assert.Equal(0, Call(form, typeof(Form1), "FindDrive", drive));
            Assert.Equal(-1, Call(form, typeof(Form1), "FindDrive", drive.ToUpperInvariant()));
            Assert.Equal(-1, Call(form, typeof(Form1), "FindDrive", drive.Split(' ')[0]));
        }

        [Fact]
        public void TheListShowsEveryShareAndReloadsOnlyOnCheckShareTwo()
        {
            // The table gains a third row behind the form. wParam 3 comes first and must leave two
            // rows, and only wParam 2 then shows three.
            Open("Docs\t/usr/share/doc", "Temp\t/tmp");
            Assert.Equal(new[] { "Docs\t/usr/share/doc", "Temp\t/tmp" }, Rows());

            File.AppendAllLines(table, new[] { "Work\t/srv" });
            foreach (int wParam in new[] { 3, 2 })
            {
                Message message = Message.Create(form.Handle, WM_CHECK_SHARE, new IntPtr(wParam), IntPtr.Zero);
                object[] arguments = { message };
                // The Message is passed in an array because WndProc takes it by ref.
                Call(form, typeof(Form1), "WndProc", arguments);
                Assert.Equal(wParam == 2 ? 3 : 2, Rows().Length);
            }
        }

        [Fact]
        public void TheArrowSharesTheSelectedFolderUnderItsName()
        {
            string folder = Directory.CreateDirectory(Path.Combine(root, "docs")).FullName;
            Open();
            // With nothing selected in the tree, the click must add no share.
            Find<ImageButton>("imgSharedFolderRight").PerformClick();
            Assert.Empty(Rows());

            Share(folder);
            // The share takes the folder's last segment as its name, and it appears both in the
            // list and in the table.
            Assert.Equal(new[] { "docs\t" + folder }, Rows());
            Assert.Equal(new[] { "docs\t" + folder }, File.ReadAllLines(table));
        }

        [Fact]
        public void AClashingNameIsRenamedWhileTheDialogSaysOk()
        {
            string first = Directory.CreateDirectory(Path.Combine(root, "a", "docs")).FullName;
            string second = Directory.CreateDirectory(Path.Combine(root, "b", "docs")).FullName;
            Open("docs\t" + first);

            // Cancelling the Rename dialog for the clashing name docs must leave the table
            // unchanged.
            WhenRenameOpens(rename => ((IButtonControl)rename.Controls["btnCancel"]).PerformClick());
            Share(second);
            Assert.Equal(new[] { "docs\t" + first }, File.ReadAllLines(table));

            string offered = null;
            bool warnedAndOpen = false, warningAfterEnter = true;
            // Second try: the dialog offers the clashing name, and an empty name must keep it open
            // with lblWarning shown. Selecting the text box again must hide the warning, and docs2
            // is then accepted.
            WhenRenameOpens(rename =>
            {
                Control warning = rename.Controls["lblWarning"];
                offered = rename.txtRename.Text;
                rename.txtRename.Text = "";
                rename.Controls["btnOK"].Select();
                ((IButtonControl)rename.Controls["btnOK"]).PerformClick();
                // Read right after the click, while the dialog must still be open.
                warnedAndOpen = warning.Visible && rename.Visible;
                rename.txtRename.Select();
                warningAfterEnter = warning.Visible;
                rename.txtRename.Text = "docs2";
                ((IButtonControl)rename.Controls["btnOK"]).PerformClick();
            });
            Share(second);
            Assert.Equal("docs", offered);
            Assert.True(warnedAndOpen);
            Assert.False(warningAfterEnter);
            Assert.Equal(new[] { "docs\t" + first, "docs2\t" + second }, File.ReadAllLines(table));
            Assert.Equal(new[] { "docs\t" + first, "docs2\t" + second }, Rows());
        }

        private void StartService()
        {
            // MobilityService.exe is expected beside the test assembly and is run under mono.
            // Reading the "ready" line, which its Main prints after it registers the IPC channel,
            // makes the test wait until the service can be reached.
            string exe = Path.Combine(Path.GetDirectoryName(typeof(FormTests).Assembly.Location), "MobilityService.exe");
            service = Process.Start(new ProcessStartInfo("mono", exe) { UseShellExecute = false, RedirectStandardOutput = true });
            Assert.Equal("ready", service.StandardOutput.ReadLine());
        }

        /// <summary>
        /// Each row is added to the selection, then a single click on the remove button acts on all
        /// of them.
        /// </summary>
        private void Remove(params int[] rows)
        {
            foreach (int row in rows)
            {
                form.SharedFolderListView.Items[row].Selected = true;
            }
            Find<Alririo.Empowering.Windows.Forms.Button>("btnSharedFolderRemove").PerformClick();
        }

        [DllImport("libc")]
        private static extern int dup(int fd);

        [DllImport("libc")]
        private static extern int dup2(int fd, int fd2);

        /// <summary>
        /// Runs action with stderr, where the shell stand-in writes, sent to a file; returns what it wrote.
        /// </summary>
        private string ShellNotices(Action action)
        {
            string file = Path.Combine(root, "stderr.txt");
            // Keeps a copy of fd 2 so stderr can be restored. dup2 then points fd 2 at the file,
            // so native writes to stderr land there, and fd 2 is put back before the stream is
            // closed.
            int saved = dup(2);
            using (FileStream stream = File.Create(file))
            {
                // The stream's handle value is used as a Unix file descriptor.
                dup2((int)stream.SafeFileHandle.DangerousGetHandle(), 2);
                action();
                dup2(saved, 2);
            }
            return File.ReadAllText(file);
        }

        [Fact]
        public void RemoveTakesTheSelectedSharesOutAndSelectsTheRowBeside()
        {
            StartService();
            Open("A\t/a", "B\t/b", "C\t/c");
            // Expects one notice line per removed share, in row order, each with the removed
            // folder's path.
            Assert.Equal("SHChangeNotify 0x400 /a\nSHChangeNotify 0x400 /b\n", ShellNotices(() => Remove(0, 1)));
            Assert.Equal(new[] { "C\t/c" }, Rows());
            Assert.Equal(new[] { "C\t/c" }, File.ReadAllLines(table));
            // After rows 0 and 1 are removed, the remaining row, now at index 0, must be the
            // selected one.
            Assert.True(form.SharedFolderListView.Items[0].Selected);
        }

        [Fact]
        public void ARefusedShareStaysDeselectedAndAfterTheLastRowTheOneBeforeIsSelected()
        {
            StartService();
            Open("A\t/a", "B\t/b", "C\t/c");
            // A is taken out of the table behind the form. Removing rows 0 and 2 must then drop
            // only C, leave A listed but deselected, and select B at index 1, the row before the
            // removed last one.
            File.WriteAllLines(table, new[] { "B\t/b", "C\t/c" });
            Remove(0, 2);
            Assert.Equal(new[] { "A\t/a", "B\t/b" }, Rows());
            Assert.Equal(new[] { "B\t/b" }, File.ReadAllLines(table));
            Assert.Equal(new[] { 1 }, form.SharedFolderListView.SelectedIndices.Cast<int>());
        }
    }
}
