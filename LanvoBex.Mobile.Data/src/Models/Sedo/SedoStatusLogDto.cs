using System;
namespace LanvoBex.Mobile.Data.Models.Sedo;

/// <summary>
/// 状态记录

/// </summary>
public class SeDoStatusLogDto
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
    /// 操作内容
    /// </summary>
    public string Action { get; set; }

    /// <summary>
    /// 单据状态
    /// </summary>
    public long StatusId { get; set; }

    /// <summary>
    /// 单据状态名称
    /// </summary>
    public string StatusIdName { get; set; }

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
