namespace LanvoBex.Mobile.Data.Enums;

/// <summary>
/// Starts at 1, so 0 is neither Agree nor Deny.
/// </summary>
public enum BillPriceApproveResultType
{
    /// <summary>
    /// 同意
    /// </summary>
    Agree = 1,

    /// <summary>
    /// 拒绝
    /// </summary>
    Deny = 2
}
