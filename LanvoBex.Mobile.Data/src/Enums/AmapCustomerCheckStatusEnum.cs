namespace LanvoBex.Mobile.Data.Enums;

/// <summary>
/// 高德客户检查状态
/// 0：未检查[默认]
/// 1：有更新、无法检查
/// 2：已检查、待审核
/// 3：已检查、已审核
/// </summary>
public enum AmapCustomerCheckStatusEnum
{
    /// <summary>
    /// Numeric values follow the summary list above.
    /// </summary>
    NotChecked = 0,

    Checked = 1,

    WaitingReview = 2,

    Reviewed = 3
}
