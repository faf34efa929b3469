/*
 * Tests the tabbed browser control: opening a page through the main window, selecting and
 * reordering pages by their heads, removing pages, and the toolbar's clear-cache button. Two tests
 * use the shared main window and one builds a bare control with three pages. All of them reach
 * private members through reflection.
 */
using System;
using System.Windows.Forms;
using ExControls;
using ExControls.ButtonEx;
using ExControls.TabControlEx;
using Xunit;

namespace BrowseUI.Tests
{
    public class TabTests
    {
        [Fact]
        public void NewTabItem_SelectsNewBrowserPage_AndPageClosingItselfRemovesIt()
        {
            IxriTro form = App.Form;
            TabControlEx tab = App.Get<TabControlEx>(form, "tab");
            TabPageEx first = tab.SelectedPage;

            // Opens about:blank in a new page, which becomes selected, and the main window becomes
            // its browser's scripting object.
            form.NewTabItem("about:blank", null, null);
            TabPageEx page = tab.SelectedPage;
            Assert.NotSame(first, page);
            WebBrowserEx browser = Assert.IsType<WebBrowserEx>(page.Content.Controls[0]);
            Assert.Same(form, browser.ObjectForScripting);

            // The browser sees its page close its window as WM_PARENTNOTIFY carrying WM_DESTROY.
            App.Call(browser, "WndProc", Message.Create(browser.Handle, 0x0210, (IntPtr)0x0002, IntPtr.Zero));
            Assert.Same(first, tab.SelectedPage);
        }

        [Fact]
        public void TabStrip_HeadPressSelects_DragMovesByHeadWidths_RemoveSelectsNeighbour()
        {
            TabControlEx tab = new TabControlEx();
            TabPageEx p1 = new TabPageEx(), p2 = new TabPageEx(), p3 = new TabPageEx();
            tab.Add(p1);
            tab.Add(p2);
            tab.Add(p3);
            // p3 is selected first, so the press on p1's head must change the selection.
            tab.SelectedPage = p3;

            App.Call(p1.Head.Title, "OnMouseDown", App.Left(5, 5));
            Assert.Same(p1, tab.SelectedPage);
            Assert.True(p1.Content.Visible && !p3.Content.Visible);

            // Dragging p1's head right by two head widths, from x 10 to 10 + 2w, passes p2 and p3,
            // giving the order p2, p3, p1.
            tab.ChangeIndex(p1.Head, 10, 10 + 2 * p1.Head.Width);
            Assert.True(p2.Head.Left < p3.Head.Left && p3.Head.Left < p1.Head.Left);

            // Removing the selected p1, now last, selects p3, its neighbour.
            tab.Remove(p1);
            Assert.Same(p3, tab.SelectedPage);
        }

        [Fact]
        public void Toolbar_ClearCache_EndsInClearCacheOK()
        {
            TabControlEx tab = App.Get<TabControlEx>(App.Form, "tab");
            ToolTip tip = App.Get<ToolTip>(tab, "tip");
            Control clear = null;
            // The clear-cache button is found by its tooltip text in the selected language.
            foreach (Control button in App.Get<Panel>(tab, "toolbar").Controls)
            {
                if (tip.GetToolTip(button) == LanguagePack.TXT_ClearCache)
                    clear = button;
            }

            // OnClick is invoked directly, and ShownMessage returns the text of the message box it
            // raises.
            string shown = App.ShownMessage(() => App.Call(clear, "OnClick", EventArgs.Empty));

            Assert.Equal(LanguagePack.TXT_ClearCacheOK, shown);
        }
    }
}
