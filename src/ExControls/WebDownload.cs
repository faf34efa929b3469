/*
 * A WebClient whose DownloadFileAsyncWithTimeout fetches a page as UTF-8 text on a pool thread and
 * waits at most Timeout seconds, returning an empty string when the wait runs out.
 */
using System;
using System.Net;
using System.Text;
using BrowseUI;

namespace ExControls
{
    /// <summary>
    /// 带超时的网页下载
    /// </summary>
    public class WebDownload : WebClient
    {
        /// <summary>
        /// 超时（秒）
        /// </summary>
        public int Timeout { get; set; }

        /// <summary>
        /// 下载网页文字，超过 Timeout 秒仍未完成时放弃并返回空字符串
        /// </summary>
        public string DownloadFileAsyncWithTimeout(string url)
        {
            string result = string.Empty;
            Encoding = Encoding.UTF8;
            TimeoutCaller caller = delegate (object userdata) { result = DownloadString((string)userdata); };
            IAsyncResult ar = caller.BeginInvoke(url, null, null);
            if (!ar.AsyncWaitHandle.WaitOne(Timeout * 1000))
            {
                CancelAsync();
                return string.Empty;
            }
            // EndInvoke rethrows any exception from DownloadString here, on the calling thread.
            caller.EndInvoke(ar);
            return result;
        }
    }
}
