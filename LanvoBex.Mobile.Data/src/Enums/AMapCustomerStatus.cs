namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// Values are fixed, as they may be stored.
    /// </summary>
    public enum AMapCustomerStatus
    {
        Unctrled = 0,//未管控
        Ctrled = 1,//已管控
        Linked = 2,//已关联
        Converted = 3,//已转加
        // Names the customer screens use.
        NotControl = Unctrled,
    }
}
