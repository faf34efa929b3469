/*
 * Declares the Win32 calls for system-wide hot keys. A window registers an id with a modifier set
 * and a key, receives WM_HOTKEY carrying that id, and later releases it by unregistering the same
 * window and id pair.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace BrowseUI.Screens
{
    /// <summary>
    /// 系统热键
    /// </summary>
    public static class HotKey
    {
        /// <summary>
        /// 热键的组合键
        /// </summary>
        [Flags]
        public enum KeyModifiers
        {
            /// <summary>
            /// The values are bit flags combined with OR, so Alt_Ctrl is 1 | 2 = 3 when passed as
            /// fsModifiers.
            /// </summary>
            None = 0,
            Alt = 1,
            Ctrl = 2,
            Shift = 4,
            WindowsKey = 8,
            Alt_Ctrl = Alt | Ctrl
        }

        /// <summary>
        /// 注册热键；按下时窗口收到 WM_HOTKEY（0x0312），WParam 为 id
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool RegisterHotKey(IntPtr hWnd, int id, KeyModifiers fsModifiers, Keys vk);

        /// <summary>
        /// 注销热键
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool UnregisterHotKey(IntPtr hWnd, int id);
    }
}
