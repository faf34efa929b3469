/*
 * A tab head that paints a three-part background, using the front images when selected and the
 * back images otherwise, under an icon and a title. Mouse down and up on the icon or title are
 * raised again on the head, with coordinates shifted into the head's own space. Handlers attached
 * to the head, such as the selection set up in TabControlEx.Add, therefore also react to presses
 * on its children.
 */
using System.Drawing;
using System.Windows.Forms;
using BrowseUI.Properties;

namespace ExControls.TabControlEx
{
    /// <summary>
    /// 页表头：图标、标题与提示；按下图标或标题等同按下页表头
    /// </summary>
    public class TabPageHead : Control
    {
        private static readonly Image[] front = { Resources.page_bgFL, Resources.page_bgFM, Resources.page_bgFR };
        private static readonly Image[] back = { Resources.page_bgBL, Resources.page_bgBM, Resources.page_bgBR };
        private bool selected;

        /// <summary>
        /// 页图标
        /// </summary>
        public PictureBox picImage = new PictureBox();

        /// <summary>
        /// 页标题
        /// </summary>
        public Label Title = new Label();

        /// <summary>
        /// 标题提示
        /// </summary>
        public ToolTip Tip = new ToolTip();

        public TabPageHead()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            BackColor = Color.Transparent;
            Size = new Size(180, 28);
            picImage.SetBounds(8, 6, 16, 16);
            picImage.SizeMode = PictureBoxSizeMode.StretchImage;
            picImage.BackColor = Color.Transparent;
            // The title runs from x = 28 to 8 pixels short of the right edge, 144 pixels on the
            // 180-pixel head; it is sized once, here.
            Title.SetBounds(28, 0, Width - 36, Height);
            Title.AutoEllipsis = true;
            Title.TextAlign = ContentAlignment.MiddleLeft;
            Title.BackColor = Color.Transparent;
            Controls.Add(picImage);
            Controls.Add(Title);
            foreach (Control c in Controls)
            {
                Control child = c;
                child.MouseDown += (s, e) => OnMouseDown(ToHead(child, e));
                child.MouseUp += (s, e) => OnMouseUp(ToHead(child, e));
            }
        }

        /// <summary>
        /// 是否为选中页的表头
        /// </summary>
        public bool Selected
        {
            get { return selected; }
            set
            {
                selected = value;
                Invalidate();
            }
        }

        private static MouseEventArgs ToHead(Control child, MouseEventArgs e)
        {
            // Adds the child's offset: a press at x = 10 in the title, whose Left is 28, becomes x
            // = 38 on the head.
            return new MouseEventArgs(e.Button, e.Clicks, e.X + child.Left, e.Y + child.Top, e.Delta);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Image[] bg = selected ? front : back;
            // The left and right pieces keep their natural widths and the middle piece is
            // stretched over the gap between them, so the head can be resized without distorting
            // the ends.
            e.Graphics.DrawImage(bg[0], 0, 0, bg[0].Width, Height);
            e.Graphics.DrawImage(bg[1], bg[0].Width, 0, Width - bg[0].Width - bg[2].Width, Height);
            e.Graphics.DrawImage(bg[2], Width - bg[2].Width, 0, bg[2].Width, Height);
            base.OnPaint(e);
        }
    }
}
