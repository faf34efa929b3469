/*
 * Pairs a tab header with a fill-docked content panel as one page.
 */
using System.Windows.Forms;

namespace ExControls.TabControlEx
{
    public class TabPageEx
    {
        /// <summary>
        /// 页表头的引用
        /// </summary>
        public TabPageHead Head;

        /// <summary>
        /// 页表内容区域的引用
        /// </summary>
        public Panel Content;

        /// <summary>
        /// 构造函数
        /// </summary>
        public TabPageEx()
        {
            this.Head = new TabPageHead();
            this.Content = new Panel();
            this.Content.Dock = System.Windows.Forms.DockStyle.Fill;
            // Tag points back to the page, so code holding only the panel can reach its TabPageEx
            // and its header.
            this.Content.Tag = this;
        }
    }
}
