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
        public string NewShareName;
        private Label lblWarning;
        private PictureBox pictureBox1;
        private ResourceManager pRM;
        private System.ComponentModel.Container components;

        public Rename()
        {
            InitializeComponent();
        }

        /// <summary>
        /// components can be null, so it is checked before being disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                var iContainer = components;
                if (iContainer != null)
                {
                    iContainer.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// lblWarning starts hidden. txtRename accepts at most 256 characters.
        /// </summary>
        private void InitializeComponent()
        {
            PictureBox picture;
            var componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(Rename));
            lblContent = new Label();
            txtRename = new Alririo.Empowering.Windows.Forms.TextBox();
            lblRename = new Label();
            btnOK = new Alririo.Empowering.Windows.Forms.Button();
            btnCancel = new Alririo.Empowering.Windows.Forms.Button();
            lblWarning = new Label();
            picture = new PictureBox();
            pictureBox1 = picture;
            ((System.ComponentModel.ISupportInitialize)picture).BeginInit();
            SuspendLayout();
            Point location = new Point(84, 24);
            lblContent.Location = location;
            lblContent.Name = "lblContent";
            System.Drawing.Size size = new Size(409, 38);
            lblContent.Size = size;
            lblContent.TabIndex = 0;
            lblContent.Text = "The folder name is already existed in the share list, please rename it";
            txtRename.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Pixel);
            Color foreColor = Color.FromArgb(3, 62, 104);
            txtRename.ForeColor = foreColor;
            Point point2 = new Point(273, 67);
            txtRename.Location = point2;
            txtRename.MaxLength = 256;
            txtRename.Name = "txtRename";
            Size size2 = new Size(220, 21);
            txtRename.Size = size2;
            txtRename.TabIndex = 2;
            txtRename.Enter += new EventHandler(txtRename_Enter);
            lblRename.AutoSize = true;
            Point point3 = new Point(84, 71);
            lblRename.Location = point3;
            lblRename.Name = "lblRename";
            Size size3 = new Size(91, 15);
            lblRename.Size = size3;
            lblRename.TabIndex = 3;
            lblRename.Text = "Folder rename:";
            btnOK.AutoResizeWithText = true;
            btnOK.ButtonIcon = null;
            Color disableTextColor = Color.FromArgb(168, 168, 168);
            btnOK.DisableTextColor = disableTextColor;
            btnOK.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Pixel);
            Color color3 = Color.FromArgb(255, 255, 255);
            btnOK.ForeColor = color3;
            Point point4 = new Point(277, 159);
            btnOK.Location = point4;
            btnOK.Name = "btnOK";
            Size size4 = new Size(105, 26);
            btnOK.Size = size4;
            btnOK.TabIndex = 4;
            btnOK.Text = "OK";
            btnOK.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.AutoResizeWithText = true;
            btnCancel.ButtonIcon = null;
            Color color5 = Color.FromArgb(168, 168, 168);
            btnCancel.DisableTextColor = color5;
            btnCancel.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Pixel);
            Color color6 = Color.FromArgb(255, 255, 255);
            btnCancel.ForeColor = color6;
            Point point5 = new Point(388, 159);
            btnCancel.Location = point5;
            btnCancel.Name = "btnCancel";
            Size size5 = new Size(105, 26);
            btnCancel.Size = size5;
            btnCancel.TabIndex = 5;
            btnCancel.Text = "Cancel";
            btnCancel.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new EventHandler(btnCancel_Click);
            Color color7 = Color.Red;
            lblWarning.ForeColor = color7;
            Point point6 = new Point(84, 105);
            lblWarning.Location = point6;
            lblWarning.Name = "lblWarning";
            Size size6 = new Size(409, 40);
            lblWarning.Size = size6;
            lblWarning.TabIndex = 6;
            lblWarning.Text = "Warning:";
            lblWarning.Visible = false;
            pictureBox1.Image = (Image)componentResourceManager.GetObject("pictureBox1.Image");
            Point point7 = new Point(18, 32);
            pictureBox1.Location = point7;
            pictureBox1.Name = "pictureBox1";
            Size size7 = new Size(56, 56);
            pictureBox1.Size = size7;
            pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
            pictureBox1.TabIndex = 7;
            pictureBox1.TabStop = false;
            Size size8 = new Size(502, 194);
            ClientSize = size8;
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
            ((System.ComponentModel.ISupportInitialize)picture).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Hides any earlier warning as soon as the box gets focus, so it does not stay on screen
        /// while the user types a new name.
        /// </summary>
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
