/*
 * Tests start-up and helpers on Program: the version read from the built file, the default
 * language, the home line and first tab, resource lookup under a Chinese UI culture, the maximise
 * toggle and cookie parsing. The start-up test reruns UrlInfo's static constructor and builds its
 * own window, so it sees the state the program starts with.
 */
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ExControls;
using ExControls.TabControlEx;
using Xunit;

namespace BrowseUI.Tests
{
    public class StartTests
    {
        [Fact]
        public void Start_TakesBuildFromFileVersion_AndOpensFirstTabOnSitePortal()
        {
            App.LoadVersion();
            typeof(UrlInfo).TypeInitializer.Invoke(null, null); // UrlInfo as the program starts, no line given
            IxriTro form = new IxriTro();
            form.Show();
            Application.DoEvents();

            Assert.Equal("6.0.2.6", Program.versionResource.FileVersion);
            Assert.Equal(LanguageType.Simplified_Chinese, LanguagePack.Language);
            Assert.StartsWith("VELDEREN [1.0.0.0] --", form.Text);
            Assert.Equal("https://portal-a.example", UrlInfo.HomeUrl);
            TabControlEx tab = App.Get<TabControlEx>(form, "tab");
            Assert.IsType<WebBrowserEx>(tab.SelectedPage.Content.Controls[0]);
            Assert.Equal("http://portal111.example", tab.HomeUrl);
            form.Hide();
        }

        [Fact]
        public void ResourceLookup_UnderChineseUICulture_FallsBackToNeutralResources()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Program).TypeHandle);

            // GetObject under zh-CN must still find tb, from the neutral resources if no zh-CN set
            // holds it.
            Assert.NotNull(Properties.Resources.ResourceManager.GetObject("tb", new CultureInfo("zh-CN")));
        }

        [Fact]
        public void Window_MaximiseButton_TogglesBetweenWorkingAreaAndRestoredSize()
        {
            IxriTro form = App.Form;
            // The window starts at the full working-area width of the primary screen. The first
            // click restores a smaller size, and the second fills the width again.
            int full = Screen.PrimaryScreen.WorkingArea.Width;
            Assert.Equal(full, form.Width);

            App.Call(form, "picMax_Click", null, null);
            Assert.True(form.Width < full);

            App.Call(form, "picMax_Click", null, null);
            Assert.Equal(full, form.Width);
        }

        [Fact]
        public void Cookies_SplitOnSemicolonAndComma_KeyEndsAtFirstEquals()
        {
            // The parts are "a=1", " t=x=y" and "flag"; two pairs come back, the key keeps its
            // leading space, and the value keeps the later "=".
            var list = Program.GetCookieList("a=1; t=x=y,flag");

            Assert.Equal(2, list.Count);
            Assert.Equal(" t", list[1].Key);
            Assert.Equal("x=y", list[1].Value);
            // The trailing space in the input is gone from the result, and the key match is
            // case-sensitive, so "T" yields "".
            Assert.Equal("x=y", Program.GetCookieValue("t", "a=1; t=x=y "));
            Assert.Equal("", Program.GetCookieValue("T", "a=1; t=x=y"));
        }
    }
}
