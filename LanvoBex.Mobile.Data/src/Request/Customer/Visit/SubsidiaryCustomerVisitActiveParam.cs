using System;
using System.Collections.Generic;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer.Visit;
using LanvoBex.Mobile.Data.Models.VisitActive;

namespace LanvoBex.Mobile.Data.Request.Customer.Visit;

/// <summary>
/// 分公司客户拜访/活动输入参数
/// </summary>
public class SubsidiaryCustomerVisitActiveParam : ITerminalActiveInformation
{
    /// <summary>
    /// Same fields as HighSeasVisitActiveParam. ActivePhotos returns the MobileVisitPhotos list
    /// itself and ActiveContent returns ActivityDescribe, so edits under either name are seen
    /// through ITerminalActiveInformation. CustType tells the two parameter kinds apart in local
    /// storage, 1 or 2 as its comment states.
    /// </summary>
    public long Id { get; set; }

    /// <summary>
    /// 信息类型 拜访/活动 内置枚举值
    /// </summary>
    public CustomerVisitType VisitType { get; set; }

    /// <summary>
    /// 公海ID
    /// </summary>
    public long CustId { get; set; }

    /// <summary>
    /// 拜访描述
    /// </summary>
    public string VisitDescribe { get; set; }

    /// <summary>
    /// 活动描述
    /// </summary>
    public string? ActivityDescribe { get; set; }

    /// <summary>
    /// 下次拜访时间
    /// </summary>
    public DateTime? NextVisitTime { get; set; }

    /// <summary>
    /// 拜访人姓名
    /// </summary>
    public string? RespondentName { get; set; }

    /// <summary>
    /// 拜访人角色
    /// </summary>
    public string? RespondentRole { get; set; }

    /// <summary>
    /// 是否重点客户
    /// </summary>
    public bool IsCrux { get; set; }

    /// <summary>
    /// 拜访图片
    /// </summary>
    public List<VisitOrActivePhoto>? MobileVisitPhotos { get; set; }

    /// <summary>
    /// 本地存储：客户类型 1 表示高端餐饮，2 表示分公司客户
    /// </summary>
    public int CustType { get; set; }

    /// <summary>
    /// 本地存储：高端客户是否填写销售数据，true 表示填写过销售表， false 表示没填写
    /// </summary>
    public bool IsWirteSaleData { get; set; }

    /// <summary>
    /// 本地存储：高端客户食用油销售重量
    /// </summary>
    public double? Oil { get; set; }

    /// <summary>
    /// 本地存储：高端客户食用大米销售重量
    /// </summary>
    public double? Rice { get; set; }

    /// <summary>
    /// 本地存储：高端客户家居日化：实际
    /// </summary>
    public double? DailyChemicals { get; set; }

    /// <summary>
    /// 本地存储：高端客户食用调味品销售重量
    /// </summary>
    public double? Sauce { get; set; }

    /// <summary>
    /// 本地存储：高端客户成本
    /// </summary>
    public double? Cost { get; set; }

    /// <summary>
    /// 活动类型Id
    /// </summary>
    public long? ActiveTypeConfigId { get; set; }

    #region ITerminalActiveInformation
    /// <summary>
    /// 拜访或活动图片
    /// </summary>
    public List<VisitOrActivePhoto>? ActivePhotos => MobileVisitPhotos;

    /// <summary>
    /// 拜访或活动内容
    /// </summary>
    public string? ActiveContent => ActivityDescribe;

    /// <summary>
    /// 签到Key
    /// </summary>
    public string SigninKey { get; }
    #endregion
}
