using LanvoBex.Mobile.Data.Enums;
using System;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Models.SaleOrder
{
    /// <summary>
    /// Header sent when creating or editing a sale order. Id and SfaId identify the record, and
    /// ErrorMsg carries a per-order error message back to the caller.
    /// </summary>
    public class SaleOrderCreateOrUpdateDto
    {
        /// <summary>
        /// This is a non-nullable long, so if it is left unset it serializes as 0 rather than being
        /// omitted.
        /// </summary>
        public long SfaId { get; set; }

        /// <summary>
        /// This is a plain string and nothing here sets it. When it is null it is still written to
        /// the JSON as null unless the serializer settings drop nulls.
        /// </summary>
        public string ErrorMsg { get; set; }

        /// <summary>
        /// When the value is 0 the record is presumably new. The shown code does not enforce that,
        /// so the reading rests only on the DTO's create-or-update role.
        /// </summary>
        public long Id { get; set; }
        /// <summary>
        /// 单据编号
        /// </summary>
        public string BillNo { get; set; }
        
        /// <summary>
        /// 执行PromotionUtils.ApplyBillPricePromotion方法，TransactionalTipResul中Msg 传到FoctoryOrderCreateOrUpdateDto.PriceApprovalContent
        /// </summary>
        public string PriceApprovalContent { get; set; }

        /// <summary>
        /// These are the order-level promotion and price-approval flags. When the property is null,
        /// no extension object is sent.
        /// </summary>
        public SaleOrderExtDto SaleOrderExt { get; set; }
        /// <summary>
        /// 单据类型
        /// </summary>
        public long? BillTypeSubId { get; set; }
        /// <summary>
        /// 公司ID
        /// </summary>
        public long? CompanyId { get; set; }

        /// <summary>
        /// 经销商Id
        /// </summary>
        public long? DistributorId { get; set; }
        /// <summary>
        /// 经销商拜访合同主键
        /// </summary>
        public long? DistributorContractId { get; set; }

        /// <summary>
        /// This is the backing field for CompBranchId. Nothing writes to it directly, so that the
        /// BranchId mirror stays in step.
        /// </summary>
        private long? _compBranchId;
        /// <summary>
        /// 配送机构
        /// </summary>
        public long? CompBranchId
        {
            // The getter returns only the backing field. Writing BranchId afterwards does not
            // change what CompBranchId reports.
            get { return _compBranchId; }
            // Every assignment, including one made by the JSON deserializer, also overwrites
            // BranchId. Setting CompBranchId = 5 therefore leaves BranchId = 5 as well. If the
            // JSON contains both keys, whichever is assigned last wins.
            set { _compBranchId = value; BranchId = value; }
        }

        /// <summary>
        /// 配送机构ID
        /// </summary>
        public long? BranchId { get; set; }
        /// <summary>
        /// 送货门店
        /// </summary>
        public long? CustId { get; set; }
        /// <summary>
        /// 送货门店
        /// </summary>
        public string CustName { get; set; }

        /// <summary>
        /// 送货地址
        /// </summary>
        public string DeliverAddr { get; set; }
        /// <summary>
        /// 地址Id
        /// </summary>
        public long AddressId { get; set; }

        /// <summary>
        /// 销售单据日期
        /// </summary>
        public DateTime? ICBillDate { get; set; }

        /// <summary>
        /// 配送日期
        /// </summary>
        public DateTime? DoBillDate { get; set; }
        /// <summary>
        /// 审核人Id
        /// </summary>
        public long? CheckUserId { get; set; }
        /// <summary>
        /// 审核日期
        /// </summary>
        public DateTime? CheckDate { get; set; }

        /// <summary>
        /// 业务员ID
        /// </summary>
        public long? EmpId { get; set; }


        /// <summary>
        /// 联系人
        /// </summary>
        public string DelId { get; set; }


        /// <summary>
        /// 业务参考单号
        /// </summary>
        public string RefBillNo { get; set; }


        /// <summary>
        /// 微信群名
        /// </summary>
        public string DeliverContact { get; set; }

        /// <summary>
        /// 币种
        /// </summary>
        public long? CurrId { get; set; }

        /// <summary>
        /// This is the backing field for SaleTypeId. SaleType is kept as a copy through the setter
        /// below.
        /// </summary>
        private string _saleTypeId;
        /// <summary>
        /// 销售类型
        /// </summary>
        public string SaleTypeId 
        {
            // The getter reads only the backing field. A later direct write to SaleType can make
            // the two values diverge.
            get { return _saleTypeId; }
            // Setting SaleTypeId also copies the value into SaleType, so callers that read either
            // name see the same code. Assigning null clears both.
            set { _saleTypeId = value; SaleType = value; }
        }

        /// <summary>
        /// 销售类型
        /// </summary>
        public string SaleType { get; set; }

        /// <summary>
        /// 来源系统
        /// </summary>
        public long? SourceSysTypeId { get; set; }


        /// <summary>
        /// 订单状态逻辑类型
        /// </summary>
        public long? StatusId { get; set; }

        /// <summary>
        /// 冲抵单单据ID
        /// </summary>
        public long? ReverseBillId { get; set; }
        /// <summary>
        /// 冲抵单单据ID
        /// </summary>
        public string ReverseBillNo { get; set; }


        /// <summary>
        /// 成交金额
        /// </summary>
        public decimal? TotalAmount { get; set; }

        /// <summary>
        /// 应收金额
        /// </summary>
        public decimal PayableAmount { get; set; }

        /// <summary>
        /// 费用折扣
        /// </summary>
        public decimal? CostDiscountAmount { get; set; }

        /// <summary>
        /// 费用折扣描述
        /// </summary>
        public string CostDiscountRemark { get; set; }
        

        /// <summary>
        /// 订货基本单位数量
        /// </summary>
        public decimal? TotalBaseUnitQty { get; set; }
                     

        /// <summary>
        /// 订货最小单位数量
        /// </summary>
        public decimal? TotalMinUnitQty { get; set; }


        /// <summary>
        /// 单据毛重
        /// </summary>
        public decimal? TotalWeight { get; set; }
        
                

        /// <summary>
        /// 是否已打印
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
        /// 销售订单明细实体集合
        /// </summary>
        public List<SaleOrderDetlCreateOrUpdateDto> SaleOrderDetls { get; set; }

        /// <summary>
        /// 前端传的是否参与活动标识
        /// </summary>
        public bool? IsInterfaceUse { get; set; }

        /// <summary>
        /// 是否是小店网单
        /// </summary>
        public bool IsSubsidiaryCust { get; set; }

        /// <summary>
        /// 配送费用
        /// </summary>
        public decimal? DeliveryCost { get; set; }

        /// <summary>
        /// 业务线
        /// </summary>
        public long BussLineId { get; set; }

        /// <summary>
        /// 收款客户ID
        /// </summary>
        public long? SettleCustId { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime? CreateTime { get; set; }

        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime? ModifyTime { get; set; }

        /// <summary>
        /// App-side extension data. A null value is passed through unchanged.
        /// </summary>
        public OrderAppExtDto AppExt { get; set; }

        /// <summary>
        /// 是否忽略校验，默认不忽略
        /// </summary>
        public bool IgnoreValidation { get; set; } = false;

        /// <summary>
        /// This value is excluded from both serialization and deserialization. It never travels in
        /// the request body and must be set in code after any JSON is parsed.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public long CreateUserId { get; set; }

        /// <summary>
        /// This is also excluded from the JSON. It is filled locally and does not reach the backend
        /// through this object.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string CreateUserName { get; set; }
    }
}
