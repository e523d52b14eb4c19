namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// Values 0 to 2 are explicit and zero is TargetSkuType, so an unset jump type goes there.
    /// </summary>
    public enum CustomerSKUJumpType
    {
        /// <summary>
        /// 跳转类型定义
        /// </summary>
        TargetSkuType = 0,
        RealSkuType =1,
        TargetFinishRateHistroyType=2,
        // Names the customer screens use.
        SKUStandardDetail = 3,
    }
}
