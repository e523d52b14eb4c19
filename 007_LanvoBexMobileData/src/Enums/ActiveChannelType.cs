namespace LanvoBex.Mobile.Data.Enums;

/// <summary>
/// 积极渠道类型
/// </summary>
public enum ActiveChannelType
{
    /// <summary>
    /// The value order differs from AllChannelType, where 4 means Special, not ECommerce.
    /// </summary>
    Distribute = 1,
    KA = 2,
    Hotel = 3,
    ECommerce = 4,
    Market = 5

}
