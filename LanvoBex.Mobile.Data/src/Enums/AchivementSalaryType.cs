namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// 销售提成设置维度
    /// </summary>
    public enum AchivementSalaryType
    {
        /// <summary>
        /// 按单品
        /// </summary>
        ACCOUNT_OPEN = 1,

        /// <summary>
        /// 按产品线
        /// </summary>
        PRODUCTLINE = 2,

        /// <summary>
        /// 按产品
        /// </summary>
        PRODUCT = 3,

    }
}
