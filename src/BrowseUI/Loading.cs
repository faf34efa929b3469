/*
 * A splash screen that stores its argument addresses in UrlInfo.UrlList and picks a background
 * image by the program's file version, with a default for other versions. Once shown, it runs the
 * line tests on a pool thread and handles the result on the UI thread: a found address becomes
 * UrlInfo.HomeUrl, a null one brings up an error message, and the splash closes in both cases.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using BrowseUI.Properties;
using ExControls;

namespace BrowseUI
{
    /// <summary>
    /// 启动画面：测试各线路，最先回应的线路设为主页
    /// </summary>
    public class Loading : Form
    {
        /// <param name="args">线路地址</param>
        public Loading(string[] args)
        {
            // This is the same static list that LineForm later lists.
            UrlInfo.UrlList = new List<string>(args);
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            ClientSize = new Size(420, 260);
            BackgroundImageLayout = ImageLayout.Stretch;
            switch (Program.versionResource.FileVersion)
            {
                case "6.0.2.6": BackgroundImage = Resources.BET9瀏覽器LOADING; break;
                case "6.0.3.5": BackgroundImage = Resources.BET8瀏覽器LOADING; break;
                case "6.0.2.1": BackgroundImage = Resources.LEO瀏覽器LOADING; break;
                case "6.0.0.5":
                case "6.0.0.2": BackgroundImage = Resources.THA瀏覽器LOADING; break;
                case "6.0.1.6": BackgroundImage = Resources.TW_LOADING; break;
                case "6.0.1.7": BackgroundImage = Resources.CQ_LOADING; break;
                default: BackgroundImage = Resources.九卅瀏覽器LOADING_20170719; break;
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Started from OnShown so the splash is on screen first; TestUrlState runs before
            // TestSpeed, and BeginInvoke hands the address back to the UI thread.
            ThreadPool.QueueUserWorkItem(delegate
            {
                NetworkSpeedTest.TestUrlState();
                string url = NetworkSpeedTest.TestSpeed();
                BeginInvoke(new Action(() => Done(url)));
            });
        }

        private void Done(string url)
        {
            if (url != null)
            {
                UrlInfo.HomeUrl = url;
            }
            else
            {
                // TopMost is dropped before the message box so the box is not kept under the
                // splash.
                TopMost = false;
                Program.ShowMessageBox(LanguagePack.TXT_Error);
            }
            Close();
        }
    }
}
