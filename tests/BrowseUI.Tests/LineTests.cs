/*
 * Tests how the program picks a network line against a loopback HttpListener that answers every
 * path at once, except paths starting with /slow, which wait two seconds; dead points to a second
 * port with no listener. The tests drive NetworkSpeedTest, the Loading dialog and LineForm with
 * these URLs. They check which line becomes UrlInfo.HomeUrl and which stay in UrlInfo.UrlList.
 * They write static state in UrlInfo and Program, so they rely on the assembly-wide setting that
 * turns off parallel test runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using ExControls;
using Xunit;

namespace BrowseUI.Tests
{
    public class LineTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets its own listener, started
        /// in the constructor and closed in Dispose.
        /// </summary>
        private readonly HttpListener server = new HttpListener();
        private readonly string live;
        private readonly string slow;
        private readonly string dead;

        /// <summary>
        /// A line server on loopback: every page answers at once but /slow/, which answers after two seconds;
        /// Browser/B.aspx answers with text holding "B.aspx". dead is a port where nothing listens.
        /// </summary>
        public LineTests()
        {
            // Two probed ports keep live/slow and dead apart; slow + "1" still starts with /slow,
            // so numbered slow lines are delayed too.
            string root = "http://127.0.0.1:" + FreePort() + "/";
            live = root + "live";
            slow = root + "slow";
            dead = "http://127.0.0.1:" + FreePort() + "/";
            // HttpListener prefixes must end in "/", and the root prefix covers every path below
            // it.
            server.Prefixes.Add(root);
            server.Start();
            // GetContext blocks until a request arrives and throws once Dispose closes the
            // listener, which ends the loop; as a background thread it does not keep the test
            // process alive.
            new Thread(() =>
            {
                while (server.IsListening)
                {
                    HttpListenerContext context;
                    try { context = server.GetContext(); }
                    catch (Exception) { return; }
                    // Each request is answered on the thread pool, so a /slow request's two-second
                    // sleep does not hold up a live request.
                    ThreadPool.QueueUserWorkItem(delegate
                    {
                        if (context.Request.Url.AbsolutePath.StartsWith("/slow"))
                            Thread.Sleep(2000);
                        byte[] body = Encoding.UTF8.GetBytes("page " + context.Request.Url.AbsolutePath);
                        // The write fails if the client has already given up; the error is
                        // swallowed so the worker thread never throws.
                        try { context.Response.OutputStream.Write(body, 0, body.Length); context.Response.Close(); }
                        catch (Exception) { }
                    });
                }
            }) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            server.Close();
        }

        /// <summary>
        /// Port 0 makes the system pick a free port, which is read and released at once so the
        /// listener can bind it.
        /// </summary>
        private static int FreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        [Fact]
        public void TestSpeed_ReturnsFirstLineToAnswer_NotFirstListed()
        {
            // The slow line is listed first, so its two-second delay lets the later-listed live
            // line answer first.
            UrlInfo.UrlList = new List<string> { slow, live };

            Assert.Equal(live + "/", NetworkSpeedTest.TestSpeed());
        }

        [Fact]
        public void Loading_KeepsAnsweringLines_AndFirstToAnswerBecomesHome()
        {
            // Program.form points to the shared main window before the dialog runs.
            Program.form = App.Form;
            // Cleared so the assertion sees only what Loading writes, not a value left by an
            // earlier test.
            UrlInfo.HomeUrl = null;

            new Loading(new[] { dead, live }).ShowDialog();

            Assert.Equal(new[] { live }, UrlInfo.UrlList);
            Assert.Equal(live + "/", UrlInfo.HomeUrl);
        }

        [Fact]
        public void TestUrlState_LineAnsweringAfterTheWait_LeavesTheKeptListAlone()
        {
            // The pool is busy for 1.5 s, so the probes start late and the slow lines answer after the
            // three-second wait, within their own request timeout.
            ManualResetEvent busy = new ManualResetEvent(false);
            for (int i = 0; i < 64; i++)
                ThreadPool.QueueUserWorkItem(delegate { busy.WaitOne(); });
            // Probes start about 1.5 s late, and the slow lines need 2 s more, so they answer at
            // about 3.5 s.
            new Thread(() => { Thread.Sleep(1500); busy.Set(); }).Start();
            UrlInfo.UrlList = new List<string> { slow + "1", slow + "2" };

            NetworkSpeedTest.TestUrlState();
            // This keeps the list object that was current when TestUrlState returned, so a late
            // answer that changed that same object would change its count.
            List<string> kept = UrlInfo.UrlList;
            int count = kept.Count;
            // Gives the late answers time to arrive before the count is compared.
            Thread.Sleep(2500);

            Assert.Equal(count, kept.Count);
        }

        [Fact]
        public void Loading_WhenNoLineAnswers_ShowsErrorAndLeavesHomeUrl()
        {
            Program.form = App.Form;
            UrlInfo.HomeUrl = null;

            // ShownMessage closes the first message box and returns its text. With only dead
            // listed, that text must be the error string.
            string shown = App.ShownMessage(() => new Loading(new[] { dead }).ShowDialog());

            Assert.Equal(LanguagePack.TXT_Error, shown);
            Assert.Null(UrlInfo.HomeUrl);
        }

        [Fact]
        public void LineForm_ListsLinesWithTimes_ChoosingOneMakesItHome()
        {
            IxriTro form = App.Form;
            // live is listed first and dead second, so row 0 and row 1 of the form's controls
            // belong to these lines.
            UrlInfo.UrlList = new List<string> { live, dead };
            LineForm lines = new LineForm { Tag = form };
            lines.Show();
            // Pumps messages for up to ten seconds, until the second row's text ends in ms,
            // meaning its timing result is shown.
            DateTime until = DateTime.Now.AddSeconds(10);
            while (!lines.Controls[1].Text.EndsWith("ms") && DateTime.Now < until)
                Application.DoEvents();

            // The dead line shows a fixed 5000ms after two spaces, and the live line must show a
            // measured time below that.
            Assert.Equal(LanguagePack.TXT_Line + "2  5000ms", lines.Controls[1].Text);
            Match first = Regex.Match(lines.Controls[0].Text, "^" + LanguagePack.TXT_Line + "1  ([0-9]+)ms$");
            Assert.True(first.Success && int.Parse(first.Groups[1].Value) < 5000, lines.Controls[0].Text);

            // The private click handler is invoked by reflection, with the first row as sender.
            App.Call(lines, "Line_Click", lines.Controls[0], EventArgs.Empty);
            Assert.Equal(live, UrlInfo.HomeUrl);
            Assert.False(lines.Visible);
        }
    }
}
