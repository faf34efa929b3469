namespace ExControls
{
	/// <summary>
	/// 类型枚举
	/// </summary>
	public enum ResultType
	{
		/// <summary>
		/// Selects whether a web response body is returned as decoded text or as raw bytes.
		/// </summary>
		String,
		Byte
	}
	/// <summary>
	/// Cookie类型
	/// </summary>
	public enum ResultCookieType
	{
		String,
		/// <summary>
		/// Selects whether cookies come back as a header-style string or as a CookieCollection.
		/// </summary>
		CookieCollection
	}
	/// <summary>
	/// Post数据类型
	/// </summary>
	public enum PostDataType
	{
		String,
		Byte,
		/// <summary>
		/// The post value is a path whose file contents are sent, not literal data.
		/// </summary>
		FilePath
	}
}

namespace BrowseUI
{
	/// <summary>
	/// 窗体的语言类型
	/// </summary>
	public enum LanguageType
	{
		Simplified_Chinese,
		Traditional_Chinese,
		Vietnamese,
	}


	/// <summary>
	/// 超时操作
	/// </summary>
	public delegate void TimeoutCaller(object userdata);

}
