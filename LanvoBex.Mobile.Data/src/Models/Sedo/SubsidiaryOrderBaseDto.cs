using System;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Product;

namespace LanvoBex.Mobile.Data.Models.Sedo;

/// <summary>
/// 分公司独立客户下单创建编辑参数(基类)
/// </summary>
public abstract class SubsidiaryOrderBaseDto
{
    /// <summary>
    /// 单据日期
    /// </summary>
    public DateTime BillDate { get; set; }
    /// <summary>
    /// 单据类型
    /// </summary>
    public long BillTypeId { get; set; }

    /// <summary>
    /// SEDO子类型
    /// </summary>
    public long BillTypeSubId { get; set; }

    /// <summary>
    /// 销售类型，1销售 2赠送
    /// </summary>
    public string SaleType { get; set; }

    /// <summary>
    /// 来源系统类型
    /// </summary>
    public SourceSysTypeEnum SourceSysType { get; set; }

    /// <summary>
    /// 备注
    /// </summary>
    public string Remark { get; set; }
}
