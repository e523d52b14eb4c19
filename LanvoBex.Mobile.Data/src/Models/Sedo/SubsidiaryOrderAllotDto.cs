namespace LanvoBex.Mobile.Data.Models.Sedo;

/// <summary>
/// Allots a branch order to a branch and to that branch's independent customer.
/// </summary>
public class SubsidiaryOrderAllotDto
{
    /// <summary>
    /// 分公司独立下单主表id
    /// </summary>
    public long SubsidiaryOrderId { get; set; }

    /// <summary>
    /// 分公司营业部id
    /// </summary>
    public long BranchId { get; set; }

    /// <summary>
    /// 分公司营业部-独立客户id
    /// </summary>
    public long CustomerId { get; set; }
}
