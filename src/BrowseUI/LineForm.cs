/*
 * A borderless, topmost list of the lines in UrlInfo.UrlList. Each time it becomes visible it
 * shows the lines at once, measures their speed on a pool thread, and redraws them with times. A
 * click makes the chosen line UrlInfo.HomeUrl and asks the IxriTro in Tag to open it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using ExControls;

namespace BrowseUI
{
    /// <summary>
    /// 切换线路：列出各线路与测得的速度，点选后设为主页并打开（Tag 为主窗体）
    /// </summary>
    public class LineForm : Form
    {
        public LineForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            TopMost = true;
            BackColor = Color.White;
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (!Visible)
                return;
            // Lines are listed without times first so the list can be used while the measurement
            // runs; BeginInvoke brings the result back to the UI thread, which owns the labels.
            FillLines(null);
            ThreadPool.QueueUserWorkItem(delegate
            {
                Dictionary<string, decimal> times = NetworkSpeedTest.TestUrlSpeed();
                BeginInvoke(new Action(() => FillLines(times)));
            });
        }

        /// <summary>
        /// 列出线路；times 为各线路的毫秒数，未测完时为 null
        /// </summary>
        private void FillLines(Dictionary<string, decimal> times)
        {
            // Disposing a child also removes it from Controls, so this loop empties the
            // collection; old labels are dropped, not reused.
            while (Controls.Count > 0)
                Controls[0].Dispose();
            for (int i = 0; i < UrlInfo.UrlList.Count; i++)
            {
                Label line = new Label
                {
                    Text = LanguagePack.TXT_Line + (i + 1),
                    Tag = UrlInfo.UrlList[i],
                    Bounds = new Rectangle(0, i * 26, 170, 26),
                    TextAlign = ContentAlignment.MiddleLeft,
                    ImageAlign = ContentAlignment.MiddleRight,
                    Cursor = Cursors.Hand
                };
                decimal ms;
                if (times != null && times.TryGetValue(UrlInfo.UrlList[i].Trim(' ', '/'), out ms))
                {
                    line.Text += "  " + ms + "ms";
                    // Under 300 ms picks the first signal image, under 1000 the second, under 3000
                    // the third, otherwise the fourth; 450 ms gives xh_02.
                    line.Image = ms < 300 ? Properties.Resources.xh_01 : ms < 1000 ? Properties.Resources.xh_02 : ms < 3000 ? Properties.Resources.xh_03 : Properties.Resources.xh_04;
                }
                line.Click += Line_Click;
                Controls.Add(line);
            }
            ClientSize = new Size(170, Math.Max(1, UrlInfo.UrlList.Count) * 26);
        }

        private void Line_Click(object sender, EventArgs e)
        {
            UrlInfo.HomeUrl = (string)((Control)sender).Tag;
            ((IxriTro)Tag).SetSelectPageUrl();
            // Hidden, not closed, so the next show runs OnVisibleChanged again and measures
            // afresh.
            Hide();
        }
    }
}
