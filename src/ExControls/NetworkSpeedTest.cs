/*
 * Probes a set of server addresses in parallel on the thread pool, in three separate runs that are
 * exposed as static methods, each building a fresh instance. Each run queues one work item per
 * address, then blocks on its own ManualResetEvent with a timeout. Workers report through instance
 * fields guarded by ListAddLock or Interlocked, and in counted runs the last worker sets the event
 * early. TestSpeed returns the first address whose "Browser/B.aspx" reply contains "B.aspx".
 * TestUrlState narrows UrlInfo.UrlList to addresses returning HTTP 200, and TestUrlSpeed maps each
 * address to a download time in milliseconds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Net;
using BrowseUI;
using System.Threading;
using System.Diagnostics;

namespace ExControls
{
    public class NetworkSpeedTest
    {
        private List<string> StateOkUrl = new List<string>();
        /// <summary>
        /// Keyed by address with spaces and slashes trimmed from both ends; values are milliseconds
        /// written by UrlTestSpeed.
        /// </summary>
        private Dictionary<string, decimal> TestUrlSpeedDic = new Dictionary<string, decimal>();
        private object ListAddLock = new object();

        /// <summary>
        /// Holds the address that wins TestSpeedThread; only UrlTest assigns it, once, from null.
        /// </summary>
        private string url;
        private ManualResetEvent eventTestSpeed = new ManualResetEvent(false);
        private ManualResetEvent eventTestUrlState = new ManualResetEvent(false);
        private ManualResetEvent eventTestUrlSpeed = new ManualResetEvent(false);

        /// <summary>
        /// Counts queued workers that have not finished; each one decrements it with Interlocked.
        /// </summary>
        private int threadTestUrlState = 0;
        private int threadTestUrlSpeed = 0;

        /// <summary>
        /// There is no counter here: only the first success sets the event, so if none succeed the
        /// wait runs the full 6000 ms and null is returned.
        /// </summary>
        private string TestSpeedThread(List<string> urlList)
        {
            try
            {
                url = null;
                ThreadPool.SetMaxThreads(512,512);
                foreach (string urlItem in urlList)
                {
                    ThreadPool.QueueUserWorkItem(new WaitCallback(UrlTest), urlItem);
                }
                eventTestSpeed.WaitOne(6000, true);
                eventTestSpeed.Reset();
                return url;
            }
            catch (Exception){
                return url;
            }
        }
        private void TestUrlStateThread()
        {
            try
            {
                ThreadPool.SetMaxThreads(512, 512);
                // The counter holds every probe before the first is queued, so the worker that
                // brings it back to zero marks the last finished probe.
                threadTestUrlState = UrlInfo.UrlList.Count;
                foreach (string urlItem in UrlInfo.UrlList)
                {
                    ThreadPool.QueueUserWorkItem(new WaitCallback(UrlFastTest), urlItem);
                }
                eventTestUrlState.WaitOne(3000, true);
                eventTestUrlState.Reset();
                // Replaces the shared list with a copy, so an empty list results if no address
                // answered in time, and probes answering later do not change it.
                lock (ListAddLock)
                {
                    UrlInfo.UrlList = new List<string>(StateOkUrl);
                }
            }
            catch (Exception){
            }
        }
        private void TestUrlSpeedThread()
        {
            try
            {
                ThreadPool.SetMaxThreads(512, 512);
                foreach (string urlItem in UrlInfo.UrlList)
                {
                    string key = urlItem.Trim(new char[] { ' ', '/' });
                    if (!TestUrlSpeedDic.ContainsKey(key))
                    {
                        TestUrlSpeedDic.Add(key, 0);
                    }
                }
                // Set before queuing, so a fast worker cannot bring it to zero while others are
                // still being queued.
                threadTestUrlSpeed = UrlInfo.UrlList.Count;
                foreach (string urlItem in UrlInfo.UrlList)
                {
                    ThreadPool.QueueUserWorkItem(new WaitCallback(UrlTestSpeed), urlItem);
                }
                eventTestUrlSpeed.WaitOne(5500, true);
                eventTestUrlSpeed.Reset();
            }
            catch (Exception) { }
        }
        private void UrlTest(object obj)
        {
            string url1 = obj.ToString();
            if (url1.Substring(url1.Length - 1, 1) != "/")
            {
                url1 = url1 + "/";
            }
            try
            {
                if (new WebDownload { Timeout = 5 }.DownloadFileAsyncWithTimeout(url1 + "Browser/B.aspx").Contains("B.aspx"))
                {
                    // Only the first successful worker swaps url from null and sets the event;
                    // later successes leave url unchanged.
                    if (Interlocked.CompareExchange(ref url, url1, null) == null)
                    {
                        eventTestSpeed.Set();
                    }
                }
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Synchronous single-address form of UrlTest; because the slash check is inside the try,
        /// an empty address returns false.
        /// </summary>
        public static bool UrlTestB(string obj)
        {
            try
            {
                string url1 = obj;
                if (url1.Substring(url1.Length - 1, 1) != "/")
                {
                    url1 = url1 + "/";
                }
                if (new WebDownload { Timeout = 5 }.DownloadFileAsyncWithTimeout(url1 + "Browser/B.aspx").Contains("B.aspx"))
                    return true;
            }
            catch (Exception) { }
            return false;
        }
        private void UrlFastTest(object obj)
        {
            HttpItem httpItem = new HttpItem();

            httpItem.URL = obj.ToString();
            httpItem.Allowautoredirect = true;
            httpItem.KeepAlive = false;

            HttpHelper httpHelper = new HttpHelper();

            if (httpHelper.FastRequest(httpItem).StatusCode == HttpStatusCode.OK)
            {
                lock (ListAddLock)
                {
                    StateOkUrl.Add(obj.ToString());
                }
            }
            // The worker that brings the counter to zero sets the event, so the waiting thread
            // stops before its 3000 ms timeout.
            if (Interlocked.Decrement(ref threadTestUrlState) == 0)
                eventTestUrlState.Set();
        }
        private void UrlTestSpeed(object obj)
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();
            string url1 = obj.ToString().Trim(new char[] { ' ', '/' })+'/';
            bool isget = false;
            try
            {
                if (new WebDownload { Timeout = 5 }.DownloadFileAsyncWithTimeout(url1 + "Browser/B.aspx").Contains("B.aspx"))
                {
                    // The timing is kept only while url is null, which holds in instances built by
                    // TestUrlSpeed because only UrlTest assigns url.
                    if (url == null)
                    {
                        sw.Stop();
                        isget = true;
                    }
                    else
                        isget = false;
                }
                else
                {
                    isget = false;
                }
            }
            catch (Exception) {
                isget = false;
            }
            lock (ListAddLock)
            {
                if (!TestUrlSpeedDic.ContainsKey(url1)&&!TestUrlSpeedDic.ContainsKey(url1.Trim(new char[] { ' ', '/' })))
                    TestUrlSpeedDic.Add(url1, isget?sw.ElapsedMilliseconds:5000);
                else
                    TestUrlSpeedDic[url1.Remove(url1.Length-1)] = isget ? sw.ElapsedMilliseconds : 5000;//ms
            }
            if (Interlocked.Decrement(ref threadTestUrlSpeed) == 0)
                eventTestUrlSpeed.Set();
        }
        public static string TestSpeed()
        {
            NetworkSpeedTest test = new NetworkSpeedTest();
            test.TestSpeedThread(UrlInfo.UrlList);
            return test.url;
        }
        public static void TestUrlState()
        {
            NetworkSpeedTest test = new NetworkSpeedTest();
            test.TestUrlStateThread();
        }

        /// <summary>
        /// Returns a copy taken under the lock, because workers still running after the 5500 ms
        /// wait may keep writing to the instance's dictionary.
        /// </summary>
        public static Dictionary<string, decimal> TestUrlSpeed()
        {
            NetworkSpeedTest test = new NetworkSpeedTest();
            test.TestUrlSpeedThread();
            lock (test.ListAddLock)
            {
                return new Dictionary<string, decimal>(test.TestUrlSpeedDic);
            }
        }
    }
}
