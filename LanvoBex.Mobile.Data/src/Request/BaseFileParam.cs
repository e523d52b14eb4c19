using System;

namespace LanvoBex.Mobile.Data.Request
{
	/// <summary>
	///  文件参数
	/// </summary>
	public class BaseFileParam
	{
		/// <summary>
		/// 文件全路径
		/// </summary>
		public string FullPath { get; set; } 

		/// <summary>
		/// 文件名称
		/// </summary>
		public string FileName { get; set; }

		/// <summary>
		/// 文件长度（字节）
		/// </summary>
		public int Length { get; set; }

		/// <summary>
		/// 相对路径
		/// </summary>
		public string RelativePath { get; set; }

		/// <summary>
		/// 文件类型
		/// </summary>
		/// <remarks>
		/// 1. 图片
		/// 2. 视频
		/// </remarks>
		public int Type { get; set; }
	}
}
