/*
 * Extends WebBrowser with three events. A WebBrowserExEvents sink is connected to the ActiveX
 * control's DWebBrowserEvents and DWebBrowserEvents2 connection points after the base creates its
 * sink, and disconnected before the base detaches it. The sink forwards NewWindow and
 * NavigateError to the owning control and passes the ref flags back. Quit comes from window
 * messages instead.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ExControls
{
    /// <summary>
    /// 浏览器的新窗口通知：Processed = true 时浏览器不再自行打开窗口
    /// </summary>
    public delegate void WebBrowserNewWindowEventHandler(string URL, int Flags, string TargetFrameName, ref object PostData, string Headers, ref bool Processed);

    /// <summary>
    /// 扩展的浏览器：新窗口、关闭窗口与导航错误事件
    /// </summary>
    public class WebBrowserEx : WebBrowser
    {
        private AxHost.ConnectionPointCookie cookie;
        private AxHost.ConnectionPointCookie cookie2;
        private WebBrowserExEvents events;

        /// <summary>
        /// 网页要求打开新窗口
        /// </summary>
        public new event WebBrowserNewWindowEventHandler NewWindow;

        /// <summary>
        /// 网页关闭了自己的窗口
        /// </summary>
        public event EventHandler Quit;

        /// <summary>
        /// 导航出错
        /// </summary>
        public event EventHandler<WebBrowserNavigateErrorEventArgs> NavigateError;

        protected override void CreateSink()
        {
            base.CreateSink();
            events = new WebBrowserExEvents(this);
            // Both cookies connect the same sink object; each interface declares only the event
            // this class handles.
            cookie = new AxHost.ConnectionPointCookie(ActiveXInstance, events, typeof(DWebBrowserEvents));
            cookie2 = new AxHost.ConnectionPointCookie(ActiveXInstance, events, typeof(DWebBrowserEvents2));
        }

        protected override void DetachSink()
        {
            // The null checks skip a cookie that was never made or was already disconnected, so
            // DetachSink can run again.
            if (cookie != null)
            {
                cookie.Disconnect();
                cookie = null;
            }
            if (cookie2 != null)
            {
                cookie2.Disconnect();
                cookie2 = null;
            }
            base.DetachSink();
        }

        protected override void WndProc(ref Message m)
        {
            // WM_PARENTNOTIFY carries the child's notification in the low 16 bits of WParam;
            // WM_DESTROY there means a child window of the control is being destroyed, which
            // raises Quit. The message still goes on to the base.
            if (m.Msg == (int)WindowsMessages.WM_PARENTNOTIFY && (m.WParam.ToInt32() & 0xFFFF) == (int)WindowsMessages.WM_DESTROY)
            {
                Quit?.Invoke(this, EventArgs.Empty);
            }
            base.WndProc(ref m);
        }

        [ClassInterface(ClassInterfaceType.None)]
        public class WebBrowserExEvents : StandardOleMarshalObject, DWebBrowserEvents, DWebBrowserEvents2
        {
            private readonly WebBrowserEx browser;

            public WebBrowserExEvents(WebBrowserEx browser)
            {
                this.browser = browser;
            }

            public void NewWindow(string URL, int Flags, string TargetFrameName, ref object PostData, string Headers, ref bool Processed)
            {
                // The ref arguments pass straight through, so values a handler writes reach the
                // control without copying back.
                browser.NewWindow?.Invoke(URL, Flags, TargetFrameName, ref PostData, Headers, ref Processed);
            }

            public void NavigateError(object pDisp, ref object URL, ref object Frame, ref object StatusCode, ref bool Cancel)
            {
                // The COM arguments arrive as objects and are cast to string and int; Cancel is
                // copied back after the handlers run, so their choice reaches the control.
                var e = new WebBrowserNavigateErrorEventArgs((string)URL, (string)Frame, (int)StatusCode, Cancel);
                browser.NavigateError?.Invoke(browser, e);
                Cancel = e.Cancel;
            }
        }
    }

    /// <summary>
    /// 浏览器控件的旧版事件接口（NewWindow）
    /// </summary>
    [ComImport, Guid("EAB22AC2-30C1-11CF-A7EB-0000C05BAE0B"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface DWebBrowserEvents
    {
        /// <summary>
        /// The dispatch id is how the control's event call is matched to this method; events with
        /// no matching method here are not handled by the sink.
        /// </summary>
        [DispId(107)]
        void NewWindow([In, MarshalAs(UnmanagedType.BStr)] string URL, [In] int Flags, [In, MarshalAs(UnmanagedType.BStr)] string TargetFrameName,
            [In, MarshalAs(UnmanagedType.Struct)] ref object PostData, [In, MarshalAs(UnmanagedType.BStr)] string Headers, [In, Out] ref bool Processed);
    }

    /// <summary>
    /// 浏览器控件的事件接口（NavigateError）
    /// </summary>
    [ComImport, Guid("34A715A0-6587-11D0-924A-0020AFC7AC0D"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface DWebBrowserEvents2
    {
        [DispId(271)]
        void NavigateError([In, MarshalAs(UnmanagedType.IDispatch)] object pDisp, [In] ref object URL, [In] ref object Frame,
            [In] ref object StatusCode, [In, Out] ref bool Cancel);
    }
}
