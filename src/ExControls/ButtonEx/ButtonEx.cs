/*
 * A hand-cursor image button that switches its BackgroundImage between NormalImage, HoverImage and
 * PressedImage as the mouse enters, leaves, presses and releases over it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ExControls.ButtonEx
{
    /// <summary>
    /// 图片按钮：按鼠标状态显示常态、悬停或按下的图片
    /// </summary>
    public class ButtonEx : Control
    {
        /// <summary>
        /// 常态图片
        /// </summary>
        public Image NormalImage { get; set; }

        /// <summary>
        /// 悬停图片
        /// </summary>
        public Image HoverImage { get; set; }

        /// <summary>
        /// 按下图片
        /// </summary>
        public Image PressedImage { get; set; }

        public ButtonEx()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer, true);
            BackColor = Color.Transparent;
            Cursor = Cursors.Hand;
        }

        /// <summary>
        /// A state whose image is null keeps whatever background is showing, so a button without a
        /// HoverImage stays on its current image.
        /// </summary>
        private void SetState(ButtonState state)
        {
            Image image = state == ButtonState.Hover ? HoverImage : state == ButtonState.Pressed ? PressedImage : NormalImage;
            if (image != null)
                BackgroundImage = image;
        }

        protected override void OnMouseEnter(System.EventArgs e)
        {
            SetState(ButtonState.Hover);
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            SetState(ButtonState.Normal);
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Only the left button shows the pressed image; other buttons still raise MouseDown.
            if (e.Button == MouseButtons.Left)
                SetState(ButtonState.Pressed);
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // After a release the button shows hover if the pointer is still inside its client
            // area, else normal, which also covers a press dragged off the button.
            SetState(ClientRectangle.Contains(e.Location) ? ButtonState.Hover : ButtonState.Normal);
            base.OnMouseUp(e);
        }
    }
}
