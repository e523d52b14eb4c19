namespace LanvoBex.Mobile.Data.Constants
{
    /// <summary>
    /// Activity type ids. The comments repeat each value in brackets, so keep them in step when a
    /// value changes.
    /// </summary>
    public class ActivityTypes
    {
        /// <summary>
        /// 日常促销活动(520158)
        /// </summary>
        public const long Promotion = 520158;

        /// <summary>
        /// 日常导购活动(520162)
        /// </summary>
        public const long Directing = 520162;


        /// <summary>
        /// 中长期陈列(520159)
        /// </summary>
        public const long LongTimeExhibition = 520159;


        /// <summary>
        /// 中长期促销(520160)
        /// </summary>
        public const long LongTimePromotion = 520160;
    }
}
