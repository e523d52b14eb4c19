using System;
namespace LanvoBex.Mobile.Data.Models.Sedo;

/// <summary>
/// 打印记录

/// </summary>
public class SeDoPrintLogDto
{
    /// <summary>
    /// 公司ID
    /// </summary>
    public long CompanyId { get; set; }

    /// <summary>
    /// 单据ID
    /// </summary>
    public long BillId { get; set; }

    /// <summary>
    /// 单据号
    /// </summary>
    public string BillNo { get; set; }
    /// <summary>
    /// 打印模板
    /// </summary>
    public string PrintTemplate { get; set; }
    /// <summary>
    /// 打印时间
    /// </summary>
    public DateTime PrintTime { get; set; }
    /// <summary>
    /// 备注
    /// </summary>
    public string Remark { get; set; }

    /// <summary>
    /// 创建人
    /// </summary>
    public long CreateUserId { get; set; }

    /// <summary>
    /// 创建人名称
    /// </summary>
    public string CreateUserName { get; set; }

    /// <summary>
    /// 创建时间
    /// </summary>
    public DateTime CreateTime { get; set; }

}
