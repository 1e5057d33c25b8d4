/*
 * Builds a dialog that asks for a replacement share name. It shows a fixed message, a text box
 * limited to 256 characters, and OK and Cancel buttons. Clicking OK with an empty box shows the
 * red warning label and keeps the dialog open; otherwise OK copies the text into NewShareName and
 * sets DialogResult to OK. Cancel sets DialogResult to Cancel. Entering the text box hides the
 * warning again.
 */
namespace ShareFolderUI
{
    using System;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;

    public partial class Rename : Alririo.Empowering.Windows.Forms.Dialog
    {
        private Label lblContent;
        public Alririo.Empowering.Windows.Forms.TextBox txtRename;
        private Label lblRename;
        private Alririo.Empowering.Windows.Forms.Button btnOK;
        private Alririo.Empowering.Windows.Forms.Button btnCancel;
        /// <summary>
        /// This is written only by a successful OK click, so after Cancel it keeps its previous
        /// value, which is null on a new dialog.
        /// </summary>
        public string NewShareName;
        private Label lblWarning;
        private PictureBox pictureBox1;
        private ResourceManager pRM;
        private System.ComponentModel.Container components;

        public Rename()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(Rename));
            lblContent = new Label();
            txtRename = new Alririo.Empowering.Windows.Forms.TextBox();
            lblRename = new Label();
            btnOK = new Alririo.Empowering.Windows.Forms.Button();
            btnCancel = new Alririo.Empowering.Windows.Forms.Button();
            lblWarning = new Label();
            pictureBox1 = new PictureBox();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            SuspendLayout();
            lblContent.Location = new Point(84, 24);
            lblContent.Name = "lblContent";
            lblContent.Size = new Size(409, 38);
            lblContent.TabIndex = 0;
            lblContent.Text = "The folder name is already existed in the share list, please rename it";
            txtRename.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Pixel);
            txtRename.ForeColor = Color.FromArgb(3, 62, 104);
            txtRename.Location = new Point(273, 67);
            txtRename.MaxLength = 256;
            txtRename.Name = "txtRename";
            txtRename.Size = new Size(220, 21);
            txtRename.TabIndex = 2;
            txtRename.Enter += new EventHandler(txtRename_Enter);
            lblRename.AutoSize = true;
            lblRename.Location = new Point(84, 71);
            lblRename.Name = "lblRename";
            lblRename.Size = new Size(91, 15);
            lblRename.TabIndex = 3;
            lblRename.Text = "Folder rename:";
            btnOK.AutoResizeWithText = true;
            btnOK.ButtonIcon = null;
            btnOK.DisableTextColor = Color.FromArgb(168, 168, 168);
            btnOK.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Pixel);
            btnOK.ForeColor = Color.FromArgb(255, 255, 255);
            btnOK.Location = new Point(277, 159);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(105, 26);
            btnOK.TabIndex = 4;
            btnOK.Text = "OK";
            btnOK.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.AutoResizeWithText = true;
            btnCancel.ButtonIcon = null;
            btnCancel.DisableTextColor = Color.FromArgb(168, 168, 168);
            btnCancel.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Pixel);
            btnCancel.ForeColor = Color.FromArgb(255, 255, 255);
            btnCancel.Location = new Point(388, 159);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(105, 26);
            btnCancel.TabIndex = 5;
            btnCancel.Text = "Cancel";
            btnCancel.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new EventHandler(btnCancel_Click);
            lblWarning.ForeColor = Color.Red;
            lblWarning.Location = new Point(84, 105);
            lblWarning.Name = "lblWarning";
            lblWarning.Size = new Size(409, 40);
            lblWarning.TabIndex = 6;
            lblWarning.Text = "Warning:";
            lblWarning.Visible = false;
            pictureBox1.Image = (Image)componentResourceManager.GetObject("pictureBox1.Image");
            pictureBox1.Location = new Point(18, 32);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(56, 56);
            pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
            pictureBox1.TabIndex = 7;
            pictureBox1.TabStop = false;
            ClientSize = new Size(502, 194);
            Controls.Add(pictureBox1);
            Controls.Add(lblWarning);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            Controls.Add(lblRename);
            Controls.Add(txtRename);
            Controls.Add(lblContent);
            Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
            MinimizeBox = false;
            Name = "Rename";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Share Folder Rename";
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        private void txtRename_Enter(object sender, EventArgs e)
        {
            lblWarning.Visible = false;
        }

        /// <summary>
        /// An empty name shows the warning and keeps the dialog open; any other name becomes
        /// NewShareName and closes the dialog with OK.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Only an empty string is refused, so text made only of spaces is accepted as a name.
            if (txtRename.Text.Length == 0)
            {
                lblWarning.Text = "Warning: please enter a new name for the share.";
                lblWarning.Visible = true;
                return;
            }
            NewShareName = txtRename.Text;
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
