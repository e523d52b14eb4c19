namespace LanvoBex.Mobile.Data.Models.Sedo.SalesPriceApproval;

/// <summary>
/// One step in a price approval history. ActionTime stays a string exactly as received and is not
/// parsed into a date.
/// </summary>
public class ApprovalRecordItemDto
{
    /// <summary>
    /// 用户账号
    /// </summary>
    public string UserAccount { get; set; }

    /// <summary>
    /// 用户名称
    /// </summary>
    public string UserName { get; set; }

    /// <summary>
    /// 审核内容
    /// </summary>
    public string Content { get; set; }
    /// <summary>
    /// 审核状态
    /// </summary>
    public long ActionResult { get; set; }
    /// <summary>
    /// 操作类型
    /// </summary>
    public long ActionType { get; set; }
    /// <summary>
    /// 操作时间
    /// </summary>
    public string ActionTime { get; set; }
    /// <summary>
    /// Display text for ActionResult as sent by the backend. It is not derived from the numeric
    /// code here.
    /// </summary>
    public string ActionResultDesc { get; set; }
}
