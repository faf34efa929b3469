namespace ExControls
{
	/// <summary>
	/// Values must equal the Win32 message numbers, since they are compared against raw message IDs
	/// received by window procedures.
	/// </summary>
	internal enum WindowsMessages
	{
		/// <summary>
		/// 销毁窗口消息
		/// </summary>
		WM_DESTROY = 0x0002,

		/// <summary>
		/// The WM_PARENTNOTIFY message is sent to the parent of a child window when 
		/// the child window is created or destroyed, or when the user clicks a mouse 
		/// button while the cursor is over the child window. When the child window is 
		/// being created, the system sends WM_PARENTNOTIFY just before the CreateWindow 
		/// or CreateWindowEx function that creates the child window returns. When the 
		/// child window is being destroyed, the system sends the message before any 
		/// processing to destroy the window takes place.
		/// </summary>
		WM_PARENTNOTIFY = 0x0210
	}
}
