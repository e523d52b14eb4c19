using System;
using System.Collections.Generic;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Product;
using Newtonsoft.Json;

namespace LanvoBex.Mobile.Data.Models.Sedo;

/// <summary>
/// List entry for a sales order. It derives from BaseDto&lt;long&gt;, so the row key is a long.
/// Most dates and amounts here are non-nullable, so a field missing from the JSON reads back as
/// DateTime.MinValue or zero rather than null.
/// </summary>
public class SedoOrderSearchItemDto:BaseDto<long>
{
    /// <summary>
    /// 单据号
    /// </summary>
    public string BillNo { get; set; }
    /// <summary>
    /// 单据子类ID
    /// </summary>
    public int BillTypeSubId { get; set; }
    /// <summary>
    /// 单据子类名称
    /// </summary>
    public string BillTypeSubName { get; set; }
    /// <summary>
    /// 供应商ID
    /// </summary>
    public long CompanyId { get; set; }

    /// <summary>
    /// 经销商合同ID
    /// </summary>
    public long DistributorContractId { get; set; }

    /// <summary>
    /// 经销商ID
    /// </summary>
    public long DistributorId { get; set; }

    /// <summary>
    /// 营业部ID
    /// </summary>
    public long CompBranchId { get; set; }

    /// <summary>
    /// 营业部名称
    /// </summary>
    public string CompBranchName { get; set; }

    /// <summary>
    /// 客户ID
    /// </summary>
    public long CustId { get; set; }

    /// <summary>
    /// 客户名称
    /// </summary>
    public string CustName { get; set; }

    /// <summary>
    /// 业务线ID
    /// </summary>
    public long? CustBussLineId { get; set; }
    /// <summary>
    /// 客户资料ID
    /// </summary>
    public long CustTypeId { get; set; }

    /// <summary>
    /// 客户资料名称
    /// </summary>
    public string CustTypeName { get; set; }

    /// <summary>
    /// 渠道类型ID
    /// </summary>
    public long CustChannelTypeId { get; set; }

    /// <summary>
    /// 渠道类型名称
    /// </summary>
    public string CustChannelTypeName { get; set; }

    /// <summary>
    /// 员工ID
    /// </summary>
    public long EmpId { get; set; }

    /// <summary>
    /// 员工姓名
    /// </summary>
    public string EmpName { get; set; }

    /// <summary>
    /// 员工电话号码
    /// </summary>
    public string EmpMobile { get; set; }

    /// <summary>
    /// 送货商ID
    /// </summary>
    public string DelId { get; set; }

    /// <summary>
    /// 送货商名称
    /// </summary>
    public string DeliverName { get; set; }

    /// <summary>
    /// 销售类型ID
    /// </summary>
    public string SaleTypeId { get; set; }
    /// <summary>
    /// Display name paired with SaleTypeId above. Both are strings here, unlike the numeric
    /// customer and branch IDs, so compare them as text.
    /// </summary>
    public string SaleTypeName { get; set; }

    /// <summary>
    /// 制单日期
    /// </summary>
    public DateTime ICBillDate { get; set; }

    /// <summary>
    /// 单据日期
    /// </summary>
    public DateTime DoBillDate { get; set; }

    /// <summary>
    /// 送货联系人
    /// </summary>
    public string DeliverContact { get; set; }

    /// <summary>
    /// 收货地址
    /// </summary>
    public string DeliverAddr { get; set; }

    /// <summary>
    /// 状态ID
    /// </summary>
    public string StatusId { get; set; }

    /// <summary>
    /// 状态名称
    /// </summary>
    public string StatusName { get; set; }

    /// <summary>
    /// 来源系统类型ID
    /// </summary>
    public string SourceSysTypeId { get; set; }

    /// <summary>
    /// 来源系统类型名称
    /// </summary>
    public string SourceSysTypeName { get; set; }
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
    public DateTime CheckDate { get; set; }

    /// <summary>
    /// 关联单号
    /// </summary>
    public string RefBillNo { get; set; }

    /// <summary>
    /// 批注
    /// </summary>
    public string Remark { get; set; }

    /// <summary>
    /// 总金额
    /// </summary>
    public decimal TotalAmount { get; set; }

    /// <summary>
    /// 基本单位总数量
    /// </summary>
    public decimal TotalBaseUnitQty { get; set; }
    /// <summary>
    /// 最小单位总数量
    /// </summary>
    public decimal TotalMinUnitQty { get; set; }
    /// <summary>
    /// 总重量
    /// </summary>
    public decimal TotalWeight { get; set; }
    /// <summary>
    /// 总赠送金额
    /// </summary>
    public decimal TotalGiveAmount { get; set; }
    /// <summary>
    /// 客户全路径
    /// </summary>
    public string CustFullAreaPath { get; set; }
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
    public DateTime LastPrintTime { get; set; }
    /// <summary>
    /// 应付金额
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

    /// <summary>
    /// sedo表的明细列表
    /// </summary>
    [JsonProperty("SeDoDetls")]
    public List<SedoOrderSearchDetailDto> Details { get; set; }

    /// <summary>
    /// 打印记录列表
    /// </summary>
    public List<SeDoPrintLogDto> SeDoPrintLogs { get; set; }
    /// <summary>
    /// 状态记录列表
    /// </summary>
    public List<SeDoStatusLogDto> SeDoStatusLogs { get; set; }
    /// <summary>
    /// 客户员工关系
    /// </summary>
    public List<CustomerEmployeeRelDto> CustEmpRels { get; set; }
    /// <summary>
    /// 客户联系人
    /// </summary>
    public List<CustomerAddressDto> CustContacts { get; set; }

    /// <summary>
    /// Name shown for the verification state. This type carries no matching status code.
    /// </summary>
    public string VerificationName { get; set; }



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
    /// OMS网点员工账号ID

    /// </summary>
    public long? GroupEmpId { get; set; }

    /// <summary>
    /// OMS网点员工账号名称

    /// </summary>
    public string GroupEmpName { get; set; }
    /// <summary>
    /// 配送费

    /// </summary>
    public decimal? DeliveryCost { get; set; }
    /// <summary>
    /// 地址ID
    /// </summary>
    public long? AddressId { get; set; }
    /// <summary>
    /// 结算客户ID
    /// </summary>
    public long SettleCustId { get; set; }

    /// <summary>
    /// 是否OMS订单
    /// </summary>
    public bool IsOms { get; set; }

    /// <summary>
    /// Plain backing field. The property below adds no logic, so it behaves like an auto-property
    /// and defaults to zero when the JSON omits it.
    /// </summary>
    private decimal _collectionAmount;

    /// <summary>
    /// Amount to collect on the order. Unlike DeliveryCost and GrossProfit it is non-nullable, so
    /// "not sent" and "zero" cannot be told apart.
    /// </summary>
    public decimal CollectionAmount
    {
        get => _collectionAmount;
        set => _collectionAmount = value;
    }

    /// <summary>
    /// 审核状态
    /// </summary>
    public int? PriceApprovalStatus { get; set; }
    /// <summary>
    /// 审核原因
    /// </summary>
    public string PriceApprovalContent { get; set; }
    /// <summary>
    /// 审核类型
    /// </summary>
    public string ApprovalTypeName { get; set; }
    /// <summary>
    /// 审核行数
    /// </summary>
    public int PriceApprovalTotal { get; set; }

    /// <summary>
    /// 审核完成行数
    /// </summary>
    public int PriceApprovalCount { get; set; }

    /// <summary>
    /// 毛利额
    /// </summary>
    public decimal? GrossProfit { get; set; }
    /// <summary>
    /// 折扣额
    /// </summary>
    public decimal? TotalDiscount { get; set; }
    /// <summary>
    /// 实收金额
    /// </summary>
    public decimal ReceiptAmount { get; set; }
    #endregion
}
