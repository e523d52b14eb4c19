using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using LanvoBex.Mobile.Data.Enums;

namespace LanvoBex.Mobile.Data.Models.Sedo
{
    /// <summary>
    /// Edit/return shape of one outbound order header, with its lines, print logs, status logs,
    /// manager links and contacts; the id type comes from BaseDto&lt;long&gt;. Keys missing from
    /// the JSON leave longs and decimals at 0 and DateTimes at DateTime.MinValue, so 0 cannot be
    /// told apart from "not sent". A JSON null for a non-nullable DateTime such as CheckDate makes
    /// Newtonsoft.Json fail the whole object. Nullable members (CustBussLineId, AogDate, OrderId,
    /// SettleCustId, Priority) stay null instead. Every list stays null when its key is missing, so
    /// check SeDoDetls and the log lists before enumerating them. IsSubsidiaryCust is an exact
    /// ordinal match on the string "1024", so " 1024" or "01024" give false. SedoOrderItemDto holds
    /// the same field as a long.
    /// </summary>
    public class SeDoEditRetDto : BaseDto<long>, INotifyPropertyChanged
    {
        /// <summary>
        /// Hidden from the debugger's variable view, so only CollectionAmount appears there.
        /// Newtonsoft.Json skips private fields by default, so the JSON key is CollectionAmount and
        /// not this field.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private decimal collectionAmount = default;

        /// <summary>
        /// 单号
        /// </summary>
        public string BillNo { get; set; }
        /// <summary>
        /// sedo扩展
        /// </summary>
        public SedoExtDto SedoExt { get; set; }
        /// <summary>
        /// 子单据类型
        /// </summary>
        public long BillTypeSubId { get; set; }
        /// <summary>
        /// 子单据类型名
        /// </summary>
        public string BillTypeSubName { get; set; }

        /// <summary>
        /// 公司Id
        /// </summary>
        public long CompanyId { get; set; }

        /// <summary>
        /// 经销商合同ID
        /// </summary>
        public long DistributorContractId { get; set; }

        /// <summary>
        /// 经销商Id
        /// </summary>
        public long DistributorId { get; set; }

        /// <summary>
        /// 分公司Id
        /// </summary>
        public long CompBranchId { get; set; }

        /// <summary>
        /// 分公司名
        /// </summary>
        public string CompBranchName { get; set; }

        /// <summary>
        /// 客户Id
        /// </summary>
        public long CustId { get; set; }

        /// <summary>
        /// 客户名
        /// </summary>
        public string CustName { get; set; }

        /// <summary>
        /// 客户业务线Id
        /// </summary>
        public long? CustBussLineId { get; set; }

        /// <summary>
        /// 客户类型Id
        /// </summary>
        public long CustTypeId { get; set; }

        /// <summary>
        /// 客户类型名
        /// </summary>
        public string CustTypeName { get; set; }

        /// <summary>
        /// 客户渠道类型Id
        /// </summary>
        public long CustChannelTypeId { get; set; }

        /// <summary>
        /// 客户渠道类型名
        /// </summary>
        public string CustChannelTypeName { get; set; }

        /// <summary>
        /// 员工Id
        /// </summary>
        public long EmpId { get; set; }

        /// <summary>
        /// 员工名
        /// </summary>
        public string EmpName { get; set; }

        /// <summary>
        /// 员工手机号
        /// </summary>
        public string EmpMobile { get; set; }

        /// <summary>
        /// 送货方式
        /// </summary>
        public string DelId { get; set; }

        /// <summary>
        /// 送货方式
        /// </summary>
        public string DeliverName { get; set; }

        /// <summary>
        /// 销售类型
        /// </summary>
        public string SaleTypeId { get; set; }

        /// <summary>
        /// 销售类型
        /// </summary>
        public string SaleTypeName { get; set; }

        /// <summary>
        /// 单据日期
        /// </summary>
        public DateTime ICBillDate { get; set; }

        /// <summary>
        /// 发货日期
        /// </summary>
        public DateTime DoBillDate { get; set; }

        /// <summary>
        /// 联系人、联系电话
        /// </summary>
        public string DeliverContact { get; set; }

        /// <summary>
        /// 收货地址
        /// </summary>
        public string DeliverAddr { get; set; }

        /// <summary>
        /// 单据状态
        /// </summary>
        public int StatusId { get; set; }

        /// <summary>
        /// 单据状态名
        /// </summary>
        public string StatusName { get; set; }

        /// <summary>
        /// 来源系统类型
        /// </summary>
        public string SourceSysTypeId { get; set; }
        /// <summary>
        /// 来源系统类型
        /// </summary>
        public string SourceSysTypeName { get; set; }

        /// <summary>
        /// 审核发货员Id
        /// </summary>
        public long CheckUserId { get; set; }

        /// <summary>
        /// 审核发货员名
        /// </summary>
        public string CheckUserName { get; set; }

        /// <summary>
        /// 审核发货时间
        /// </summary>
        public DateTime CheckDate { get; set; }

        /// <summary>
        /// 参考单号
        /// </summary>
        public string RefBillNo { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 总金额
        /// </summary>
        public decimal TotalAmount { get; set; }

        /// <summary>
        /// 总基本单位数量
        /// </summary>
        public decimal TotalBaseUnitQty { get; set; }

        /// <summary>
        /// 总小单位数量
        /// </summary>
        public decimal TotalMinUnitQty { get; set; }

        /// <summary>
        /// 总重量数量
        /// </summary>
        public decimal TotalWeight { get; set; }

        /// <summary>
        /// 总赠送金额
        /// </summary>
        public decimal TotalGiveAmount { get; set; }

        /// <summary>
        /// 客户地区路径
        /// </summary>
        public string CustFullAreaPath { get; set; }

        /// <summary>
        /// 最后打印人ID
        /// </summary>
        public long LastPrintUserId { get; set; }

        /// <summary>
        /// 最后打印人名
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
        /// 费用分摊金额
        /// </summary>
        public decimal CostDiscountAmount { get;set; }

        /// <summary>
        /// 费用分摊说明
        /// </summary>
        public string CostDiscountRemark { get; set; }

        /// <summary>
        /// 优惠券Ids
        /// </summary>
        public List<long> CouponSetIds { get; set; }

        /// <summary>
        /// 配送费
        /// </summary>
        public decimal DeliveryCost { get; set; }

        /// <summary>
        /// 配送方式
        /// </summary>
        public string DeliveryType { get; set; }

        /// <summary>
        /// 预计收货日期
        /// </summary>
        public DateTime? AogDate { get; set; }

        /// <summary>
        /// 订单明细列表
        /// </summary>
        public List<SeDoDetlEditRetDto> SeDoDetls { get; set; }

        /// <summary>
        /// 订单打印日志
        /// </summary>
        public List<SeDoPrintLogDto> SeDoPrintLogs { get; set; }

        /// <summary>
        /// 订单状态变化日志
        /// </summary>
        public List<SeDoStatusLogDto> SeDoStatusLogs { get; set; }

        /// <summary>
        /// 业务经理关系
        /// </summary>
        public List<CustomerEmployeeRelCreateOrUpdateDto> CustEmpRels { get; set; }

        /// <summary>
        /// 客户联系人
        /// </summary>
        public List<CustomerContactCreateOrUpdateDto> CustContacts { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Reads and writes collectionAmount directly. It reads 0 until it is set or deserialized.
        /// </summary>
        public decimal CollectionAmount
        {
            get => collectionAmount;
            set
            {
                collectionAmount = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(CollectionAmount)));
            }
        }

        /// <summary>
        /// 验收名称
        /// </summary>
        public string VerificationName { get; set; }

        /// <summary>
        /// 订单Id
        /// </summary>
        public long? OrderId { get; set; }

        /// <summary>
        /// 订单号
        /// </summary>
        public string OrderNo { get; set; }

        /// <summary>
        /// 分支客户
        /// </summary>
        public bool IsSubsidiaryCust => SourceSysTypeId == "1024";

        /// <summary>
        /// 送货地址id
        /// </summary>
        public long AddressId { get; set; }

        /// <summary>
        /// 结算客户
        /// </summary>
        public long? SettleCustId { get; set; }

        /// <summary>
        /// 出库单是否配送
        /// </summary>
        public bool IsDelivery { get; set; }

        /// <summary>
        /// 优先级别
        /// </summary>
        public SedoOrderPriority? Priority { get; set; }

        /// <summary>
        /// 订单实收金额
        /// </summary>
        public decimal ReceiptAmount { get; set; }
    }
}
