/*
 * Runs the browser tabs and the frameless window behaviour. NewTabItem creates one browser per tab
 * and wires its events. The navigation, title and completion handlers share form-level state
 * across every tab: they drive a login-page frame sequence, retry built-in error pages, and keep
 * each tab head's title and icon current. WndProc and the title-bar handlers give the borderless
 * window dragging, edge resizing and a Ctrl+Alt+C screenshot hotkey. The remaining handlers toggle
 * full size and place the two popups under their buttons.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using BrowseUI.Screens;
using ExControls;
using ExControls.TabControlEx;

namespace BrowseUI
{
    /// <summary>
    /// 方法集合
    /// </summary>
    public partial class IxriTro : Form
    {
        /// <summary>
        /// True when the window fills the working area. picMax_Click flips it, and while it is true
        /// WndProc skips edge resizing and the title panel does not drag the window.
        /// </summary>
        bool isFull;
        /// <summary>
        /// Counts consecutive reloads of a built-in page. It is shared by all tabs and reset to 0
        /// by any completed load of a normal page.
        /// </summary>
        int ReLoadCount;
        Image tbImage;

        /// <summary>
        /// 新建标签页
        /// </summary>
        public void NewTabItem(string url, byte[] postData, string headers)
        {
            // Each tab holds exactly one browser, as the first control of its content panel, and
            // SetSelectPageUrl relies on that. Page scripts can reach the form through
            // ObjectForScripting, which is why the class is ComVisible.
            TabPageEx page = new TabPageEx();
            WebBrowserEx browser = new WebBrowserEx();
            browser.Dock = DockStyle.Fill;
            browser.ObjectForScripting = this;
            browser.NewWindow += Web_NewWindow;
            browser.DocumentTitleChanged += Web_DocumentTitleChanged;
            browser.DocumentCompleted += Web_DocumentCompleted;
            browser.Navigating += Web_Navigating;
            browser.Quit += Web_Quit;
            browser.NavigateError += Web_NavigateError;
            page.Content.Controls.Add(browser);
            page.Head.MouseDown += Head_MouseDown;
            page.Head.MouseUp += Head_MouseUp;
            tab.Add(page);
            tab.SelectedPage = page;
            browser.Navigate(url, null, postData, headers);
        }

        /// <summary>
        /// 链接
        /// </summary>
        private void Web_NewWindow(string URL, int Flags, string TargetFrameName, ref object PostData, string Headers, ref bool Processed)
        {
            // Addresses containing this fragment return without setting Processed and without
            // opening a tab.
            if (URL.Contains("User.aspx?id="))
            {
                return;
            }

            // Opening the login page arms isFirst, so that the completion handler later runs the
            // left-frame script. A matching service-page address instead loses its 'ball.' part
            // before it opens.
            if (URL.Contains("Aspx/LoginBall.aspx"))
            {
                isFirst = true;
            }
            else if (URL.Contains("Aspx/Kfzx.aspx") && URL.Contains("ball"))
            {
                URL = URL.Replace("ball.", "");
            }

            // Any other address, except the blocked-popup page and about:blank, is taken over:
            // Processed is set and the address opens in a new tab with its original post data and
            // headers.
            if (!URL.Contains("www.popup-blocked.example") && !URL.Contains("about:blank") )
            {
                Processed = true;
                NewTabItem(URL, (byte[])PostData, Headers);
            }
        }

        /// <summary>
        /// 获取标题时
        /// </summary>
        private void Web_DocumentTitleChanged(object sender, EventArgs e)
        {
            var browser = sender as WebBrowserEx;
            if (browser == null)
            {
                return;
            }
            if (browser.DocumentTitle.Trim() == "")
            {
                return;
            }
            // The browser's parent is the tab's content panel, and this cast needs that panel's
            // Tag to hold its TabPageEx.
            var tabp = (TabPageEx)browser.Parent.Tag;
            tabp.Head.Tip.SetToolTip(tabp.Head.Title, browser.DocumentTitle);
            tabp.Head.Tip.SetToolTip(tabp.Head, browser.DocumentTitle);
            tabp.Head.Title.Text = browser.DocumentTitle;
            tabp.Head.picImage.Image = tbImage;
        }
        /// <summary>
        /// Navigation counter for the login-page sequence, shared by all tabs. Web_Navigating sets
        /// it to 1 on the login page and adds 1 for each later navigation; Web_DocumentCompleted
        /// subtracts 1 for each completed document.
        /// </summary>
        int count;
        /// <summary>
        /// Set when the login page opens in a new window, and cleared once the left-frame script
        /// has run.
        /// </summary>
        bool isFirst;
        /// <summary>
        /// 完成加载时
        /// </summary>
        private void Web_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            if (sender as WebBrowserEx == null)
            {
                return;
            }
            // Trace: the login page navigates (count 1) and two frames navigate (3). The first
            // completion gives 2 and hides the left frame's body, the next gives 1, and the last
            // gives 0, which with isFirst set runs topFrame.OpenLeft.
            if (count >= 1)
            {
                count--;
            }
            if (count == 2)
            {
                (sender as WebBrowserEx).Document.Window.Frames["leftFrame"].Document.Body.Style = "display:none;";
            }
            else if (isFirst && count == 0)
            {
                isFirst = false;
                // The javascript: navigation that follows reaches Web_Navigating with count at 0,
                // which cancels it and runs the script through eval.
                count = 0;
                (sender as WebBrowserEx).Navigate("javascript:topFrame.OpenLeft()");
            }

            var browser = sender as WebBrowserEx;
            var tabp = (TabPageEx)browser.Parent.Tag;

            if (browser.Document.Url.ToString().Contains("res://"))
            {
                if (ReLoadCount < 5)
                {
                    browser.Navigate(browser.Url);
                    ReLoadCount++;
                }
                return;
            }
            ReLoadCount = 0;

            // A tab that still has no title gets the language pack title with '*' removed and '#'
            // filled by GetTitle.
            if (tabp.Head.Title.Text == "")
            {
                string title = LanguagePack.TXT_FormTitle.Replace("*", "");
                title = GetTitle(title);
                tabp.Head.Tip.SetToolTip(tabp.Head.Title, "");
                tabp.Head.Tip.SetToolTip(tabp.Head, "");
                tabp.Head.Title.Text = title;
            }

            // A title that only repeats the address is cleared. A null address compares as empty
            // text.
            if (tabp.Head.Title.Text == (e.Url == null ? "" : e.Url.ToString()))
            {
                tabp.Head.Tip.SetToolTip(tabp.Head.Title, "");
                tabp.Head.Tip.SetToolTip(tabp.Head, "");
                tabp.Head.Title.Text = "";
            }

            tabp.Head.picImage.Image = tbImage;
        }

        /// <summary>
        /// 加载时
        /// </summary>
        private void Web_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            string url = e.Url == null ? "" : e.Url.ToString();
            var browser = sender as WebBrowserEx;

            if (url.Contains("javascript:void(0)") || url == "javascript:" || url == "javascript:;")
            {
                e.Cancel = true;
                return;
            }

            // Starts the login sequence tracked by count. While count is above 0, the script
            // addresses below are not intercepted.
            if (url.Contains("LoginBall.aspx"))
            {
                count = 1;
            }
            else if (count > 0)
            {
                count++;
            }
            else
            {
                if (url.Contains("javascript:f_com.bm('"))
                {
                    return;
                }

                // Other script addresses are cancelled, and their code, without the 'javascript:'
                // prefix, is run with eval in the current document; for example 'javascript:go(1)'
                // runs 'go(1)'.
                if (url.StartsWith("javascript:"))
                {
                    e.Cancel = true;
                    browser.Document.InvokeScript("eval", new object[] { url.Replace("javascript:", "") });
                    return;
                }
            }
            // Addresses ending in '.exe' are never loaded in the tab. http and https ones go to
            // Process.Start, which hands them to the system's default handler; all others are
            // dropped.
            if (url.Length>4 && url.Substring(url.Length - 4) == ".exe")
            {
                e.Cancel = true;
                if (e.Url != null && (e.Url.Scheme == Uri.UriSchemeHttp || e.Url.Scheme == Uri.UriSchemeHttps))
                {
                    System.Diagnostics.Process.Start(url);
                }
                return;
            }

            if (browser == null)
            {
                return;
            }
            var tabp = (TabPageEx)browser.Parent.Tag;

            // When a download path is set, a navigation to one of the three Add pages that differs
            // from the current document also sends the browser to DLUrl on the requested host.
            if (!String.IsNullOrEmpty(UrlInfo.DLUrl))
            {
                if (url.Contains("Add_CN.aspx") || url.Contains("Add_TW.aspx") || url.Contains("Add_YN.aspx"))
                {
                    if (e.Url != browser.Document.Url)
                    {
                        browser.Navigate("http://" + e.Url.Authority + UrlInfo.DLUrl);
                    }
                }
            }

            // Each navigation that gets this far clears the tooltips and shows the loading image
            // until a title or completion event replaces it.
            tabp.Head.Tip.SetToolTip(tabp.Head.Title, "");
            tabp.Head.Tip.SetToolTip(tabp.Head, "");
            tabp.Head.Title.Text = browser.DocumentTitle;
            tabp.Head.picImage.Image = Properties.Resources.loading;
        }

        /// <summary>
        /// 退出网页
        /// </summary>
        private void Web_Quit(object sender, EventArgs e)
        {
            tab.Remove(((WebBrowserEx)sender).Parent.Tag as TabPageEx);
        }

        private void Web_NavigateError(object sender, WebBrowserNavigateErrorEventArgs e)
        {
            if (e.StatusCode == 200 || e.StatusCode == 302)
            {
                //这里除了200，还有其它成功的状态码。
            }
            else
            {
                switch (e.StatusCode)
                {
                    case 404:
                        //页面未找到
                        break;
                    case 500:
                        //服务器内部错误
                        break;
                }
            }
        }

        /// <summary>
        /// X position of a left-button press on a tab head. On release it is compared with the new
        /// X to tell a drag from a click.
        /// </summary>
        int downX;
        // 窗口移动


        const int HTLEFT = 10;
        const int HTRIGHT = 11;
        const int HTTOP = 12;
        const int HTTOPLEFT = 13;
        const int HTTOPRIGHT = 14;
        const int HTBOTTOM = 15;
        const int HTBOTTOMLEFT = 16;
        const int HTBOTTOMRIGHT = 17;

        /// <summary>
        /// ReleaseCapture plus WM_NCLBUTTONDOWN (0xA1) with HTCAPTION (2) hands the mouse to the
        /// system's caption drag, which moves the borderless window.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();
        [DllImport("user32.dll")]
        public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);

        private void Head_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                downX = e.X;
            }
        }

        private void Head_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // A press and release at least 10 px apart counts as a drag: pressing at X 40 and
                // releasing at 55 (15 px) asks the tab control to move that head. Exceptions from
                // the reorder are swallowed.
                if (e.Button == MouseButtons.Left && Math.Abs(downX - e.X) >= 10)
                {
                    var head = sender as TabPageHead;
                    tab.ChangeIndex(head, downX, e.X);
                }
            }
            catch (Exception)
            {
            }
        }

        private void pnlTitle_MouseDown(object sender, MouseEventArgs e)
        {
            // Only a single left click drags, so a double click still reaches
            // pnlTitle_DoubleClick. The line popup is hidden first so it is not left behind.
            if (e.Clicks == 1 && e.Button == MouseButtons.Left && !isFull)
            {
                speedFrm.Hide();

                ReleaseCapture();
                SendMessage(Handle, 0xA1, 0x2, 0);
            }
        }

        protected override void WndProc(ref Message m)
        {
            // WM_HOTKEY (0x0312) with id 100, the hotkey that IxriTro_Activated registers, opens
            // the screenshot tool. Any other hotkey goes straight to the base handler.
            if (m.Msg == 0x0312)
            {
                if (m.WParam.ToInt32() == 100)
                {
                    picScreenshot_Click(null, null);
                }
                base.WndProc(ref m);
                return;
            }
            if (this.isFull)
            {
                base.WndProc(ref m);
            }
            else
            {
                switch (m.Msg)
                {
                    // WM_NCHITTEST: the default result is computed first. The screen point is then
                    // unpacked from LParam (low 16 bits X, high 16 bits Y, read as signed so
                    // negative monitor coordinates survive) and mapped to client space. Within 5
                    // px of an edge the result becomes the matching resize code, so client (3, 2)
                    // gives HTTOPLEFT, while the interior keeps the default result.
                    case 0x0084:
                        base.WndProc(ref m);
                        Point pp = new Point((short)((long)m.LParam & 0xFFFF), (short)((long)m.LParam >> 16 & 0xFFFF));
                        pp = this.PointToClient(pp);
                        if (pp.X <= 5)
                        {
                            if (pp.Y <= 5)
                                m.Result = (IntPtr)HTTOPLEFT;
                            else if (pp.Y >= ClientSize.Height - 5)
                                m.Result = (IntPtr)HTBOTTOMLEFT;
                            else m.Result = (IntPtr)HTLEFT;
                        }
                        else if (pp.X >= ClientSize.Width - 5)
                        {
                            if (pp.Y <= 5)
                                m.Result = (IntPtr)HTTOPRIGHT;
                            else if (pp.Y >= ClientSize.Height - 5)
                                m.Result = (IntPtr)HTBOTTOMRIGHT;
                            else m.Result = (IntPtr)HTRIGHT;
                        }
                        else
                        {
                            if (pp.Y <= 5) m.Result = (IntPtr)HTTOP;
                            else if (pp.Y >= ClientSize.Height - 5)
                                m.Result = (IntPtr)HTBOTTOM;
                        }
                        break;

                    case 0x0201: //鼠标左键按下的消息
                        m.Msg = 0x00A1; //更改消息为非客户区按下鼠标
                        m.LParam = IntPtr.Zero; //默认值
                        m.WParam = new IntPtr(2); //鼠标放在标题栏内
                        // The rewritten message makes a press on the form's own surface start a
                        // window drag, as a caption press would.
                        base.WndProc(ref m);
                        break;

                    default:
                        base.WndProc(ref m);
                        break;
                }
            }
        }

        private void picMin_Click(object sender, EventArgs e)
        {
            speedFrm.Hide();
            this.WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// Toggles between full size and a windowed size. The constructor calls this once while
        /// isFull is false, so the window starts at full size.
        /// </summary>
        private void picMax_Click(object sender, EventArgs e)
        {
            speedFrm.Hide();
            if (this.isFull)
            {
                this.isFull = false;
                this.toolTip1.SetToolTip(this.picMax, LanguagePack.TXT_FullScreen);

                // The windowed size steps down from the primary working area: 1366 by 728 with
                // zero offsets gives 1280 by 600 through GetWorkingAreaX and GetWorkingAreaY.
                int screenWidth = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width - System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.X;
                int screenHeight = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height - System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Y;

                this.Width = GetWorkingAreaX(screenWidth);
                this.Height = GetWorkingAreaY(screenHeight);
                Screen currentScreen = Screen.FromPoint(Cursor.Position);
                this.Location = new Point(currentScreen.Bounds.Left, currentScreen.Bounds.Top);

                // Centers the window in the working area of the screen under the cursor. For
                // example, a 1920-wide area and a 1280-wide window give Left 320; on a screen not
                // starting at X 0, the working area's offset is added.
                if (currentScreen.Bounds.X == 0)
                {
                    this.Left = (currentScreen.WorkingArea.Width - this.Width) / 2;
                    this.Top = (currentScreen.WorkingArea.Height - this.Height) / 2;
                }
                else
                {
                    this.Left = (currentScreen.WorkingArea.Width - this.Width) / 2 + currentScreen.WorkingArea.Left;
                    this.Top = (currentScreen.WorkingArea.Height - this.Height) / 2 + currentScreen.WorkingArea.Top;
                }
            }
            else
            {
                this.isFull = true;
                this.toolTip1.SetToolTip(this.picMax, LanguagePack.TXT_Window);
                // Full size takes the primary working area's size but sits at the top-left of the
                // screen under the cursor.
                this.Width = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width;
                this.Height = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height;

                Screen currentScreen = Screen.FromPoint(Cursor.Position);
                this.Location = new Point(currentScreen.Bounds.Left, currentScreen.Bounds.Top);
                this.Left = currentScreen.Bounds.Left;
                this.Top = currentScreen.Bounds.Top;
            }
        }

        /// <summary>
        /// 窗口（全屏）大小修正
        /// </summary>
        /// <param name="width"></param>
        /// <returns></returns>
        private int GetWorkingAreaX(int width)
        {
            int x = 0;
            if (width > 1280)
            {
                x = 1280;
            }
            else if (width > 1024)
            {
                x = 1024;
            }
            else if (width > 800)
            {
                x = 800;
            }
            else
            {
                x = 600;
            }
            return x;
        }

        private int GetWorkingAreaY(int height)
        {
            int y = 0;
            if (height > 1024)
            {
                y = 1024;
            }
            else if (height > 800)
            {
                y = 800;
            }
            else if (height > 768)
            {
                y = 768;
            }
            else if (height > 600)
            {
                y = 600;
            }
            else
            {
                y = 400;
            }
            return y;
        }

        private void pnlTitle_DoubleClick(object sender, EventArgs e)
        {
            this.picMax_Click(null, null);
        }

        private void picClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void IxriTro_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Kills the whole process as soon as closing starts, so no other window or thread
            // keeps it running.
            System.Diagnostics.Process.GetCurrentProcess().Kill();
        }

        // 运行速度
        private void picLine_Click(object sender, EventArgs e)
        {
            if (speedFrm.Visible)
            {
                speedFrm.Hide();
                return;
            }

            speedFrm.Left = this.PointToScreen(this.picLine.Location).X;
            speedFrm.Top = this.PointToScreen(this.picLine.Location).Y + this.picLine.Height + 1;
            speedFrm.Show();
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // Adds WS_MINIMIZEBOX (0x20000) to the borderless window, which lets its taskbar
                // button minimize and restore it.
                cp.Style |= 131072;
                return cp;
            }
        }

        // 改色盘
        private void picColor_Click(object sender, EventArgs e)
        {
            if (frmColor.Visible)
            {
                frmColor.Hide();
                return;
            }

            // Keeps the color popup from running off the right edge: a button at screen X 1800
            // with a 200 px popup on a 1920 px primary screen gives Left 1720. Other screens clamp
            // to their own right edge.
            Screen currentScreen = Screen.FromPoint(Cursor.Position);
            if (currentScreen.Bounds.X == 0)
            {
                frmColor.Left = this.PointToScreen(this.picColor.Location).X + frmColor.Width > System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width ?
                   System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width - frmColor.Width :
                   this.PointToScreen(this.picColor.Location).X;
            }
            else
            {
                frmColor.Left = this.PointToScreen(this.picColor.Location).X + frmColor.Width > currentScreen.Bounds.Right ?
                   currentScreen.Bounds.Right - frmColor.Width :
                   this.PointToScreen(this.picColor.Location).X;
            }

            frmColor.Top = this.PointToScreen(this.picColor.Location).Y + this.picColor.Height + 1;
            frmColor.Show();
        }

        // 截图
        private void picScreenshot_Click(object sender, EventArgs e)
        {
            try
            {
                // Capture runs modally, and any exception is shown in a message box, including
                // when the hotkey path in WndProc starts it.
                FrmCapture f = new FrmCapture();
                f.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message);
            }
        }

        // 热键
        private void IxriTro_Activated(object sender, EventArgs e)
        {
            // Registers hotkey id 100 each time the window is activated; WndProc matches that id.
            HotKey.RegisterHotKey(this.Handle, 100, HotKey.KeyModifiers.Alt_Ctrl, Keys.C);
        }

        private void IxriTro_Leave(object sender, EventArgs e)
        {
            HotKey.UnregisterHotKey(this.Handle, 100);
        }

        private void textBox1_KeyDown(object sender, KeyEventArgs e)
        {
        }
    }
}
