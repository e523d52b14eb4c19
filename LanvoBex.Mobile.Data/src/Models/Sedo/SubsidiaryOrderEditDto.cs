using System.Collections.Generic;
namespace LanvoBex.Mobile.Data.Models.Sedo;

/// <summary>
/// 分公司独立客户下单创建编辑参数
/// </summary>
public class SubsidiaryOrderEditDto : SubsidiaryOrderBaseDto
{
    /// <summary>
    /// 分公司独立客户Id
    /// </summary>
    public long SubsidiaryCustId { get; set; }

    /// <summary>
    /// 分公司独立客户编码
    /// </summary>
    public string SubsidiaryCustCode { get; set; }

    /// <summary>
    /// 分公司独立客户名称
    /// </summary>
    public string SubsidiaryCustName { get; set; }
    /// <summary>
    /// 订单明细
    /// </summary>
    public virtual List<SubsidiaryOrderDetailDto> Details { get; set; }

    /// <summary>
    ///大米或面粉由分、子公司营业部ID
    /// </summary>
    public long RiceOrFlourByBranchId { get; set; }

    /// <summary>
    /// 大米或面粉由分、子公司营业部名称
    /// </summary>
    public string RiceOrFlourByBranchName { get; set; }
   

}
