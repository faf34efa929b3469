/*
 * Holds URL settings and a cookie import shared across the program through static fields. HomeUrl
 * stays null unless Program.SetHomeUrl assigns it.
 */
using System.Collections.Generic;

namespace BrowseUI
{
    public static class UrlInfo
    {
        /// <summary>
        /// 首页连接
        /// </summary>
        public static string HomeUrl = null;

        /// <summary>
        /// 电竞连接
        /// </summary>
        public static string DLUrl = string.Empty;

        /// <summary>
        /// 链接地址清单
        /// </summary>
        public static List<string> UrlList = new List<string>();

        /// <summary>
        /// 电竞代码
        /// </summary>
        public static string DLCode = string.Empty;

        /// <summary>
        /// Imports the WinINet function that stores a cookie for a URL; it returns false on
        /// failure, and SetLastError allows the error code to be read afterwards.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("wininet.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        public static extern bool InternetSetCookie(string lpszUrlName, string lpszCookieName, string lpszCookieData);
    }
}
