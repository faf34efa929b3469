/*
 * Supplies the browser window's user-interface strings in one of three languages, chosen by one
 * shared static setting. Each property reads Language every time it is called and switches on it.
 * It returns a Simplified Chinese, Traditional Chinese or Vietnamese literal, and any other value
 * falls through to an empty string. Nothing is cached, so callers should assign Language before
 * reading the properties. Text already read keeps its old language until it is read again after a
 * change.
 */
using System.Windows.Forms;
namespace BrowseUI
{
    /// <summary>
    /// Static so that any form can read the same strings without creating an instance. There is no
    /// constructor, and the Language field below is the only state.
    /// </summary>
    public static class LanguagePack
    {
        /// <summary>
        /// Shared selector for every getter. Until something assigns it, it holds the zero value of
        /// LanguageType, so the strings returned before assignment depend on which member that enum
        /// maps to zero. It is a plain public field, so any code can switch the language at any
        /// time, and every later read follows the change.
        /// </summary>
        public static LanguageType Language;
        /// <summary>
        /// Window title text. All three language variants begin with the same leading characters
        /// before the translated slogan. That prefix is part of each literal, not added anywhere in
        /// this class.
        /// </summary>
        public static string TXT_FormTitle
        {
            get
            {
                // Every getter in this class uses this same switch: one case for each of the three
                // languages and a default for everything else. An unlisted or out-of-range enum
                // value, such as a cast integer, therefore yields blank text instead of throwing.
                switch (Language)
                {
                    case LanguageType.Simplified_Chinese:
                        return "# *-- 10年信誉玩家首选，亚洲第一专业娱乐品牌！(体育博彩、现场游戏、电子游戏、乐透彩球)";
                    case LanguageType.Traditional_Chinese:
                        return "# *-- 10年信譽玩家首選，亞洲第一專業娛樂品牌！(體育博彩、現場遊戲、電子遊戲、樂透彩球)";
                    case LanguageType.Vietnamese:
                        return "# *là trang web giải trí hàng đầu có trên 10 năm kinh nghiệm tại Châu Á, xứng đáng là lựa chọn số 1 của người chơi";
                    default:
                        // The default returns an empty string rather than null, so callers can use
                        // any result directly without a null check.
                        return "";
                }
            }
        }
        /// <summary>
        /// Label for a close action. It is a separate property from TXT_Close_Screen further down,
        /// and its Chinese wording differs from that one.
        /// </summary>
        public static string TXT_Close //关闭
        {
            get
            {
                switch (Language)
                {
                    case LanguageType.Simplified_Chinese:
                        return "关闭";
                    case LanguageType.Traditional_Chinese:
                        return "關閉";
                    case LanguageType.Vietnamese:
                        return "Đóng";
                    default:
                        return "";
                }
            }
        }
        /// <summary>
        /// Forward navigation label, paired with TXT_GoBack below. Adding a language means adding a
        /// case to both getters, or one of the pair will come back empty.
        /// </summary>
        public static string TXT_Forward //前进
        {
            get
            {
                switch (Language)
                {
                    case LanguageType.Simplified_Chinese:
                        return "前进";
                    case LanguageType.Traditional_Chinese:
                        return "前進";
                    case LanguageType.Vietnamese:
                        return "Trước";
                    default:
                        return "";
                }
            }
        }
        public static string TXT_GoBack //后退
        {
            get
            {
                switch (Language)
                {
                    case LanguageType.Simplified_Chinese:
                        return "后退";
                    case LanguageType.Traditional_Chinese:
                        return "後退";
                    case LanguageType.Vietnamese:
                        return "Sau";
                    default:
                        return "";
                }
            }
        }
        /// <summary>
        /// Label for the action of switching line, while TXT_Line below is the bare noun. Keeping
        /// them as two properties lets each language word them independently.
        /// </summary>
        public static string TXT_SwitchLine//切换线路
        {
            get
            {
                switch (Language)
                {
                    case LanguageType.Simplified_Chinese:
                        return "切换线路";
                    case LanguageType.Traditional_Chinese:
                        return "切換線路";
                    case LanguageType.Vietnamese:
                        return "Đổi đường truyền";
                    default:
                        return "";
                }
            }
        }
        /// <summary>
        /// Each value here is only the word itself, with no number or separator, apart from the
        /// trailing space in the Vietnamese case.
        /// </summary>
        public static string TXT_Line//线路
        {
            get
            {
                switch (Language)
                {
                    case LanguageType.Simplified_Chinese:
                        return "线路";
                    case LanguageType.Traditional_Chinese:
                        return "線路";
                    case LanguageType.Vietnamese:
                        // The Vietnamese value ends with a space, and none of the Chinese values
                        // do. Anything appended directly after this text is separated by one space
                        // in Vietnamese only.
                        return "Line ";
                    default:
                        return "";
                }
            }
        }
        /// <summary>
        /// Each value holds a newline, so the label spans two lines: the word for screenshot on the
        /// first and the key combination Ctrl+Alt+C on the second. The shortcut text is identical
        /// in all three languages. Only the first line changes with Language.
        /// </summary>
        public static string TXT_Screen //截图
        {
            get
            {
                switch (Language)
                {
                    case LanguageType.Simplified_Chinese:
                        return "截图\nCtrl+Alt+C";
                    case LanguageType.Traditional_Chinese:
                        return "截圖\nCtrl+Alt+C";
                    case LanguageType.Vietnamese:
                        return "Cắt hình\nCtrl+Alt+C";
                    default:
                        return "";
                }
            }
        }
        /// <summary>
        /// Label for changing the skin or color scheme.
        /// </summary>
        public static string TXT_Color//换肤
        {
            get
            {
                switch (Language)
                {
                    case LanguageType.Simplified_Chinese:
                        return "换肤";
                    case LanguageType.Traditional_Chinese:
                        return "換膚";
                    case LanguageType.Vietnamese:
                        return "Tông màu";
                    default:
                        return "";
                }
            }
        }
        /// <summary>
        /// The Rect, Ellipse, Arrow, Brush and Text properties that follow are labels for drawing
        /// tools. For both Rect and Text, the two Chinese cases return identical characters, yet
        /// each case is still written out. Changing one literal therefore does not change the
        /// other.
        /// </summary>
        public static string TXT_Rect//矩形
        {
            get
            {
                switch (Language)
                {
                    case LanguageType.Simplified_Chinese:
                        return "矩形";
                    case LanguageType.Traditional_Chinese:
                        return "矩形";
                    case LanguageType.Vietnamese:
                        return "Hình chữ nhật";
                    default:
                        return "";
                }
            }
        }
        /// <summary>
        /// Both Chinese variants use the same pattern as the other tool labels, differing only
        /// where the script differs.
        /// </summary>
        public static string TXT_Ellipse//椭圆
        {
            get
            {
                switch (Language)
                {
                    case LanguageType.Simplified_Chinese:
                        return "椭圆";
                    case LanguageType.Traditional_Chinese:
                        return "橢圓";
                    case LanguageType.Vietnamese:
                        return "Hình bầu dục";
                    default:
                        return "";
                }
            }
        }
        public static string TXT_Arrow//箭头
        {
            get
            {
                switch (Language)
                {
                    case LanguageType.Simplified_Chinese:
                        return "箭头";
                    case LanguageType.Traditional_Chinese:
                        return "箭頭";
                    case LanguageType.Vietnamese:
                        return "Mũi tên";
                    default:
                        return "";
                }
            }
        }
        /// <summary>
        /// The Vietnamese value is a short verb rather than a noun, so it reads differently from
        /// the Chinese labels.
        /// </summary>
        public static string TXT_Brush//画刷
        {
            get
            {
                switch (Language)
                {
                    case LanguageType.Simplified_Chinese:
                        return "画刷";
                    case LanguageType.Traditional_Chinese:
                        return "畫刷";
                    case LanguageType.Vietnamese:
                        return "Vẽ";
                    default:
                        return "";
                }
            }
        }
        public static string TXT_Text//文字
        {
            get
            {
                switch (Language)
                {
                    case LanguageType.Simplified_Chinese:
                        return "文字";
                    case LanguageType.Traditional_Chinese:
                        return "文字";
                    case LanguageType.Vietnamese:
                        return "Chữ";
                    default:
                        return "";
                }
            }
        }
        /// <summary>
        /// The text each language returns is what gets displayed, whatever the property name
        /// suggests. Check the literals before binding this property to a control.
        /// </summary>
        public static string TXT_Cancel //撤销
        {
            get
            {
                switch (Language)
                {
                    case LanguageType.Simplified_Chinese:
                        return "撤销";
                    case LanguageType.Traditional_Chinese:
                        return "撤銷";
                    case LanguageType.Vietnamese:
                        return "Hủy bỏ";
                    default:
                        return "";
                }
            }
        }
        /// <summary>
        /// Both Chinese cases return the same two characters.
        /// </summary>
        public static string TXT_Save//保存
        {
            get
            {
                switch (Language)
                {
                    case LanguageType.Simplified_Chinese:
                        return "保存";
                    case LanguageType.Traditional_Chinese:
                        return "保存";
                    case LanguageType.Vietnamese:
                        return "Lưu lại";
                    default:
                        return "";
                }
            }
        }
        /// <summary>
        /// Exit label, separate from TXT_Close. Here both Chinese variants share identical text.
        /// </summary>
        public static string TXT_Close_Screen//退出
        {
            get
            {
                switch (Language)
                {
                    case LanguageType.Simplified_Chinese:
                        return "退出";
                    case LanguageType.Traditional_Chinese:
                        return "退出";
                    case LanguageType.Vietnamese:
                        return "Thoát ra";
                    default:
                        return "";
                }
            }
        }
        /// <summary>
        /// Completion label. Both Chinese cases are the same, and only the Vietnamese text differs.
        /// </summary>
        public static string TXT_Finish//完成
        {
            get
            {
                switch (Language)
                {
                    case LanguageType.Simplified_Chinese:
                        return "完成";
                    case LanguageType.Traditional_Chinese:
                        return "完成";
                    case LanguageType.Vietnamese:
                        return "Hoàn tất";
                    default:
                        return "";
                }
            }
        }
        /// <summary>
        /// Home page label for navigation.
        /// </summary>
        public static string TXT_Home //主页
        {
            get
            {
                switch (Language)
                {
                    case LanguageType.Simplified_Chinese:
                        return "主页";
                    case LanguageType.Traditional_Chinese:
                        return "主頁";
                    case LanguageType.Vietnamese:
                        return "Trang chính";
                    default:
                        return "";
                }
            }
        }
        /// <summary>
        /// Label for the clear-cache action. TXT_ClearCacheOK below is the matching message for
        /// when clearing has finished.
        /// </summary>
        public static string TXT_ClearCache //清理缓存
        {
            get
            {
                switch (Language)
                {
                    case LanguageType.Simplified_Chinese:
                        return "清除缓存";
                    case LanguageType.Traditional_Chinese:
                        return "清除緩存";
                    case LanguageType.Vietnamese:
                        return "Xóa bộ nhớ đệm";
                    default:
                        return "";
                }
            }
        }
        /// <summary>
        /// The Vietnamese message starts with a lowercase letter. Case is returned exactly as
        /// written, because no capitalization is applied anywhere in this class.
        /// </summary>
        public static string TXT_ClearCacheOK//缓存清理已完成
        {
            get
            {
                switch (Language)
                {
                    case LanguageType.Simplified_Chinese:
                        return "缓存清理已完成";
                    case LanguageType.Traditional_Chinese:
                        return "緩存清理已完成";
                    case LanguageType.Vietnamese:
                        return "đã xóa bộ nhớ đệm";
                    default:
                        return "";
                }
            }
        }
        /// <summary>
        /// Refresh label. Like several properties from here down, its Vietnamese value is all
        /// lowercase while earlier ones are capitalized.
        /// </summary>
        public static string TXT_Refresh//刷新
        {
            get
            {
                switch (Language)
                {
                    case LanguageType.Simplified_Chinese:
                        return "刷新";
                    case LanguageType.Traditional_Chinese:
                        return "刷新";
                    case LanguageType.Vietnamese:
                        return "làm mới";
                    default:
                        return "";
                }
            }
        }
        /// <summary>
        /// Full-screen label. Its counterpart TXT_Window follows, and both Chinese cases in each of
        /// these return identical text.
        /// </summary>
        public static string TXT_FullScreen//全屏
        {
            get
            {
                switch (Language)
                {
                    case LanguageType.Simplified_Chinese:
                        return "全屏";
                    case LanguageType.Traditional_Chinese:
                        return "全屏";
                    case LanguageType.Vietnamese:
                        return "toàn màn hình";
                    default:
                        return "";
                }
            }
        }
        /// <summary>
        /// Windowed-mode label. The Vietnamese value is capitalized, unlike the full-screen label
        /// just above.
        /// </summary>
        public static string TXT_Window//窗口化
        {
            get
            {
                switch (Language)
                {
                    case LanguageType.Simplified_Chinese:
                        return "窗口化";
                    case LanguageType.Traditional_Chinese:
                        return "窗口化";
                    case LanguageType.Vietnamese:
                        return "Cửa sổ";
                    default:
                        return "";
                }
            }
        }
        /// <summary>
        /// Minimize label. Both Chinese cases are identical, and the Vietnamese value is lowercase.
        /// </summary>
        public static string TXT_Minimization//最小化
        {
            get
            {
                switch (Language)
                {
                    case LanguageType.Simplified_Chinese:
                        return "最小化";
                    case LanguageType.Traditional_Chinese:
                        return "最小化";
                    case LanguageType.Vietnamese:
                        return "thu nhỏ";
                    default:
                        return "";
                }
            }
        }
        /// <summary>
        /// Message for a network failure or server maintenance. The Vietnamese value has spaces
        /// before its comma and exclamation mark and ends with a trailing space. All of these are
        /// returned as part of the text.
        /// </summary>
        public static string TXT_Error//网络异常或服务器维护中,请稍后在试!
        {
            get
            {
                switch (Language)
                {
                    case LanguageType.Simplified_Chinese:
                        return "网络异常或服务器维护中,请稍后在试!";
                    case LanguageType.Traditional_Chinese:
                        return "網絡異常或伺服器維護中,請稍後再試!";
                    case LanguageType.Vietnamese:
                        // The spacing around the punctuation and the trailing space are literal
                        // characters in this string, so comparing it against another string needs
                        // the exact same spacing.
                        return "Đường mạng bị lỗi hoặc là máy chủ đang bảo trì , vui lòng thử lại sau ! ";
                    default:
                        return "";
                }
            }

        }
        
    }
}
