using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Stores.Extensions;
using Newtonsoft.Json;
using SQLite;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace LanvoBex.Mobile.Stores.Entity;

/// <summary>
/// SQLite-net maps every public property without Ignore to a column named after the property, so
/// renaming a property changes the stored column.
/// </summary>
[TableAttribute("sedo_order")]
public partial class SedoOrderEntity : BaseEntity<long>
{
    /// <summary>
    /// 生产批次
    /// </summary>
    public DateTime? AogDate { set; get; }

    /// <summary>
    /// 分公司名称
    /// </summary>
    public string CompBranchName { set; get; }

    /// <summary>
    /// 公司ID
    /// </summary>
    public long CompanyId { set; get; }

    /// <summary>
    /// 经销商合同ID
    /// </summary>
    public long DistributorContractId { set; get; }

    /// <summary>
    /// 经销商ID
    /// </summary>
    public long DistributorId { set; get; }

    /// <summary>
    /// 分公司ID
    /// </summary>
    public long CompBranchId { set; get; }

    /// <summary>
    /// 出库日期
    /// </summary>
    public DateTime DoBillDate { get; set; }

    /// <summary>
    /// 总金额
    /// </summary>
    public decimal TotalAmount { set; get; }

    /// <summary>
    /// 总品类数
    /// </summary>
    public decimal TotalProdCategoryQty { set; get; }

    /// <summary>
    /// 总件数
    /// </summary>
    public decimal TotalBaseUnitQty { set; get; }

    /// <summary>
    /// 总斤数
    /// </summary>
    public decimal TotalMinUnitQty { set; get; }

    /// <summary>
    /// 单据单号
    /// </summary>
    public string BillNo { get; set; }

    /// <summary>
    /// 客户ID
    /// </summary>
    public long CustId { set; get; }

    /// <summary>
    /// 客户名称
    /// </summary>
    public string CustName { set; get; }

    /// <summary>
    /// 客户业态
    /// </summary>
    public long? CustBussLineId { set; get; }

    /// <summary>
    /// 单据状态
    /// </summary>
    public int StatusId { set; get; }

    /// <summary>
    /// 单据状态名称
    /// </summary>
    public string StatusName { set; get; }

    /// <summary>
    /// 出库单子类型
    /// </summary>
    public long BillTypeSubId { set; get; }

    /// <summary>
    /// 出库单子类型名称
    /// </summary>
    public string BillTypeSubName { set; get; }

    /// <summary>
    /// 销售类型
    /// </summary>
    public string SaleTypeId { set; get; }

    /// <summary>
    /// 销售类型名称
    /// </summary>
    public string SaleTypeName { set; get; }

    /// <summary>
    /// 送货地址
    /// </summary>
    public string DeliverAddr { set; get; }

    /// <summary>
    /// 来源系统类型(OA或客户端)
    /// </summary>
    public string SourceSysTypeId { set; get; }

    /// <summary>
    /// 制单人员
    /// </summary>
    public long CreateUserId { set; get; }

    /// <summary>
    /// 制单人员名称
    /// </summary>
    public string CreateUserName { set; get; }

    /// <summary>
    /// 配送类型(SelfExtraction自提 AutomobileDistribution汽车配送)
    /// </summary>
    public string DeliveryType { set; get; }

    /// <summary>
    /// 收货人名称
    /// </summary>
    public string DeliverName { set; get; }

    /// <summary>
    /// 收货人联系方式
    /// </summary>
    public string DeliverContact { set; get; }

    /// <summary>
    /// 预计到达日期
    /// </summary>
    public DateTime? ICBillDate { set; get; }

    /// <summary>
    /// 成本折扣金额
    /// </summary>
    public decimal CostDiscountAmount { set; get; }

    /// <summary>
    /// 成本折扣备注
    /// </summary>
    public string CostDiscountRemark { set; get; }

    /// <summary>
    /// 备注
    /// </summary>
    public string Remark { set; get; }

    /// <summary>
    /// 总件数提成档位
    /// </summary>
    public int? WageRuleCount { set; get; }

    /// <summary>
    /// 提成金额
    /// </summary>
    public decimal? WageAmount { set; get; }

    /// <summary>
    /// 负责业务员
    /// </summary>
    public long EmpId { set; get; }

    /// <summary>
    /// 负责业务员名称
    /// </summary>
    public string EmpName { set; get; }

    /// <summary>
    /// 班组
    /// </summary>
    public long? GroupEmpId { set; get; }

    /// <summary>
    /// 班组名称
    /// </summary>
    public string GroupEmpName { set; get; }

    /// <summary>
    /// 信号链路
    /// </summary>
    public string EmployeeDeptName { set; get; }

    /// <summary>
    /// 配送费用
    /// </summary>
    public decimal? DeliveryCost { set; get; }

    /// <summary>
    /// 收货地址编码
    /// </summary>
    public long? AddressId { set; get; }

    /// <summary>
    /// 关联订单编码
    /// </summary>
    public long? OrderId { set; get; }

    /// <summary>
    /// 关联订单单号
    /// </summary>
    public string OrderNo { set; get; }

    /// <summary>
    /// 结算单位ID
    /// </summary>
    public long SettleCustId { set; get; }

    /// <summary>
    /// 是否OMS客户单
    /// </summary>
    public bool IsOms { set; get; }

    /// <summary>
    /// 是否经营户送货
    /// </summary>
    [SuppressMessage("Compiler", "CS1591:缺少对公共可见类型或成员的 XML 注释")]
    public bool IsDelivery { set; get; }

    /// <summary>
    /// 应收金额，用于自提的应收金额显示
    /// </summary>
    [SuppressMessage("Compiler", "CS1591:缺少对公共可见类型或成员的 XML 注释")]
    public decimal CollectionAmount { get; set; }

    /// <summary>
    /// 特批状态(未申请 NoApplied，待审批 ToBeApproved，已同意 Approved，已驳回 Rejected) （在职端订单“审批状态”使用）
    /// </summary>
    public PriceApprovalStatus PriceApprovalStatus { set; get; }

    /// <summary>
    /// 提交过审类型（折扣Discount，特价SpecialPrice，合同价ContractPrice）（在职端订单“审批状态”使用）
    /// </summary>
    public PriceApprovalType PriceApprovalType { get; set; }

    /// <summary>
    /// 特批备注（驳回原因）
    /// </summary>
    public string PriceApprovalContent { set; get; }

    /// <summary>
    /// 提交审批时的审批人id列表JSON
    /// </summary>
    public string PriceApprovalUserIdsJson { set; get; }

    /// <summary>
    /// 提交审批时的审批人id列表
    /// </summary>
    [Ignore]
    public List<long>? PriceApprovalUserIds
    {
        // Each read deserializes the stored JSON into a new list, so adding to or removing from
        // the returned list changes nothing stored; assign a list back through the setter to
        // persist it.
        get
        {
            // A column with no value reads as an empty list, so callers can enumerate the result
            // without a null check.
            if (PriceApprovalUserIdsJson.IsNull())
            {
                return new List<long>();
            }

            // Malformed JSON in the column makes Newtonsoft.Json throw here; the JSON text null
            // would come back as a null list rather than an empty one.
            return JsonConvert.DeserializeObject<List<long>>(PriceApprovalUserIdsJson);
        }
        set
        {
            // A null list is stored as an empty JSON array, so this setter never leaves the JSON
            // column without a value.
            if (value is null)
            {
                value = new List<long>();
            }

            // Only this JSON column is stored, because SQLite-net skips the list property marked
            // Ignore; for example, ids 3 and 7 are stored as [3,7].
            PriceApprovalUserIdsJson = JsonConvert.SerializeObject(value);
        }
    }

    /// <summary>
    /// 使用优惠券领域集（目前针对C端订单）
    /// </summary>
    [Ignore]
    public List<long>? CouponSetIds
    {
        // This follows the same rules as PriceApprovalUserIds: each read builds a fresh list from
        // CouponSetIdsJson, and edits to it are lost unless the list is assigned back.
        get
        {
            if (CouponSetIdsJson.IsNull())
            {
                return new List<long>();
            }

            // Malformed JSON throws here, and the JSON text null yields a null list.
            return JsonConvert.DeserializeObject<List<long>>(CouponSetIdsJson);
        }
        set
        {
            // A null list is stored as an empty JSON array, for example [], and reads back as an
            // empty list.
            if (value is null)
            {
                value = new List<long>();
            }

            // CouponSetIdsJson is the only stored form of these ids, because SQLite-net skips the
            // list property.
            CouponSetIdsJson = JsonConvert.SerializeObject(value);
        }
    }

    /// <summary>
    /// 使用优惠券领域集的Json字符串（目前针对C端订单）
    /// </summary>
    public string? CouponSetIdsJson { set; get; }

    /// <summary>
    /// 是否门店订单
    /// </summary>
    public bool IsShop { set; get; }

    /// <summary>
    /// 支付状态（对应门店订单）
    /// </summary>
    public PayStatusEnum? PayStatus { set; get; }

    /// <summary>
    /// 支付状态描述（对应门店订单）
    /// </summary>
    public string PayStatusDesc { set; get; }

    /// <summary>
    /// 支付时间（对应门店订单）
    /// </summary>
    public DateTime? PayTime { set; get; }

    /// <summary>
    /// 门店订单的状态（对应门店订单）
    /// </summary>
    public ShopOrderStatusEnum? ShopOrderStatus { set; get; }

    /// <summary>
    /// 优先等级:普通、加急、直接（对应门店订单）
    /// </summary>
    public SedoOrderPriority? Priority { get; set; }

    /// <summary>
    /// 唯一编码（对应门店订单）
    /// </summary>
    public string? UniqueId { get; set; }

    /// <summary>
    /// 付款方式（对应门店订单）
    /// </summary>
    public PayMethodEnum? PayType { set; get; }

    /// <summary>
    /// 门店订单核销状态
    /// </summary>
    public int? VerificationStatus { set; get; }

    /// <summary>
    /// 门店订单核销状态名称
    /// </summary>
    public string? VerificationStatusName { set; get; }

    /// <summary>
    /// 线上支付总额
    /// </summary>
    public decimal ReceiptAmount { get; set; }

    public int BillStatus { get; set; }

    public long CustomerId { get; set; }

    public long DoerstoreId { get; set; }

    public bool IsMainOrder { get; set; }

    public DateTime ReBillDate { get; set; }

    public string SaleOperateMode { get; set; }

    public int Status { get; set; }
}
