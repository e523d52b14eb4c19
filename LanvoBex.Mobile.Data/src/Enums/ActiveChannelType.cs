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
    Market = 5,
    // Names the key account screens use.
    COMMERCE = ECommerce,
    Kv = KA,

    // Names the customer screens use.

    Distributor = Distribute,

    Special = 6,

    Terminal = 7,

}
