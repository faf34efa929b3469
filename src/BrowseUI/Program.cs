/*
 * Starts the Windows Forms browser shell and supplies helpers the rest of the program calls. The
 * static constructor hooks assembly resolution so four libraries can be loaded from embedded
 * resources. Main writes the browser-emulation registry value, handles a second instance, and
 * reads the executable's file version. That version then picks the language, the home page and the
 * site code. Main then shows the modal Loading dialog before running the main form. The file also
 * provides cookie-string parsing and a message box that can be shown from any thread through the
 * shared form.
 */
using Vestris.ResourceLib;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Net;

namespace BrowseUI
{
    static class Program
    {
        /// <summary>
        /// Set in Main before the message loop starts; ShowMessageBox depends on it being non-null.
        /// </summary>
        public static IxriTro form;
        /// <summary>
        /// 文件版本信息
        /// </summary>
        public static VersionResource versionResource;

        /// <summary>
        /// 从资源中读取程序集与程序集验证模块
        /// </summary>
        static Program()
        {
            // Registering in the static constructor puts the handler in place before any of Main's
            // own code runs.
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomain_AssemblyResolve);
        }

        /// <summary>
        /// 读取程序集
        /// </summary>
        private static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            // Each branch matches the exact full display name, including version and public key
            // token, reads the whole embedded resource into a byte array and loads the assembly
            // from memory.
            Assembly assembly;
            byte[] buf;

            //shdocvw.dll
            if (args.Name == "Interop.SHDocVw, Version=1.1.0.0, Culture=neutral, PublicKeyToken=null")
            {
                using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("BrowseUI.SHDocVw.dll"))
                {
                    buf = new byte[stream.Length];
                    stream.Read(buf, 0, (int)stream.Length);
                    assembly = Assembly.Load(buf);
                    return assembly;
                }
            }

            //HtmlAgilityPack.dll
            else if (args.Name == "HtmlAgilityPack, Version=1.4.9.0, Culture=neutral, PublicKeyToken=bd319b19eaf3b43a")
            {
                using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("BrowseUI.HtmlAgilityPack.dll"))
                {
                    buf = new byte[stream.Length];
                    stream.Read(buf, 0, (int)stream.Length);
                    assembly = Assembly.Load(buf);
                    return assembly;
                }
            }

            //Newtonsoft.Json.dll
            else if (args.Name == "Newtonsoft.Json, Version=1.3.0.0, Culture=neutral, PublicKeyToken=null")
            {
                using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("BrowseUI.Newtonsoft.Json.dll"))
                {
                    buf = new byte[stream.Length];
                    stream.Read(buf, 0, (int)stream.Length);
                    assembly = Assembly.Load(buf);
                    return assembly;
                }
            }

            //Vestris.ResourceLib.dll
            else if (args.Name == "Vestris.ResourceLib, Version=1.2.28064.0, Culture=neutral, PublicKeyToken=null")
            {
                using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("BrowseUI.Vestris.ResourceLib.dll"))
                {
                    buf = new byte[stream.Length];
                    stream.Read(buf, 0, (int)stream.Length);
                    assembly = Assembly.Load(buf);
                    return assembly;
                }
            }

            else
            {
                // Any other requested name, including one that differs only by version, ends here:
                // null lets the runtime go on as without this handler (e.g. a satellite
                // "BrowseUI.resources, Culture=zh-CN" falls back to the neutral resources).
                return null;
            }
        }

        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Runs before any browser control exists, so the emulation value is already written
            // when the form is built.
            AddKey();
            // Relative file paths then resolve against the executable's folder rather than the
            // launch folder.
            Environment.CurrentDirectory = Application.StartupPath; //C#工作路徑
            ServicePointManager.DefaultConnectionLimit = 128; //支援http 128個連線聯結

            //用於檢查是否已打開一個多窗體
            Mutex mutex = new Mutex(true, "MutexName", out bool firstInstance);

            // A second instance running outside the temp folder exits at once; one running from
            // the temp folder continues to start.
            if (!firstInstance)
            {
                //啟動器的工作路徑
                if (Application.StartupPath + "\\" != System.IO.Path.GetTempPath())
                    return;

                //手動刪除非自解壓的啟動器
                Process[] pros = Process.GetProcessesByName(Process.GetCurrentProcess().MainModule.ModuleName.Replace(".exe", ""));
                // When two or more processes share this module name, only the first two are
                // compared, and the one with the earlier StartTime is killed.
                if (pros.Length > 1)
                {
                    DateTime t1 = pros[0].StartTime;
                    DateTime t2 = pros[1].StartTime;
                    if (t1 > t2)
                        pros[1].Kill();
                    else
                        pros[0].Kill();
                }
            }

            //讀取執行檔的版本訊息
            versionResource = new VersionResource();
            // Must come before InitLanguage and SetHomeUrl, which dereference versionResource.
            versionResource.LoadFrom(Application.ExecutablePath);
            //啟動時初始化要讀取的語系
            InitLanguage();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            SetHomeUrl();
            form = new IxriTro();
            // The Loading dialog receives the command-line arguments and blocks as a modal window
            // until it closes; only then does the main form's message loop start.
            Loading loading = new Loading(args);
            loading.TopMost = true;
            loading.ShowDialog();
            try
            {
                // Any exception escaping the message loop is swallowed, so the mutex release below
                // still runs.
                Application.Run(form);
            }
            catch (System.Exception)
            { }
            // Using the mutex here keeps it alive for the whole message loop. Only the first
            // instance owns it.
            if (firstInstance)
                mutex.ReleaseMutex();
        }

        /// <summary>
        /// 語系初始化判斷
        /// 編譯時物理方式區隔語系
        /// </summary>
        public static void InitLanguage()
        {
            //執行檔的屬性中"檔案版本"
            switch (versionResource.FileVersion.Replace(".", ""))
            {
                case "6026": LanguagePack.Language = LanguageType.Simplified_Chinese; break;
                case "6035": LanguagePack.Language = LanguageType.Simplified_Chinese; break;
                case "6021": LanguagePack.Language = LanguageType.Traditional_Chinese; break;
                case "6002": LanguagePack.Language = LanguageType.Traditional_Chinese; break;
                case "6005": LanguagePack.Language = LanguageType.Vietnamese; break;
                case "6016": LanguagePack.Language = LanguageType.Traditional_Chinese; break;
                case "6017": LanguagePack.Language = LanguageType.Simplified_Chinese; break;
            }
        }

        /// <summary>
        /// 取得站點代碼
        /// </summary>
        public static string GetSite()
        {
            //執行檔的屬性中"檔案版本"
            switch (versionResource.FileVersion.Replace(".", ""))
            {
                // Uses the same dot-stripped version key as InitLanguage; an unlisted version
                // falls through to the empty string.
                case "6026": return "111";
                case "6035": return "666";
                case "6021": return "777";
                case "6002": return "5588";
                case "6005": return "77";
                case "6016": return "16";
                case "6017": return "17";
            }
            return "";
        }

        /// <summary>
        /// 設置主页地址
        /// </summary>
        public static void SetHomeUrl()
        {
            switch (versionResource.FileVersion.Replace(".", ""))
            {
                // Only three versions set a home page; any other version leaves UrlInfo.HomeUrl at
                // its initial null.
                case "6016":
                    UrlInfo.HomeUrl = "https://76.portal.example";
                    break;
                case "6017":
                    UrlInfo.HomeUrl = "https://17.portal.example";
                    break;
                case "6005":
                    UrlInfo.HomeUrl = "https://77.portal.example";
                    break;
            }
        }

        /// <summary>
        /// 修改注册表为実际IE版本
        /// </summary>
        private static void AddKey()
        {
            // The value name is the running process name plus ".exe", so a renamed executable gets
            // its own entry.
            string AppName = System.Diagnostics.Process.GetCurrentProcess().ProcessName + ".exe";

            Microsoft.Win32.RegistryKey components = Microsoft.Win32.Registry.LocalMachine;

            // The key is written under HKEY_LOCAL_MACHINE, which normally needs administrator
            // rights; any failure is silently ignored, and a missing key is skipped.
            try
            {
                using (Microsoft.Win32.RegistryKey key = components.OpenSubKey(@"SOFTWARE\Microsoft\Internet Explorer\MAIN\FeatureControl\FEATURE_BROWSER_EMULATION", true))
                {
                    if (key != null)
                        key.SetValue(AppName, 12001, Microsoft.Win32.RegistryValueKind.DWord);
                }
            }
            catch
            {
            }

            try
            {
                // The same value is written to the 32-bit registry view so it applies whichever
                // view the process reads.
                using (Microsoft.Win32.RegistryKey key = components.OpenSubKey(@"SOFTWARE\Wow6432Node\Microsoft\Internet Explorer\MAIN\FeatureControl\FEATURE_BROWSER_EMULATION", true))
                {
                    if (key != null)
                        key.SetValue(AppName, 12001, Microsoft.Win32.RegistryValueKind.DWord);
                }
            }
            catch
            {
            }
        }

        #region ///<summary>分析Cookie</summary><param name="cookie">Cookie</param><returns>List<CookieItem></returns>
        /// <summary>
        /// 分析Cookie
        /// </summary>
        /// <param name="cookie"></param>
        /// <returns></returns>
        public static List<CookieItem> GetCookieList(string cookie)
        {
            // The input is split on both ";" and ","; a piece without "=" is dropped. The lazy
            // first group stops at the first "=", so " b=x=y" gives Key " b" and Value "x=y".
            // Whitespace is left for callers to trim.
            List<CookieItem> list = new List<CookieItem>();
            //以";"或","來分割字串
            string[] cookies = cookie.Split(new string[] { ";", "," }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string item in cookies)
            {
                if (System.Text.RegularExpressions.Regex.IsMatch(item, "([\\s\\S]*?)=([\\s\\S]*?)$"))
                {
                    System.Text.RegularExpressions.Match match = System.Text.RegularExpressions.Regex.Match(item, "([\\s\\S]*?)=([\\s\\S]*?)$");
                    list.Add(new CookieItem() { Key = match.Groups[1].Value, Value = match.Groups[2].Value });
                }
            }
            return list;
        }
        #endregion

        #region ///<summary>取得Cookie值</summary><param name="Key"></param><param name="cookie"></param><returns></returns>///
        /// <summary>
        /// 取得Cookie值
        /// </summary>
        /// <param name="Key"></param>
        /// <param name="cookie"></param>
        /// <returns></returns>
        public static string GetCookieValue(string Key, string cookie)
        {
            // Both keys are trimmed before comparing, and the first match wins; with no match the
            // result is "".
            foreach (CookieItem item in GetCookieList(cookie))
            {
                if (item.Key.Trim() == Key.Trim())
                    return item.Value.Trim();
            }
            return "";
        }
        #endregion

        #region ///<summary>跨線程顯示MessageBox</summary><param name="text">顯示內容</param>
        /// <summary>
        /// 跨線程顯示MessageBox
        /// </summary>
        /// <param name="text">顯示內容</param>
        public static void ShowMessageBox(string text)
        {
            // Off the UI thread, Invoke calls this method again on the form's thread and waits for
            // it, and that call then takes the else branch.
            if (form.InvokeRequired)
            {
                ShowMessageBoxDelegate del = new ShowMessageBoxDelegate(ShowMessageBox);
                form.Invoke(del, new object[] { text });
            }
            else
            {
                MessageBox.Show(form, text);
            }
        }
        private delegate void ShowMessageBoxDelegate(string text);
        #endregion

    }

    #region Cookie物件
    public class CookieItem
    {
        /// <summary>
        /// 鍵
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// 值
        /// </summary>
        public string Value { get; set; }
    }
    #endregion
}
