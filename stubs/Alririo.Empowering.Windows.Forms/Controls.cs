// Stand-in for the control library that Form1 and Rename import: each control is a subclass of
// its Windows Forms namesake with only the members the two forms call, doing their visible work.
using System;
using System.Drawing;
using System.Drawing.Text;
using System.IO;

namespace Alririo.Empowering.Windows.Forms
{
    public class Dialog : System.Windows.Forms.Form
    {
    }

    public class TextBox : System.Windows.Forms.TextBox
    {
    }

    public class TabPage : System.Windows.Forms.TabPage
    {
        public string TabName { get; set; }
    }

    /// <summary>
    /// Paints its own tab captions, since the form sets DrawMode to OwnerDrawFixed.
    /// </summary>
    public class TabControlEx : System.Windows.Forms.TabControl
    {
        protected override void OnDrawItem(System.Windows.Forms.DrawItemEventArgs e)
        {
            e.DrawBackground();
            System.Windows.Forms.TextRenderer.DrawText(e.Graphics, TabPages[e.Index].Text, Font, e.Bounds, ForeColor);
            base.OnDrawItem(e);
        }
    }

    /// <summary>
    /// Does not let the user drag a column wider or narrower unless ColumnSplitter is set.
    /// </summary>
    public class ListView : System.Windows.Forms.ListView
    {
        public bool ColumnSplitter { get; set; }

        protected override void OnColumnWidthChanging(System.Windows.Forms.ColumnWidthChangingEventArgs e)
        {
            e.Cancel = !ColumnSplitter;
            base.OnColumnWidthChanging(e);
        }
    }

    /// <summary>
    /// Paints the selected item of its list in SelectedBackColor.
    /// </summary>
    public class ComboBox : System.Windows.Forms.ComboBox
    {
        public ComboBox()
        {
            DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        }

        public int ImageCount { get; set; }
        public bool MouseEntered { get; set; }
        public Color SelectedBackColor { get; set; } = SystemColors.Highlight;

        protected override void OnDrawItem(System.Windows.Forms.DrawItemEventArgs e)
        {
            bool selected = (e.State & System.Windows.Forms.DrawItemState.Selected) != 0;
            using (Brush back = new SolidBrush(selected ? SelectedBackColor : BackColor))
            {
                e.Graphics.FillRectangle(back, e.Bounds);
            }
            if (e.Index >= 0)
            {
                System.Windows.Forms.TextRenderer.DrawText(e.Graphics, Items[e.Index].ToString(), Font, e.Bounds, ForeColor, System.Windows.Forms.TextFormatFlags.VerticalCenter);
            }
            base.OnDrawItem(e);
        }
    }

    /// <summary>
    /// A flat button on a dark face: ButtonIcon before the text, the text in ForeColor, or in
    /// DisableTextColor while disabled, drawn with TextRendering. AutoResizeWithText widens it to
    /// fit its text.
    /// </summary>
    public class Button : System.Windows.Forms.Button
    {
        public bool AutoResizeWithText { get; set; }
        public Image ButtonIcon { get; set; }
        public Color DisableTextColor { get; set; }
        public TextRenderingHint TextRendering { get; set; }

        protected override void OnTextChanged(EventArgs e)
        {
            if (AutoResizeWithText)
            {
                Width = Math.Max(Width, System.Windows.Forms.TextRenderer.MeasureText(Text, Font).Width + Height);
            }
            base.OnTextChanged(e);
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            e.Graphics.Clear(Color.FromArgb(3, 62, 104));
            Rectangle textBounds = ClientRectangle;
            if (ButtonIcon != null)
            {
                e.Graphics.DrawImage(ButtonIcon, 4, (Height - ButtonIcon.Height) / 2);
                textBounds.X += ButtonIcon.Width + 4;
                textBounds.Width -= ButtonIcon.Width + 4;
            }
            e.Graphics.TextRenderingHint = TextRendering;
            using (Brush text = new SolidBrush(Enabled ? ForeColor : DisableTextColor))
            using (StringFormat centered = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            {
                e.Graphics.DrawString(Text, Font, text, textBounds, centered);
            }
        }
    }

    /// <summary>
    /// Shows NormalImage, HoveredImage while the mouse is over it, PressedImage while it is held
    /// down and DisabledImage while disabled; stretched to its size when Strechable, else centred.
    /// Its text is drawn over the image only when TextVisiable.
    /// </summary>
    public class ImageButton : System.Windows.Forms.Button
    {
        private bool hovered;
        private bool pressed;

        public Bitmap NormalImage { get; set; }
        public Bitmap HoveredImage { get; set; }
        public Bitmap PressedImage { get; set; }
        public Bitmap DisabledImage { get; set; }
        public bool Strechable { get; set; }
        public bool TextVisiable { get; set; }

        protected override void OnMouseEnter(EventArgs e)
        {
            hovered = true;
            Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            hovered = false;
            Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            pressed = true;
            Invalidate();
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
        {
            pressed = false;
            Invalidate();
            base.OnMouseUp(e);
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            OnPaintBackground(e);
            Bitmap image = !Enabled ? DisabledImage : pressed ? PressedImage : hovered ? HoveredImage : NormalImage;
            if (image != null)
            {
                if (Strechable)
                {
                    e.Graphics.DrawImage(image, ClientRectangle);
                }
                else
                {
                    e.Graphics.DrawImage(image, (Width - image.Width) / 2, (Height - image.Height) / 2, image.Width, image.Height);
                }
            }
            if (TextVisiable)
            {
                System.Windows.Forms.TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor);
            }
        }
    }

    /// <summary>
    /// A folder tree: Init shows one folder with its subfolders, and each folder's subfolders are
    /// read when it is first expanded. SelectedPath is the full path of the selected folder.
    /// </summary>
    public class FolderTreeView : System.Windows.Forms.TreeView
    {
        public string SelectedPath
        {
            get { return SelectedNode?.Name; }
        }

        public void Init(string path)
        {
            System.Windows.Forms.TreeNode root = FolderNode(path, path);
            Nodes.Clear();
            Nodes.Add(root);
            root.Expand();
        }

        // A folder's node holds one empty child until it is expanded, so that it can be expanded.
        private static System.Windows.Forms.TreeNode FolderNode(string text, string path)
        {
            System.Windows.Forms.TreeNode node = new System.Windows.Forms.TreeNode(text) { Name = path };
            node.Nodes.Add(string.Empty);
            return node;
        }

        protected override void OnBeforeExpand(System.Windows.Forms.TreeViewCancelEventArgs e)
        {
            System.Windows.Forms.TreeNodeCollection children = e.Node.Nodes;
            if (children.Count == 1 && children[0].Name.Length == 0)
            {
                children.Clear();
                try
                {
                    foreach (string folder in Directory.GetDirectories(e.Node.Name))
                    {
                        children.Add(FolderNode(Path.GetFileName(folder), folder));
                    }
                }
                catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
                {
                    // A folder that can't be read shows no subfolders.
                }
            }
            base.OnBeforeExpand(e);
        }
    }
}
