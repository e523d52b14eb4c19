using System;
using System.Collections.Generic;
using LanvoBex.Mobile.Data.Enums;

namespace LanvoBex.Mobile.Data.Models.Sedo;

/// <summary>
/// 分公司独立客户下单
/// </summary>
public class SubsidiaryOrderInfoDto : SubsidiaryOrderBaseDto
{
    /// <summary>
    /// Id
    /// </summary>
    public long Id { get; set; }

    /// <summary>
    /// 主销售订单
    /// </summary>
    public long SedoId { get; set; }

    /// <summary>
    /// 子销售单号
    /// </summary>
    public string BillNo { get; set; }

    /// <summary>
    /// 单据状态(审核状态)
    /// </summary>
    public int BillStatus { get; set; }

    /// <summary>
    /// 审核操作员Id
    /// </summary>
    public long AuditUserId { get; set; }

    /// <summary>
    /// 审核时间
    /// </summary>
    public DateTime? AuditTime { get; set; }

    /// <summary>
    /// 制单操作员Id
    /// </summary>
    public long ICUserId { get; set; }

    /// <summary>
    /// 制单时间
    /// </summary>
    public DateTime? ICBillDate { get; set; }

    /// <summary>
    /// 移仓类型子类Id
    /// </summary>
    public long MoveTypeSubId { get; set; }

    /// <summary>
    /// 是否分配
    /// </summary>
    public bool IsAllocated { get; set; }

    #region 供应商相关
    /// <summary>
    /// 供应商Id
    /// </summary>
    public long CompanyId { get; set; }

    /// <summary>
    /// 供应商名称
    /// </summary>
    public string CompanyName { get; set; }

    /// <summary>
    /// 经销商合同Id
    /// </summary>
    public long DistributorContractId { get; set; }

    /// <summary>
    /// 经销商合同名称
    /// </summary>
    public string DistributorContractName { get; set; }

    /// <summary>
    /// 经销商Id
    /// </summary>
    public long DistributorId { get; set; }

    /// <summary>
    /// 经销商名称
    /// </summary>
    public string DistributorName { get; set; }
    #endregion

    #region 分、子公司营业部相关
    /// <summary>
    /// 分子公司营业部Id
    /// </summary>
    public long BranchId { get; set; }
    #endregion

    #region 终端及分公司独立用户相关
    /// <summary>
    /// 终端客户Id
    /// </summary>
    public long TerminalCustId { get; set; }

    /// <summary>
    /// 终端客户编码
    /// </summary>
    public string TerminalCustCode { get; set; }

    /// <summary>
    /// 终端客户名称
    /// </summary>
    public string TerminalCustName { get; set; }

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
    /// 业务线Id
    /// </summary>
    public long BussLineId { get; set; }

    /// <summary>
    /// 渠道类型Id
    /// </summary>
    public long CustChannelTypeId { get; set; }

    /// <summary>
    /// 终端客户是否自有品牌客户
    /// </summary>
    public bool CustIsWelnoto { get; set; }

    /// <summary>
    /// 客户资料类型
    /// </summary>
    public long CustTypeId { get; set; }

    /// <summary>
    /// 结算客户ID（用于应收欠款核算）
    /// </summary>
    public long SettleCustId
    {
        // Plain auto-accessors with no validation. Zero means no settlement customer is set.
        get;
        set;
    }

    /// <summary>
    /// 结算客户名称
    /// </summary>
    public string SettleCustName
    {
        // Plain auto-accessors, so this can be null when the backend leaves it out.
        get;
        set;
    }
    #endregion

    #region 分公司营业员
    /// <summary>
    /// 分公司营业员
    /// </summary>
    public long EmpId { get; set; }
    #endregion

    #region 联系人相关
    /// <summary>
    /// CustAddrId
    /// </summary>
    public long AddressId { get; set; }

    /// <summary>
    /// 联系地址
    /// </summary>
    public string Address { get; set; }

    /// <summary>
    /// 联系人
    /// </summary>
    public string Contactor { get; set; }

    /// <summary>
    /// 联系人电话
    /// </summary>
    public string TelePhone { get; set; }
    #endregion

    #region 送货相关
    /// <summary>
    /// 配送方式
    /// </summary>
    public string DeliveryType { get; set; }

    /// <summary>
    /// 关联单号
    /// </summary>
    public string RefBillNo { get; set; }

    /// <summary>
    /// 司机Id
    /// </summary>
    public long DriverId { get; set; }

    /// <summary>
    /// 送货日期
    /// </summary>
    public DateTime? DeliveryDate { get; set; }
    #endregion

    #region 订单聚合数量金额
    /// <summary>
    /// 总重量
    /// </summary>
    public decimal TotalWeight { get; set; }

    /// <summary>
    /// 总数量
    /// </summary>
    public decimal TotalQty { get; set; }

    /// <summary>
    /// 总基本单位数量
    /// </summary>
    public decimal TotalBaseUnitQty { get; set; }

    /// <summary>
    /// 总最小单位数量
    /// </summary>
    public decimal TotalMinUnitQty { get; set; }

    /// <summary>
    /// 总金额
    /// </summary>
    public decimal TotalAmount { get; set; }

    /// <summary>
    /// 总折扣金额
    /// </summary>
    public decimal TotalDiscountAmount { get; set; }

    /// <summary>
    /// 订单应付金额
    /// </summary>
    public decimal OrderPayableAmount { get; set; }

    /// <summary>
    /// 运费
    /// </summary>
    public decimal DeliveryCost { get; set; }

    /// <summary>
    /// 成本优惠凭证和原因
    /// </summary>
    public string CostDiscountRemark { get; set; }

    #endregion

    #region OMS相关

    /// <summary>
    /// 送货状态
    /// </summary>
    public int DeliveryStatus { get; set; }

    /// <summary>
    /// 营业部名称
    /// </summary>
    public string BranchName { get; set; }

    /// <summary>
    /// 营业部地址
    /// </summary>
    public string BranchAddress { get; set; }

    /// <summary>
    /// 营业部固电
    /// </summary>
    public string BranchTelephone { get; set; }

    /// <summary>
    /// 营业部手机
    /// </summary>
    public string BranchMobile { get; set; }
    #endregion

    #region 显示相关
    /// <summary>
    /// 网点ID
    /// </summary>
    public long MdpId { get; set; }

    /// <summary>
    /// 子单据类型名称
    /// </summary>
    public string BillTypeSubName { get; set; }

    /// <summary>
    /// 单据状态Name
    /// </summary>
    public string BillStatusName => ((BillStatusEnum)BillStatus).GetDescription();

    /// <summary>
    /// 送货状态名称
    /// </summary>
    public string DeliveryStatusName { get; set; }

    /// <summary>
    /// 业务线编码
    /// </summary>
    public string BussLineCode { get; set; }

    /// <summary>
    /// 业务线名称
    /// </summary>
    public string BussLineName { get; set; }

    /// <summary>
    /// 渠道类型编码
    /// </summary>
    public string CustChannelTypeCode { get; set; }

    /// <summary>
    /// 渠道类型名称
    /// </summary>
    public string CustChannelTypeName { get; set; }

    /// <summary>
    /// 客户资料名称
    /// </summary>
    public string CustTypeName { get; set; }

    /// <summary>
    /// 客户自定义类型名称
    /// </summary>
    public string CustDefinedTypeName { get; set; }

    /// <summary>
    /// 销售类型名称
    /// </summary>
    public string SaleTypeName { get; set; }

    /// <summary>
    /// 分公司营业员名称
    /// </summary>
    public string EmpName { get; set; }

    /// <summary>
    /// 配送方式名称
    /// </summary>
    public string DeliveryTypeName { get; set; }

    /// <summary>
    /// 来源系统类型名称
    /// </summary>
    public string SourceSysTypeName => SourceSysType.GetDescription();

    /// <summary>
    /// 总赠送金额
    /// </summary>
    public decimal TotalGiveAmount { get; set; }
    #endregion

    #region 系统附加相关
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
    public DateTime? CreateTime { get; set; }

    /// <summary>
    /// 修改人
    /// </summary>
    public long ModifyUserId { get; set; }

    /// <summary>
    /// 修改人名称
    /// </summary>
    public string ModifyUserName { get; set; }

    /// <summary>
    /// 修改时间
    /// </summary>
    public DateTime? ModifyTime { get; set; }

    /// <summary>
    /// 打印次数
    /// </summary>
    public int PrintCount { get; set; }

    /// <summary>
    /// 是否打印
    /// </summary>
    public bool IsPrint { get; set; }

    /// <summary>
    /// 最后打印用户Id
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
    /// 审核操作员名称
    /// </summary>
    public string AuditUserName { get; set; }

    /// <summary>
    /// 记账日期
    /// </summary>
    public DateTime? AccountDate { get; set; }

    /// <summary>
    /// 制单操作人名称
    /// </summary>
    public string ICUserName { get; set; }

    /// <summary>
    /// 制单时间
    /// </summary>
    public DateTime? ICOperateTime { get; set; }

    /// <summary>
    /// 反单据id
    /// </summary>
    public long? ReverseBillId { get; set; }

    /// <summary>
    /// 反单据号
    /// </summary>
    public string ReverseBillNo { get; set; }

    /// <summary>
    /// 反结单操作时间
    /// </summary>
    public DateTime? ReverseOperateTime { get; set; }

    /// <summary>
    /// 反单据日期
    /// </summary>
    public DateTime? ReverseDate { get; set; }

    /// <summary>
    /// 装配地址
    /// </summary>
    public string AssemblyAddress { get; set; }

    /// <summary>
    /// 司机姓名
    /// </summary>
    public string DriverName { get; set; }

    /// <summary>
    /// 物流司机ID
    /// </summary>
    public long? DeliveryDriverId { get; set; }

    /// <summary>
    /// 物流司机姓名
    /// </summary>
    public string DeliveryDriverName { get; set; }

    /// <summary>
    /// 有无料单
    /// </summary>
    public bool? IsTurn { get; set; }

    /// <summary>
    /// 其他销售类型
    /// </summary>
    public string OtherSaleTypeDesc { get; set; }

    /// <summary>
    /// 出库类型名称
    /// </summary>
    public string MoveTypeSubName { get; set; }

    /// <summary>
    /// 送货路线ID
    /// </summary>
    public long SaleRouteId { get; set; }

    /// <summary>
    /// 送货路线名称
    /// </summary>
    public string SaleRouteName { get; set; }

    /// <summary>
    /// 作业结果描述
    /// </summary>
    public string JobResult { get; set; }

    /// <summary>
    /// 配送单单号集合,仅上传拆单作业使用
    /// </summary>
    public List<string> DeliveryBillNoList { get; set; }
    #endregion

    #region 线下创建增加字段
    /// <summary>
    /// 核验额度状态
    /// </summary>
    public int? VerificationStatus { get; set; }
    /// <summary>
    /// 核验额度状态名称
    /// </summary>
    public string VerificationStatusName { get; set; }
    /// <summary>
    /// 实收金额
    /// </summary>
    public decimal? ReceiptAmount { get; set; }

    /// <summary>
    /// 结算客户编码
    /// </summary>
    public string SettleCustCode { get; set; }

    /// <summary>
    /// 员工部门名称
    /// </summary>
    public string EmployeeDeptName { get; set; }


    /// <summary>
    /// 是否计算工资
    /// </summary>
    public bool? IsCalculateWage { get; set; }
    /// <summary>
    /// 是否自动结算
    /// </summary>
    public bool? IsAutoAccount { get; set; }
    /// <summary>
    /// 客户联系人名称
    /// </summary>
    public string CustomerContactor { get; set; }


    /// <summary>
    /// 销售单类型：1代表零售单，2代表批发单
    /// </summary>
    public int? Type { get; set; }

    /// <summary>
    /// 客户简称
    /// </summary>
    public string SimpleName { get; set; }
    /// <summary>
    /// 是否控制账期
    /// </summary>
    public bool? IsControlPayment { get; set; }
    /// <summary>
    /// 账期天数
    /// </summary>
    public decimal? PaymentDays { get; set; }
    #endregion

    /// <summary>
    /// 订单明细
    /// </summary>
    public List<SubsidiaryOrderDetailDto> Details { get; set; }

    /// <summary>
    ///大米或面粉由分、子公司营业部名称
    /// </summary>
    public string RiceOrFlourByBranchName { get; set; }

    /// <summary>
    ///大米或面粉由分、子公司营业部ID
    /// </summary>
    public long RiceOrFlourByBranchId { get; set; }
}
