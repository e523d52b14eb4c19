namespace LanvoBex.Mobile.Droid.Camera
{
    using global::Android.Graphics;
    using LanvoBex.Mobile.Core.Shared;

    /// <summary>
    /// One block of watermark text drawn on the photo; each array entry is a separate line, placed
    /// in the given Area.
    /// </summary>
    public class WartermarkerInfo
    {
        /// <summary>
        /// 文本内容
        /// </summary>
        /// <value>The text.</value>
        public string[] Text { get; set; }

        /// <summary>
        /// 字体颜色
        /// </summary>
        /// <value>The color of the text.</value>
        public Color TextColor { get; set; }

        /// <summary>
        /// 大小
        /// </summary>
        /// <value>The size of the text.</value>
        public float TextSize { get; set; }

        /// <summary>
        /// 是否是粗体
        /// </summary>
        /// <value><c>true</c> if text bold; otherwise, <c>false</c>.</value>
        public bool TextBold { get; set; }
        
        /// <summary>
        /// 水印位置
        /// </summary>
        /// <value>The area.</value>
        public WatermarkerArea Area { get; set; }
    }
}
