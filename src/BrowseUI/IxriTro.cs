/*
 * Builds the main borderless window that hosts the browser tabs and sets up its look, title and
 * first page. The constructor lays out the controls and copies the title-bar color to the other
 * panels. It then switches the window to full size, sets the tooltips, and picks the logo, window
 * icon and tab icon by file version. Load builds the window title from the language pack, the
 * assembly version and a site-specific name, and hands the form to both popups. Shown settles the
 * home address and opens it as the first tab.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using BrowseUI.Screens;
using Newtonsoft.Json;

namespace BrowseUI
{
    [ComVisible(true)]
    public partial class IxriTro : Form
    {
        /// <summary>
        /// Popup for the line button. It is created once with the form and afterwards only shown
        /// and hidden, so the form can hide it before it moves or resizes.
        /// </summary>
        LineForm speedFrm = new LineForm();
        /// <summary>
        /// Color popup for the color button, created once and toggled the same way as the line
        /// popup.
        /// </summary>
        FrmColor frmColor = new FrmColor();

        /// <summary>
        /// 初始化
        /// </summary>
        public IxriTro()
        {
            // This call must come first, because SetColor, the tooltips and the logo switch below
            // all touch controls that exist only after it runs.
            InitializeComponent();
            // Spreads the designer's title-bar color to the logo, the main panel and the tab
            // control so they match from the start.
            SetColor(pnlTitle.BackColor);

            //默认最大化
            picMax_Click(null, null);

            //开启双缓冲
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.UserPaint, true);

            //ToolTip
            toolTip1.SetToolTip(picMin, LanguagePack.TXT_Minimization);
            toolTip1.SetToolTip(picMax, LanguagePack.TXT_Window);
            toolTip1.SetToolTip(picClose, LanguagePack.TXT_Close);
            toolTip1.SetToolTip(picLine, LanguagePack.TXT_SwitchLine);
            toolTip1.SetToolTip(picScreenshot, LanguagePack.TXT_Screen);
            toolTip1.SetToolTip(picColor, LanguagePack.TXT_Color);

            //图标
            tbImage = Properties.Resources.favicon_20170719.ToBitmap();
            Icon = Icon.FromHandle(Properties.Resources.logo_20170719_l.GetHicon());

            // Matches the exact FileVersion string. Some versions get their own logo, icon and tab
            // image, two versions share one set, and any other version keeps the defaults set just
            // above.
            switch (Program.versionResource.FileVersion)
            {
                case "6.0.2.6":
                    picLogo.BackgroundImage = Properties.Resources.VELDEREN_logo;
                    Icon = Icon.FromHandle(Properties.Resources.VELDEREN_logo.GetHicon());
                    tbImage = Properties.Resources.VELDEREN_HEADER;
                    break;
                case "6.0.3.5":
                    picLogo.BackgroundImage = Properties.Resources.RENVAREL_logo;
                    Icon = Icon.FromHandle(Properties.Resources.RENVAREL_logo.GetHicon());
                    tbImage = Properties.Resources.RENVAREL_HEADER;
                    break;
                case "6.0.2.1":
                    picLogo.BackgroundImage = Properties.Resources.BRAREVEL_LOGO;
                    Icon = Icon.FromHandle(Properties.Resources.BRAREVEL_LOGO.GetHicon());
                    tbImage = Properties.Resources.BRAREVEL_HEADER;
                    break;
                case "6.0.0.5":
                case "6.0.0.2":
                    picLogo.BackgroundImage = Properties.Resources.ZALVOVIK_LOGO;
                    Icon = Icon.FromHandle(Properties.Resources.ZALVOVIK_LOGO.GetHicon());
                    tbImage = Properties.Resources.ZALVOVIK_HEADER;
                    break;
                case "6.0.1.6":
                    picLogo.BackgroundImage = Properties.Resources.TW_logo;
                    Icon = Icon.FromHandle(Properties.Resources.TW_logo.GetHicon());
                    tbImage = Properties.Resources.TW_HEADER;
                    break;
                case "6.0.1.7":
                    picLogo.BackgroundImage = Properties.Resources.CQ_logo;
                    Icon = Icon.FromHandle(Properties.Resources.CQ_logo.GetHicon());
                    tbImage = Properties.Resources.CQ_HEADER;
                    break;
            }
        }

        private void IxriTro_Load(object sender, EventArgs e)
        {
            #region 标题
            string version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            string title = LanguagePack.TXT_FormTitle.Replace("*", "["+version+"] ");
            title = GetTitle(title);

            // The form caption and the custom title label get the same text, because the window
            // has no native title bar.
            this.Text = lblTitle.Text = title;

            if (LanguagePack.Language == LanguageType.Vietnamese)
            {
                lblTitle.Font = new Font("Arial", 9, FontStyle.Bold);
            }
            #endregion

            #region 自动生成模式
            speedFrm.Tag = this;
            frmColor.Tag = this;
            #endregion
        }

        /// <summary>
        /// 标题修改
        /// </summary>
        /// <param name="title">标题</param>
        private string GetTitle(string title)
        {
            // Maps the site code from Program.GetSite to a name that replaces each '#' in the
            // title. Two codes map to the same name, and any unlisted code leaves '#' in place.
            string site = Program.GetSite();
            switch (site)
            {
                case "16":
                    title = title.Replace("#","北斗");
                    break;
                case "17":
                    title = title.Replace("#","风云");
                    break;
                case "111":
                    title = title.Replace("#", "VELDEREN");
                    break;
                case "666":
                    title = title.Replace("#", "RENVAREL");
                    break;
                case "777":
                    title = title.Replace("#", "BRAREVEL");
                    break;
                case "5588":
                    title = title.Replace("#", "ZALVOVIK");
                    break;
                case "77":
                    title = title.Replace("#", "ZALVOVIK");
                    break;
            }

            return title;
        }

        /// <summary>
        /// 按钮文字修正
        /// </summary>
        public void SetText()
        {
        }

        /// <summary>
        /// 激活TAB首页
        /// </summary>
        public void SetSelectPageUrl()
        {
            ((WebBrowser)tab.SelectedPage.Content.Controls[0]).Navigate(UrlInfo.HomeUrl);
        }

        /// <summary>
        /// 打开软件
        /// </summary>
        private void IxriTro_Shown(object sender, EventArgs e)
        {
            // The tab control's home address is always built from the site code. UrlInfo.HomeUrl
            // is set below only when it is still null, so a value set earlier wins for the first
            // tab.
            string site = Program.GetSite();
            tab.HomeUrl = "http://portal" + site + ".example";

            if (UrlInfo.HomeUrl == null)
            {
                string url = "";
                // Listed site codes get a fixed address. Any other code builds its address from
                // the site code, the same way as the tab's home address.
                switch (site)
                {
                    case "111":
                        url = "https://portal-a.example";
                        break;
                    case "666":
                        url = "https://portal-b.example";
                        break;
                    case "777":
                        url = "https://portal-c.example";
                        break;
                    case "5588":
                        url = "https://portal-d.example";
                        break;
                    case "77":
                        url = "https://portal-e.example";
                        break;
                    case "16":
                        url = "https://portal-f.example";
                        break;
                    case "17":
                        url = "https://portal-g.example";
                        break;
                    default:
                        url = "http://portal" + site + ".example";
                        break;
                }
                UrlInfo.HomeUrl = url;
            }

            NewTabItem(UrlInfo.HomeUrl, null, null);
        }

        /// <summary>
        /// Recolors the four surfaces of the window frame. The form's own back color and the white
        /// content panel stay as the designer set them.
        /// </summary>
        public void SetColor(Color c)
        {
            picLogo.BackColor = c;
            pnlTitle.BackColor = c;
            pnlMain.BackColor = c;
            tab.BackColor = c;
        }
    }
}
