/*
 * A full-screen capture form. The constructor copies the whole virtual screen into screen, the
 * first left drag marks the selection, and releasing it copies that area into image and shows the
 * toolbar next to it. After that, tool buttons choose the tool and left drags inside the selection
 * draw onto image. Each stroke or text first pushes a copy of image onto history, which the cancel
 * button pops to undo. Escape, a right click, close and ok end the form; ok first copies image to
 * the clipboard.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using BrowseUI.Properties;
using Screens;

namespace BrowseUI.Screens
{
    /// <summary>
    /// 截图：在全屏截图上拖出选区，在选区上画矩形、椭圆、箭头、画刷与文字，可撤销、保存、完成（复制到剪贴板）或退出
    /// </summary>
    public class FrmCapture : Form
    {
        private readonly Bitmap screen;
        private Bitmap image;
        private readonly Stack<Bitmap> history = new Stack<Bitmap>();
        private readonly Panel toolbar = new Panel();
        private readonly ToolTip tip = new ToolTip();
        private readonly Pen pen = new Pen(Color.Red, 2);
        private readonly Pen arrowPen = new Pen(Color.Red, 2) { CustomEndCap = new AdjustableArrowCap(4, 4) };
        private Rectangle selection;
        private Point start;
        private ButtonStatus status = ButtonStatus.None;
        private string tool;
        private bool drawing;
        private TextBox textBox;

        public FrmCapture()
        {
            // VirtualScreen spans all monitors and may start at negative coordinates, so the copy
            // starts at its location and the form covers the same rectangle.
            Rectangle bounds = SystemInformation.VirtualScreen;
            screen = new Bitmap(bounds.Width, bounds.Height);
            using (Graphics g = Graphics.FromImage(screen))
            {
                g.CopyFromScreen(bounds.Location, Point.Empty, bounds.Size);
            }
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            Bounds = bounds;
            TopMost = true;
            ShowInTaskbar = false;
            DoubleBuffered = true;
            KeyPreview = true;
            Cursor = Cursors.Cross;

            toolbar.BackColor = Color.White;
            toolbar.Visible = false;
            AddTool("rect", Resources.rect, LanguagePack.TXT_Rect);
            AddTool("ellips", Resources.ellips, LanguagePack.TXT_Ellipse);
            AddTool("arrow", Resources.arrow, LanguagePack.TXT_Arrow);
            AddTool("brush", Resources.brush, LanguagePack.TXT_Brush);
            AddTool("text", Resources.text, LanguagePack.TXT_Text);
            AddTool("cancel", Resources.cancel, LanguagePack.TXT_Cancel);
            AddTool("save", Resources.save, LanguagePack.TXT_Save);
            AddTool("ok", Resources.ok, LanguagePack.TXT_Finish);
            AddTool("close", Resources.close, LanguagePack.TXT_Close_Screen);
            Controls.Add(toolbar);
        }

        /// <summary>
        /// Name is the key Tool_Click switches on. Buttons sit 30 pixels apart, so the nine tools
        /// make a toolbar 9 × 30 + 4 = 274 by 32 pixels.
        /// </summary>
        private void AddTool(string name, Image icon, string text)
        {
            Button button = new Button
            {
                Name = name,
                Image = icon,
                FlatStyle = FlatStyle.Flat,
                Cursor = Cursors.Hand,
                Bounds = new Rectangle(toolbar.Controls.Count * 30 + 2, 2, 28, 28)
            };
            button.FlatAppearance.BorderSize = 0;
            button.Click += Tool_Click;
            tip.SetToolTip(button, text);
            toolbar.Controls.Add(button);
            toolbar.Size = new Size(toolbar.Controls.Count * 30 + 4, 32);
        }

        private void Tool_Click(object sender, EventArgs e)
        {
            // An open text box is drawn onto image before the button acts, so saving or copying
            // includes it.
            CommitText();
            string name = ((Control)sender).Name;
            switch (name)
            {
                case "cancel":
                    if (history.Count > 0)
                    {
                        image.Dispose();
                        image = history.Pop();
                        Invalidate();
                    }
                    break;
                case "save":
                    using (SaveFileDialog dialog = new SaveFileDialog { Filter = "PNG|*.png|JPEG|*.jpg|BMP|*.bmp", FileName = DateTime.Now.ToString("yyyyMMddHHmmss") })
                    {
                        // FilterIndex is 1-based and follows the filter order: 2 (JPEG) selects
                        // ImageFormat.Jpeg.
                        if (dialog.ShowDialog(this) == DialogResult.OK)
                            image.Save(dialog.FileName, new[] { ImageFormat.Png, ImageFormat.Jpeg, ImageFormat.Bmp }[dialog.FilterIndex - 1]);
                    }
                    break;
                case "ok":
                    Clipboard.SetImage(image);
                    Close();
                    break;
                case "close":
                    Close();
                    break;
                default:
                    // Any other name selects a drawing tool and highlights that button alone.
                    tool = name;
                    foreach (Control c in toolbar.Controls)
                        c.BackColor = c == sender ? Color.LightSkyBlue : Color.White;
                    break;
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                Close();
            base.OnKeyDown(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Right)
            {
                // The right button closes the form at any stage, without copying.
                status = ButtonStatus.RightDown;
                Close();
                return;
            }
            if (e.Button != MouseButtons.Left)
                return;
            status = ButtonStatus.LeftDown;
            start = e.Location;
            CommitText();
            // Drawing starts only after a selection has been captured, a tool chosen, and the
            // press lands inside the selection; otherwise the press only sets status and start.
            drawing = image != null && tool != null && selection.Contains(e.Location);
            if (!drawing)
                return;
            // This snapshot is both the undo step and the base that the shape tools redraw from
            // while dragging.
            history.Push(new Bitmap(image));
            if (tool == "text")
            {
                // Text needs no drag. The box is placed at the press point and reaches to the
                // selection's right edge, but is at least 40 pixels wide; Enter, the next press or
                // a tool click commits it.
                drawing = false;
                textBox = new TextBox { Location = e.Location, Width = Math.Max(40, selection.Right - e.X), ForeColor = Color.Red, Font = new Font(Font.FontFamily, 12) };
                textBox.KeyDown += (s, k) => { if (k.KeyCode == Keys.Enter) CommitText(); };
                Controls.Add(textBox);
                textBox.Focus();
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (status != ButtonStatus.LeftDown)
                return;
            if (image == null)
            {
                // Before capture, dragging only stretches the selection rectangle from the press
                // point.
                selection = Span(start, e.Location);
            }
            else if (drawing)
            {
                // Points are moved into image coordinates: with the selection at (100, 50), a
                // pointer at (130, 70) draws at (30, 20).
                Point a = new Point(start.X - selection.X, start.Y - selection.Y);
                Point b = new Point(e.X - selection.X, e.Y - selection.Y);
                // The brush draws a segment from the last point and moves start forward, so
                // strokes build up on image. The other tools restore image from the snapshot on
                // each move and draw one shape from the press point, giving a live preview.
                if (tool == "brush")
                {
                    start = e.Location;
                }
                else
                {
                    image.Dispose();
                    image = new Bitmap(history.Peek());
                }
                using (Graphics g = Graphics.FromImage(image))
                {
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    if (tool == "rect")
                        g.DrawRectangle(pen, Span(a, b));
                    else if (tool == "ellips")
                        g.DrawEllipse(pen, Span(a, b));
                    else
                        g.DrawLine(tool == "arrow" ? arrowPen : pen, a, b);
                }
            }
            Invalidate();
        }

        /// <summary>
        /// 以两点为对角的矩形
        /// </summary>
        private static Rectangle Span(Point a, Point b)
        {
            // Works for any drag direction: (50, 80) and (10, 20) give left 10, top 20, right 50,
            // bottom 80.
            return Rectangle.FromLTRB(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Max(a.X, b.X), Math.Max(a.Y, b.Y));
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (status != ButtonStatus.LeftDown)
                return;
            status = ButtonStatus.LeftUp;
            drawing = false;
            // A drag with zero width or height captures nothing, so the user can drag again.
            if (image == null && selection.Width > 0 && selection.Height > 0)
            {
                image = screen.Clone(selection, PixelFormat.Format32bppArgb);
                // The toolbar is right-aligned 4 pixels under the selection; if that would run off
                // the bottom it goes 4 pixels above instead, clamped at 0.
                int x = Math.Max(0, selection.Right - toolbar.Width);
                int y = selection.Bottom + 4;
                if (y + toolbar.Height > ClientSize.Height)
                    y = Math.Max(0, selection.Top - toolbar.Height - 4);
                toolbar.Location = new Point(x, y);
                toolbar.Visible = true;
            }
            Invalidate();
        }

        /// <summary>
        /// 把文字框中的文字画到选区上
        /// </summary>
        private void CommitText()
        {
            if (textBox == null)
                return;
            // An empty box pops the snapshot pushed when it was placed, so it leaves no undo step.
            if (textBox.Text == "")
                history.Pop();
            else
                using (Graphics g = Graphics.FromImage(image))
                using (Brush brush = new SolidBrush(textBox.ForeColor))
                {
                    // The box position is converted to image coordinates by subtracting the
                    // selection origin.
                    g.DrawString(textBox.Text, textBox.Font, brush, textBox.Left - selection.X, textBox.Top - selection.Y);
                }
            Controls.Remove(textBox);
            textBox.Dispose();
            textBox = null;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The whole form is dimmed, then the selection is painted over it undimmed: the edited
            // image once captured, else the matching part of the screen.
            e.Graphics.DrawImage(screen, 0, 0);
            using (Brush shade = new SolidBrush(Color.FromArgb(100, Color.Black)))
            {
                e.Graphics.FillRectangle(shade, ClientRectangle);
            }
            if (selection.Width > 0 && selection.Height > 0)
            {
                if (image != null)
                    e.Graphics.DrawImage(image, selection);
                else
                    e.Graphics.DrawImage(screen, selection, selection, GraphicsUnit.Pixel);
                e.Graphics.DrawRectangle(Pens.DeepSkyBlue, selection);
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            // image stays: Finish handed it to the clipboard.
            screen.Dispose();
        }
    }
}
