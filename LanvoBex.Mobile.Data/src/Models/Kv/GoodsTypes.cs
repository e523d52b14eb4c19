namespace LanvoBex.Mobile.Data.Models.Kv
{
    /// <summary>
    /// Rice, Noodles and Oil are single bits 1, 2 and 4, while Mask = 255 has all eight low bits
    /// set; there is no Flags attribute.
    /// </summary>
    public enum GoodsTypes
    {
        /// <summary>
        /// 大米
        /// </summary>
        Rice = 1,
        /// <summary>
        /// 面条
        /// </summary>
        Noodles = 2,
        /// <summary>
        /// 食用油(包含酱油油)
        /// </summary>
        Oil = 4,
        /// <summary>
        /// 面粉
        /// </summary>
        Mask = 255
    }
}
