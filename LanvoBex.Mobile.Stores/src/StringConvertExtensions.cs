using System.Net;

namespace LanvoBex.Mobile.Stores
{
    /// <summary>
    /// 文本还原
    /// </summary>
    internal static class StringConvertExtensions
    {
        /// <summary>
        /// 还原服务端转义过的文本（如 &amp;amp; 还原为 &amp;）；空值原样返回
        /// </summary>
        public static string ToUnConvert(this string value)
            => string.IsNullOrEmpty(value) ? value : WebUtility.HtmlDecode(value);
    }
}
