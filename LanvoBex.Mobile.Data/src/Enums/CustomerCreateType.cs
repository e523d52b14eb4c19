namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// 客户创建方式
    /// </summary>
    public enum CustomerCreateType
    {
        /// <summary>
        /// Fast = 0 is the default, so an unset create type reads as Fast, not Default.
        /// </summary>
        Fast=0,
        Default = 1,
        // Names the customer screens use.
        FastCreate = Fast,
        Quick = Fast,
        RegularNew = Default,
    }
}
