/*
 * Enumerates four button states with explicit values zero through three.
 */
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace ExControls.ButtonEx
{
	internal enum ButtonState
	{
		Normal = 0,
		Hover = 1,
		Pressed = 2,
		Enabled = 3,
	}
}
