using System;
using System.Collections.Generic;
using LanvoBex.Mobile.Data.Enums;

namespace LanvoBex.Mobile.Data.Models.Sedo;

/// <summary>
/// Full sales order as returned by a query. Its dates are nullable, unlike in
/// SedoOrderSearchItemDto, so check for a value before formatting.
/// </summary>
public class SeDoQueryRetDto : BaseDto<long>
{

    /// <summary>
    /// 单据号
    /// </summary>

    public string BillNo { get; set; }

    /// <summary>
    /// 单据类型id

    /// </summary>

    public long BillTypeId { get; set; }

    /// <summary>
    /// 单据子类型ID

    /// </summary>

    public long BillTypeSubId { get; set; }

    /// <summary>
    /// 供应商ID

    /// </summary>

    public long CompanyId { get; set; }

    /// <summary>
    /// 经销商ID

    /// </summary>

    public long DistributorId { get; set; }

    /// <summary>
    /// 经销商合同Id

    /// </summary>

    public long DistributorContractId { get; set; }

    /// <summary>
    /// 网点ID

    /// </summary>

    public long CompBranchId { get; set; }

    /// <summary>
    /// 客户ID

    /// </summary>

    public long CustId { get; set; }

    /// <summary>
    /// PIN码
    /// </summary>

    public string PinCode { get; set; }

    /// <summary>
    /// 收货地址
    /// </summary>

    public string DeliverAddr { get; set; }

    /// <summary>
    /// 制单人ID
    /// </summary>

    public long ICBillUserId { get; set; }

    /// <summary>
    /// 制单日期

    /// </summary>

    public DateTime? ICBillDate { get; set; }

    /// <summary>
    /// 单据日期

    /// </summary>

    public DateTime? DoBillDate { get; set; }

    /// <summary>
    /// 员工ID

    /// </summary>

    public long EmpId { get; set; }

    /// <summary>
    /// 送货商ID

    /// </summary>

    public string DelId { get; set; }

    /// <summary>
    /// 关联单号

    /// </summary>

    public string RefBillNo { get; set; }

    /// <summary>
    /// 送货联系人

    /// </summary>

    public string DeliverContact { get; set; }

    /// <summary>
    /// 本位币ID

    /// </summary>

    public long CurrId { get; set; }

    /// <summary>
    /// 销售单类型ID

    /// </summary>

    public string SaleTypeId { get; set; }

    /// <summary>
    /// 来源系统类型ID

    /// </summary>

    public string SourceSysTypeId { get; set; }

    /// <summary>
    /// 状态ID

    /// </summary>

    public string StatusId { get; set; }

    /// <summary>
    /// 反单据ID

    /// </summary>

    public long ReverseBillId { get; set; }

    /// <summary>
    /// 反单据编号
    /// </summary>

    public string ReverseBillNo { get; set; }

    /// <summary>
    /// 总金额

    /// </summary>

    public decimal TotalAmount { get; set; }

    /// <summary>
    /// 总赠送金额

    /// </summary>

    public decimal TotalGiveAmount { get; set; }

    /// <summary>
    /// 总基本单位数量

    /// </summary>

    public decimal TotalBaseUnitQty { get; set; }

    /// <summary>
    /// 总最小单位数量

    /// </summary>

    public decimal TotalMinUnitQty { get; set; }

    /// <summary>
    /// 总重量

    /// </summary>

    public decimal TotalWeight { get; set; }

    /// <summary>
    /// 是否打印

    /// </summary>

    public bool IsPrint { get; set; }

    /// <summary>
    /// 打印次数

    /// </summary>

    public int PrintTimes { get; set; }

    /// <summary>
    /// 备注

    /// </summary>

    public string Remark { get; set; }

    /// <summary>
    /// 单据子类名称

    /// </summary>

    public string BillTypeSubName { get; set; }

    /// <summary>
    /// 营业部名称

    /// </summary>

    public string CompBranchName { get; set; }

    /// <summary>
    /// 客户编码

    /// </summary>

    public string CustCode { get; set; }

    /// <summary>
    /// 客户名称

    /// </summary>

    public string CustName { get; set; }

    /// <summary>
    /// 客户资料ID

    /// </summary>

    public long CustTypeId { get; set; }

    /// <summary>
    /// 客户资料名称

    /// </summary>

    public string CustTypeName { get; set; }

    /// <summary>
    /// 客户小分类ID

    /// </summary>

    public long CustSmallTypeId { get; set; }

    /// <summary>
    /// 客户小分类名称

    /// </summary>

    public string CustSmallTypeName { get; set; }

    /// <summary>
    /// 客户渠道类型ID

    /// </summary>

    public long CustChannelTypeId { get; set; }

    /// <summary>
    /// 客户渠道类型名称

    /// </summary>

    public string CustChannelTypeName { get; set; }

    /// <summary>
    /// 客户员工编码

    /// </summary>

    public string EmpCode { get; set; }

    /// <summary>
    /// 客户员工名称

    /// </summary>

    public string EmpName { get; set; }

    /// <summary>
    /// 状态名称

    /// </summary>

    public string StatusName { get; set; }

    /// <summary>
    /// 确认用户ID

    /// </summary>

    public long CheckUserId { get; set; }

    /// <summary>
    /// 确认用户名称

    /// </summary>

    public string CheckUserName { get; set; }

    /// <summary>
    /// 确认日期

    /// </summary>

    public DateTime? CheckDate { get; set; }

    /// <summary>
    /// 来源系统类型名称

    /// </summary>

    public string SourceSysTypeName { get; set; }



    /// <summary>
    /// 记账操作员ID

    /// </summary>
    public long PostingUserId { get; set; }

    /// <summary>
    /// 记账操作员名称

    /// </summary>

    public string PostingUserName { get; set; }



    /// <summary>
    /// 最后打印用户ID

    /// </summary>

    public long LastPrintUserId { get; set; }

    /// <summary>
    /// 最后打印用户名称

    /// </summary>

    public string LastPrintUserName { get; set; }

    /// <summary>
    /// 最后打印时间

    /// </summary>

    public DateTime? LastPrintTime { get; set; }

    /// <summary>
    /// 是否计算（计价）

    /// </summary>

    public bool IsCalc { get; set; }

    /// <summary>
    /// 是否计算名称

    /// </summary>

    public string IsCalcName { get; set; }

    /// <summary>
    /// 核验状态名称
    /// </summary>
    public string VerificationName { get; set; }

    /// <summary>
    /// 司机id
    /// </summary>

    public long DriverId { get; set; }

    /// <summary>
    /// 司机名称

    /// </summary>
    public string DriverName { get; set; }

    /// <summary>
    /// 应收金额
    /// </summary>
    public decimal PayableAmount { get; set; }

    /// <summary>
    /// 成本优惠金额（打印使用，不修改订单应收金额使用）
    /// </summary>
    public decimal CostDiscountAmount { get; set; }

    /// <summary>
    /// 成本优惠凭证和原因
    /// </summary>
    public string CostDiscountRemark { get; set; }

    #region OMS
    /// <summary>
    /// 订单ID
    /// </summary>
    public long? OrderId { get; set; }

    /// <summary>
    /// 订单号
    /// </summary>
    public string OrderNo { get; set; }

    /// <summary>
    /// sedo表的明细列表
    /// </summary>
    public List<SeDoDetlDto> Detls { get; set; }

    /// <summary>
    /// 工资规则系数
    /// </summary>
    public double? WageRuleCount { get; set; }
    /// <summary>
    /// 工资金额
    /// </summary>
    public double? WageAmount { get; set; }

    /// <summary>
    /// Nullable, so null here means no delivery cost was sent, which is different from a cost of
    /// zero.
    /// </summary>
    public decimal? DeliveryCost { get; set; }
    /// <summary>
    /// Plain backing field with no extra logic. It defaults to zero when the JSON omits it.
    /// </summary>
    private decimal _collectionAmount;

    /// <summary>
    /// Non-nullable, so a missing value reads back as zero.
    /// </summary>
    public decimal CollectionAmount
    {
        get => _collectionAmount;
        set => _collectionAmount = value;
    }
    /// <summary>
    /// 业务线
    /// </summary>
    public BusinessLineEnum BusinessLine { get; set; }
    #endregion
}
