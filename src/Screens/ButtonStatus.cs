/*
 * Enumerates left and right mouse button down and up events, plus None, numbered zero to four.
 */
using System.Windows.Forms;

namespace Screens
{
	/// <summary>
	/// 窗口消息类型
	/// </summary>
	public enum ButtonStatus
	{
		LeftDown,
		LeftUp,
		RightDown,
		RightUp,
		None
	}
}
