/*
 * Tests the colour palette opened from the main window and the capture window, in which a
 * left-button drag selects a region. The tests call the forms' protected and private handlers
 * through reflection instead of sending real input. Drag feeds down, move and up events in that
 * order.
 */
using System.Drawing;
using System.Windows.Forms;
using BrowseUI.Screens;
using Xunit;

namespace BrowseUI.Tests
{
    public class ScreenTests
    {
        [Fact]
        public void Palette_ChoosingSwatch_RecoloursWindowAndHides()
        {
            IxriTro form = App.Form;
            FrmColor palette = App.Get<FrmColor>(form, "frmColor");
            App.Call(form, "picColor_Click", null, null);
            // Control index 7 is taken as a swatch; its BackColor is the colour expected on the
            // title panel and the tab control.
            Control swatch = palette.Controls[7];

            App.Call(swatch, "OnClick", System.EventArgs.Empty);

            Assert.Equal(swatch.BackColor, App.Get<Panel>(form, "pnlTitle").BackColor);
            Assert.Equal(swatch.BackColor, App.Get<Control>(form, "tab").BackColor);
            Assert.False(palette.Visible);
        }

        [Fact]
        public void Capture_RectangleDrawnUndoneAndDrawnAgain_FinishPutsSelectionOnClipboard()
        {
            App.LoadVersion();
            FrmCapture capture = new FrmCapture();
            capture.Show();
            // Selects a 100 by 50 region from (10,10) to (110,60), after which the toolbar is
            // shown.
            Drag(capture, new Point(10, 10), new Point(110, 60));
            Panel toolbar = App.Get<Panel>(capture, "toolbar");
            Assert.True(toolbar.Visible);

            ((Button)toolbar.Controls["rect"]).PerformClick();
            Drag(capture, new Point(20, 20), new Point(40, 40));
            ((Button)toolbar.Controls["cancel"]).PerformClick();
            Drag(capture, new Point(60, 20), new Point(80, 40));
            ((Button)toolbar.Controls["ok"]).PerformClick();

            Bitmap image = (Bitmap)App.ClipboardImage();
            Assert.Equal(new Size(100, 50), image.Size);
            // Image point (50,20) is screen (60,30), on the left edge of the kept rectangle, so it
            // is red. Point (10,20) is screen (20,30), on the edge of the cancelled rectangle, so
            // it must not be red.
            Assert.Equal(Color.Red.ToArgb(), image.GetPixel(50, 20).ToArgb());
            Assert.NotEqual(Color.Red.ToArgb(), image.GetPixel(10, 20).ToArgb());
            Assert.True(capture.IsDisposed);
        }

        [Fact]
        public void Capture_EscapeAndRightClick_Leave()
        {
            App.LoadVersion();
            FrmCapture byKey = new FrmCapture();
            byKey.Show();
            App.Call(byKey, "OnKeyDown", new KeyEventArgs(Keys.Escape));
            FrmCapture byMouse = new FrmCapture();
            byMouse.Show();
            // The right button is pressed at (5,5) before any drag.
            App.Call(byMouse, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));

            Assert.True(byKey.IsDisposed && byMouse.IsDisposed);
        }

        /// <summary>
        /// Every event uses the left button, and the up event comes at the same point as the move.
        /// </summary>
        private static void Drag(FrmCapture capture, Point from, Point to)
        {
            App.Call(capture, "OnMouseDown", App.Left(from.X, from.Y));
            App.Call(capture, "OnMouseMove", App.Left(to.X, to.Y));
            App.Call(capture, "OnMouseUp", App.Left(to.X, to.Y));
        }
    }
}
