namespace LanvoBex.Mobile.Droid.Camera
{
    /// <summary>
    /// Capture settings passed down to the native camera fragment.
    /// </summary>
    public class CaptureOption
    {
        //图片大小
        public const int IN_SAMPLE_ORIGINAL = 1;
        public const int IN_SAMPLE_NORMAL = 2;
        public const int IN_SAMPLE_HIGHER = 4;
        public const int IN_SAMPLE_MAX = 8;

        /// <summary>
        /// 图片是否需要保持原始图片信息
        /// </summary>
        /// <value><c>true</c> if save metadata; otherwise, <c>false</c>.</value>
        public bool SaveMetadata { get; set; }

        /// <summary>
        /// 是否保存到相册
        /// </summary>
        /// <value><c>true</c> if save album; otherwise, <c>false</c>.</value>
        public bool SaveAlbum { get; set; }

        /// <summary>
        ///  图片质量
        /// </summary>
        /// <value>The quantity.</value>
        public int Quantity { get; set; } = 100;

        /// <summary>
        /// 数值可以为 以下 定义变量 一般情况Original  即可已满足需求
        ///  <seealso cref="IN_SAMPLE_ORIGINAL"/>
        ///  <seealso cref="IN_SAMPLE_NORMAL"/>
        ///  <seealso cref="IN_SAMPLE_HIGHER"/>
        ///  <seealso cref="IN_SAMPLE_MAX"/>
        /// </summary>
        /// <value>The in sample size.</value>
        public int InSampleSize { get; set; } = IN_SAMPLE_ORIGINAL;

        public CameraDevice DefaultCamera { get; set; }
    }
}
