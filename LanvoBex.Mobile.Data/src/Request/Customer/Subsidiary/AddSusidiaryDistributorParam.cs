namespace LanvoBex.Mobile.Data.Request.Customer.Subsidiary;

/// <summary>
/// EmpIds stays null until assigned and is sent as a JSON array once set.
/// </summary>
public class AddSusidiaryDistributorParam
{
    /// <summary>
    /// 客户ID
    /// </summary>
    public long Id { get; set; }

    /// <summary>
    /// 经销商ID
    /// </summary>
    public long CompBranchId { get; set; }

    /// <summary>
    /// 经销商员工Id
    /// </summary>
    public long[] EmpIds { get; set; }

    /// <summary>
    /// 备注
    /// </summary>
    public string? Remark { get; set; }
}
