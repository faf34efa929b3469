/*
 * A borderless, topmost palette of twelve colour swatches. Clicking a swatch passes its colour to
 * the IxriTro held in Tag through SetColor, then hides the palette, so the same form is reused
 * rather than closed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BrowseUI
{
    /// <summary>
    /// 换肤色盘：点选颜色后主窗体换色（Tag 为主窗体）
    /// </summary>
    public class FrmColor : Form
    {
        private static readonly Color[] colors =
        {
            Color.FromArgb(161, 186, 208), Color.FromArgb(99, 140, 176), Color.FromArgb(60, 120, 200), Color.FromArgb(40, 70, 130),
            Color.FromArgb(120, 190, 150), Color.FromArgb(60, 140, 90), Color.FromArgb(230, 180, 90), Color.FromArgb(210, 110, 60),
            Color.FromArgb(220, 130, 150), Color.FromArgb(170, 60, 70), Color.FromArgb(160, 140, 200), Color.FromArgb(90, 90, 90)
        };

        public FrmColor()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            TopMost = true;
            BackColor = Color.White;
            for (int i = 0; i < colors.Length; i++)
            {
                // Swatch i sits in column i % 4 and row i / 4 on a 26-pixel pitch with a 4-pixel
                // margin; for i = 5 that is column 1, row 1, at (30, 30).
                Panel swatch = new Panel
                {
                    BackColor = colors[i],
                    Bounds = new Rectangle(4 + i % 4 * 26, 4 + i / 4 * 26, 22, 22),
                    Cursor = Cursors.Hand
                };
                swatch.Click += Swatch_Click;
                Controls.Add(swatch);
            }
            // Four columns and three rows of 26 pixels, plus margins, give 110 by 84, which fits
            // the twelve colours above.
            ClientSize = new Size(4 * 26 + 6, 3 * 26 + 6);
        }

        /// <summary>
        /// Tag must hold an IxriTro before any swatch is clicked, or the cast throws.
        /// </summary>
        private void Swatch_Click(object sender, EventArgs e)
        {
            ((IxriTro)Tag).SetColor(((Control)sender).BackColor);
            Hide();
        }
    }
}
