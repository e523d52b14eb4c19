using System;
using System.Collections.Generic;
using LanvoBex.Mobile.Data.Enums;
using Newtonsoft.Json;

namespace LanvoBex.Mobile.Data.Models.Sedo
{
    /// <summary>
    /// Payload for creating or updating a delivery order, its product lines and its pricing
    /// approval. Several setters copy their value into a second property so both names carry it.
    /// </summary>
    public class SeDoCreateOrUpdateDto
    {
        /// <summary>
        /// 系统识别码
        /// </summary>
        public long SfaId { get; set; }

        /// <summary>
        /// 错误信息
        /// </summary>
        public string ErrorMsg { get; set; }

        /// <summary>
        /// 单据ID
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// 单据编号
        /// </summary>
        public string BillNo { get; set; }

        /// <summary>
        /// 配送方式ID
        /// </summary>
        public long? BillTypeSubId { get; set; }

        /// <summary>
        /// 扩展单据属性  现在用于配送单的服务商 运单
        /// </summary>
        public SedoExtDto SedoExt { get; set; }

        /// <summary>
        /// 公司Id
        /// </summary>
        public long? CompanyId { get; set; }

        /// <summary>
        /// 经销商Id
        /// </summary>
        public long? DistributorId { get; set; }

        /// <summary>
        /// 经销商分销合同Id
        /// </summary>
        public long? DistributorContractId { get; set; }

        /// <summary>
        /// 公司分公司Id
        /// </summary>
        public long? CompBranchId
        {
            // Reading returns only the backing field, so a later direct write to BranchId does not
            // change this value.
            get => _compBranchId;
            set
            {
                // Setting CompBranchId also overwrites BranchId, null included. Set BranchId after
                // this property if the two must differ, or the value here replaces it.
                _compBranchId = value;
                BranchId = value;
            }
        }

        /// <summary>
        /// 分公司Id
        /// </summary>
        public long? BranchId { get; set; }

        /// <summary>
        /// 客户ID
        /// </summary>
        public long? CustId { get; set; }

        /// <summary>
        /// 客户名称
        /// </summary>
        public string CustName { get; set; }

        /// <summary>
        /// 送货地址
        /// </summary>
        public string DeliverAddr { get; set; }

        /// <summary>
        /// 客户地址ID
        /// </summary>
        public long AddressId { get; set; }

        /// <summary>
        /// 单据日期(不可以重复订货)
        /// </summary>
        public DateTime? ICBillDate { get; set; }

        /// <summary>
        /// 配送日期
        /// </summary>
        public DateTime? DoBillDate { get; set; }

        /// <summary>
        /// 审核人ID
        /// </summary>
        public long? CheckUserId { get; set; }

        /// <summary>
        /// 审核日期
        /// </summary>
        public DateTime? CheckDate { get; set; }

        /// <summary>
        /// 配送员ID
        /// </summary>
        public long? EmpId { get; set; }

        /// <summary>
        /// 司机信息
        /// </summary>
        public string DelId { get; set; }

        /// <summary>
        /// 源单编号
        /// </summary>
        public string RefBillNo { get; set; }

        /// <summary>
        /// 配送联系人
        /// </summary>
        public string DeliverContact { get; set; }

        /// <summary>
        /// 销售币别ID
        /// </summary>
        public long? CurrId { get; set; }
        /// <summary>
        /// Backing fields for the two properties whose setters mirror into a second property.
        /// </summary>
        private long? _compBranchId;
        private string _saleTypeId;

        /// <summary>
        /// 销售类型
        /// </summary>
        public string SaleTypeId
        {
            // Reading returns only the backing field; SaleType can hold something else if it was
            // assigned afterwards.
            get => _saleTypeId;
            set
            {
                // Every assignment to SaleTypeId replaces SaleType with the same string, so a sale
                // type name set earlier is lost. Assign SaleType last to keep a separate name.
                _saleTypeId = value;
                SaleType = value;
            }
        }

        /// <summary>
        /// 销售类型(名称)
        /// </summary>
        public string SaleType { get; set; }

        /// <summary>
        /// 来源系统类型ID
        /// </summary>
        public long? SourceSysTypeId { get; set; }

        /// <summary>
        /// 单据状态ID
        /// </summary>
        public long? StatusId { get; set; }

        /// <summary>
        /// 原单Id
        /// </summary>
        public long? ReverseBillId { get; set; }

        /// <summary>
        /// 原单编号
        /// </summary>
        public string ReverseBillNo { get; set; }

        /// <summary>
        /// 整单配送价格
        /// </summary>
        public decimal? TotalAmount { get; set; }

        /// <summary>
        /// 总实收金额
        /// </summary>
        public decimal PayableAmount { get; set; }

        /// <summary>
        /// 费用
        /// </summary>
        public decimal? CostDiscountAmount { get; set; }

        /// <summary>
        /// 费用备注
        /// </summary>
        public string CostDiscountRemark { get; set; }

        /// <summary>
        /// 配送费
        /// </summary>
        public decimal DeliveryCost { get; set; }

        /// <summary>
        /// 总基本单位数
        /// </summary>
        public decimal? TotalBaseUnitQty { get; set; }

        /// <summary>
        /// 合计最小单位数量
        /// </summary>
        public decimal? TotalMinUnitQty { get; set; }

        /// <summary>
        /// 总重量
        /// </summary>
        public decimal? TotalWeight { get; set; }

        /// <summary>
        /// 是否打印过
        /// </summary>
        public bool? IsPrint { get; set; }

        /// <summary>
        /// 打印次数
        /// </summary>
        public int? PrintTimes { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 配送单商品明细
        /// </summary>
        public List<SeDoDetlCreateOrUpdateDto> SeDoDetls { get; set; }

        /// <summary>
        /// 是否接口使用
        /// </summary>
        public bool? IsInterfaceUse { get; set; }

        /// <summary>
        /// 关联订单id
        /// </summary>
        public long? OrderId { get; set; }

        /// <summary>
        /// 关联订单
        /// </summary>
        public string OrderNo { get; set; }

        /// <summary>
        /// 是否是子客户
        /// </summary>
        public bool IsSubsidiaryCust { get; set; }

        /// <summary>
		/// 业务线
		/// </summary>
		public long BussLineId { get; set; }

        /// <summary>
        /// 结算客户Id
        /// </summary>
        public long? SettleCustId { get; set; }

        /// <summary>
        /// 代收货款金额
        /// </summary>
        public decimal CollectionAmount { get; set; } = default;

        /// <summary>
        /// Timestamps travel with the payload in both directions and may be null on a new order.
        /// </summary>
        public DateTime? CreateTime { get; set; }
        public DateTime? ModifyTime { get; set; }

        /// <summary>
        /// Excluded from JSON by Newtonsoft, so the creator id is never sent or read here and stays
        /// client-side only.
        /// </summary>
        [JsonIgnore]
        public long CreateUserId { get; set; }

        /// <summary>
        /// Excluded from JSON like CreateUserId; set it in code when it is needed.
        /// </summary>
        [JsonIgnore]
        public string CreateUserName { get; set; }

        /// <summary>
        /// 订单扩展信息
        /// </summary>
        public OrderAppExtDto AppExt { get; set; }
        /// <summary>
        /// 价格审批类型
        /// </summary>
        public PriceApprovalType PriceApprovalType { get; set; }


        /// <summary>
        /// 期货订单 预计到货日期
        /// </summary>
        public DateTime? AogDate { get; set; }

        /// <summary>
        /// 价格审批状态
        /// </summary>
        public PriceApprovalStatus PriceApprovalStatus { get; set; }

        /// <summary>
        /// 价格审批内容(可修改字段：保质期-比保级别
        /// </summary>
        public string PriceApprovalContent { get; set; }

        /// <summary>
        /// 审批人id
        /// </summary>
        public List<long> PriceApprovalUserIds { get; set; }
        /// <summary>
        /// 订单优先级
        /// </summary>
        public SedoOrderPriority? Priority { get; set; }
        /// <summary>
        /// 是否来自OMS
        /// </summary>
        public bool IsOms { get; set; }
        /// <summary>
        /// 优惠券集合Id
        /// </summary>
        public List<long> CouponSetIds { get; set; }

        /// <summary>
        /// 实际收款金额
        /// </summary>
        public decimal ReceiptAmount { get; set; }

        /// <summary>
        /// 是否忽略校验
        /// </summary>
        public bool IgnoreValidation { get; set; } = false;

        public long FromId { get; set; }
    }

    /// <summary>
    /// 配送日期模型
    /// </summary>
    public class SeDoDateParam
    {
        /// <summary>
        /// Either end may be null, leaving that side of the range open.
        /// </summary>
        public DateTime? StartDate { get; set; }

        /// <summary>
        /// Both ends are nullable; the model itself does not check that EndDate falls after
        /// StartDate.
        /// </summary>
        public DateTime? EndDate { get; set; }
    }
}
