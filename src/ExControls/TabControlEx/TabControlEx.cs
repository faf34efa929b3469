/*
 * A browser tab control built from panels. A strip docked at the top holds the tab heads and a
 * right-docked toolbar, and a body panel fills the rest with each page's content. The pages list
 * sets the head order and is what selection and layout go by; Add, Remove and ChangeIndex change
 * it and then call LayoutHeads. The toolbar buttons act on the WebBrowser inside the selected
 * page, and the last button empties the WinINet URL cache through P/Invoke.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using BrowseUI;
using BrowseUI.Properties;

namespace ExControls.TabControlEx
{
    /// <summary>
    /// 页表控件：上方为页表头与工具栏（后退、前进、刷新、主页、清理缓存），下方为选中页的内容
    /// </summary>
    public class TabControlEx : Panel
    {
        private readonly List<TabPageEx> pages = new List<TabPageEx>();
        private readonly Panel strip = new Panel();
        private readonly Panel toolbar = new Panel();
        private readonly Panel body = new Panel();
        private readonly ToolTip tip = new ToolTip();
        private TabPageEx selectedPage;

        /// <summary>
        /// 主页按钮打开的地址
        /// </summary>
        public string HomeUrl { get; set; }

        public TabControlEx()
        {
            strip.Dock = DockStyle.Top;
            strip.Height = 30;
            toolbar.Dock = DockStyle.Right;
            toolbar.BackgroundImage = Resources.tb;
            toolbar.BackgroundImageLayout = ImageLayout.Stretch;
            body.Dock = DockStyle.Fill;
            AddButton(Resources.l_zc, Resources.l_xf, LanguagePack.TXT_GoBack, delegate { SelectedBrowser?.GoBack(); });
            AddButton(Resources.r_zc, Resources.r_xf, LanguagePack.TXT_Forward, delegate { SelectedBrowser?.GoForward(); });
            AddButton(Resources.sx_zc, Resources.sx_xf, LanguagePack.TXT_Refresh, delegate { SelectedBrowser?.Refresh(); });
            // Navigates to whatever HomeUrl holds when clicked.
            AddButton(Resources.sy_zc, Resources.sy_xf, LanguagePack.TXT_Home, delegate { SelectedBrowser?.Navigate(HomeUrl); });
            AddButton(Resources.sc_zc, Resources.sc_xf, LanguagePack.TXT_ClearCache, delegate
            {
                ClearCache();
                MessageBox.Show(FindForm(), LanguagePack.TXT_ClearCacheOK);
            });
            // Body is added before strip, so it sits earlier in z-order. Docking is laid out in
            // reverse z-order, so strip takes the top 30 pixels first and body fills what remains.
            strip.Controls.Add(toolbar);
            Controls.Add(body);
            Controls.Add(strip);
        }

        /// <summary>
        /// Each button is placed 28 pixels after the previous one and the toolbar is widened to
        /// fit; with five buttons it is 5 × 28 + 8 = 148 pixels. The pressed image reuses the hover
        /// image.
        /// </summary>
        private void AddButton(Image normal, Image hover, string text, EventHandler click)
        {
            var button = new ButtonEx.ButtonEx
            {
                NormalImage = normal,
                HoverImage = hover,
                PressedImage = hover,
                BackgroundImage = normal,
                BackgroundImageLayout = ImageLayout.Zoom,
                Bounds = new Rectangle(toolbar.Controls.Count * 28 + 4, 3, 24, 24)
            };
            button.Click += click;
            tip.SetToolTip(button, text);
            toolbar.Controls.Add(button);
            toolbar.Width = toolbar.Controls.Count * 28 + 8;
        }

        private WebBrowser SelectedBrowser
        {
            // Only the first control of a page's content counts; if it is not a WebBrowser, or no
            // page is selected, the buttons do nothing.
            get { return selectedPage == null ? null : selectedPage.Content.Controls[0] as WebBrowser; }
        }

        /// <summary>
        /// 选中的页
        /// </summary>
        public TabPageEx SelectedPage
        {
            get { return selectedPage; }
            set
            {
                // Every page is updated, so at most one content is visible; a null value hides all
                // contents and unselects all heads.
                selectedPage = value;
                foreach (TabPageEx page in pages)
                {
                    page.Head.Selected = page == value;
                    page.Content.Visible = page == value;
                }
            }
        }

        /// <summary>
        /// 加入一页；按下其表头即选中该页
        /// </summary>
        public void Add(TabPageEx page)
        {
            pages.Add(page);
            page.Content.Visible = false;
            page.Head.MouseDown += delegate { SelectedPage = page; };
            strip.Controls.Add(page.Head);
            body.Controls.Add(page.Content);
            LayoutHeads();
        }

        /// <summary>
        /// 移除一页；移除的是选中页时选中其相邻页
        /// </summary>
        public void Remove(TabPageEx page)
        {
            int index = pages.IndexOf(page);
            if (index < 0)
                return;
            pages.RemoveAt(index);
            strip.Controls.Remove(page.Head);
            body.Controls.Remove(page.Content);
            // The page that slides into the removed index is selected, or the new last page if the
            // removed one was last: removing index 3 of four pages selects index 2. The removed
            // page's controls are detached but not disposed.
            if (page == selectedPage)
                SelectedPage = pages.Count == 0 ? null : pages[Math.Min(index, pages.Count - 1)];
            LayoutHeads();
        }

        /// <summary>
        /// 按拖动距离移动页表头：每一个表头宽度移一位
        /// </summary>
        public void ChangeIndex(TabPageHead head, int downX, int upX)
        {
            int index = pages.FindIndex(p => p.Head == head);
            if (index < 0)
                return;
            TabPageEx page = pages[index];
            // Drag distance is counted in head widths and rounded. With a 180-pixel head, a
            // 250-pixel drag to the right gives 1.39, so the page moves one place right; the
            // target is clamped to the list after the page is taken out.
            int to = index + (int)Math.Round((double)(upX - downX) / head.Width);
            pages.RemoveAt(index);
            pages.Insert(Math.Max(0, Math.Min(to, pages.Count)), page);
            LayoutHeads();
        }

        /// <summary>
        /// 排列页表头，左侧留出主窗体标志的位置
        /// </summary>
        private void LayoutHeads()
        {
            for (int i = 0; i < pages.Count; i++)
            {
                TabPageHead head = pages[i].Head;
                // Heads sit 2 pixels apart starting 60 pixels in, bottom-aligned in the strip. A
                // 28-pixel head in the 30-pixel strip gets y = 2, and the third head of width 180
                // gets x = 2 × 182 + 60 = 424.
                head.Location = new Point(i * (head.Width + 2) + 60, strip.Height - head.Height);
            }
        }

        #region 清理浏览器缓存
        [DllImport("wininet.dll", SetLastError = true)]
        private static extern IntPtr FindFirstUrlCacheEntry(string lpszUrlSearchPattern, IntPtr lpFirstCacheEntryInfo, ref int lpcbCacheEntryInfo);

        [DllImport("wininet.dll", SetLastError = true)]
        private static extern bool FindNextUrlCacheEntry(IntPtr hEnumHandle, IntPtr lpNextCacheEntryInfo, ref int lpcbCacheEntryInfo);

        [DllImport("wininet.dll", SetLastError = true)]
        private static extern bool DeleteUrlCacheEntry(IntPtr lpszUrlName);

        [DllImport("wininet.dll", SetLastError = true)]
        private static extern bool FindCloseUrlCache(IntPtr hEnumHandle);

        /// <summary>
        /// 逐项删除浏览器（WinINet）缓存中的条目，不碰缓存以外的文件
        /// </summary>
        private static void ClearCache()
        {
            const int ERROR_INSUFFICIENT_BUFFER = 122;
            int size = 4096;
            IntPtr entry = Marshal.AllocHGlobal(size);
            IntPtr handle = IntPtr.Zero;
            try
            {
                // One buffer is reused for every entry. The first pass calls
                // FindFirstUrlCacheEntry and keeps its handle, and later passes call
                // FindNextUrlCacheEntry. On ERROR_INSUFFICIENT_BUFFER the buffer grows to the size
                // the call reported and the same call is repeated, because handle is still zero if
                // FindFirst was the one that failed. Any other failure, including running out of
                // entries, ends the loop.
                while (true)
                {
                    int needed = size;
                    bool found = handle == IntPtr.Zero
                        ? (handle = FindFirstUrlCacheEntry(null, entry, ref needed)) != IntPtr.Zero
                        : FindNextUrlCacheEntry(handle, entry, ref needed);
                    if (!found)
                    {
                        if (Marshal.GetLastWin32Error() != ERROR_INSUFFICIENT_BUFFER)
                            break;
                        entry = Marshal.ReAllocHGlobal(entry, (IntPtr)needed);
                        size = needed;
                        continue;
                    }
                    // INTERNET_CACHE_ENTRY_INFO: lpszSourceUrlName follows dwStructSize at pointer alignment.
                    DeleteUrlCacheEntry(Marshal.ReadIntPtr(entry, IntPtr.Size));
                }
            }
            finally
            {
                // The enumeration handle is closed and the buffer freed even if a call throws.
                if (handle != IntPtr.Zero)
                    FindCloseUrlCache(handle);
                Marshal.FreeHGlobal(entry);
            }
        }
        #endregion
    }
}
