using System.ComponentModel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Request.PersonOrder;

namespace LanvoBex.Mobile.Data.Models.Sedo
{
    // 销售出库单 摘要信息
    public class SedoOrderItemDto : INotifyPropertyChanged
    {
        /// <summary>
        /// 预计收货日期
        /// </summary>
        public DateTime? AogDate { get; set; }

        /// <summary>
        /// sedo id
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// 发货日期
        /// </summary>
        public DateTime? DoBillDate { get; set; }

        /// <summary>
        /// 店铺名称
        /// </summary>
        [JsonProperty(PropertyName = "CustName")]
        public string ShopName { get; set; }

        /// <summary>
        /// 订单号
        /// </summary>
        [JsonProperty(PropertyName = "BillNo")]
        public string OrderNum { get; set; }

        /// <summary>
        /// 提交时间
        /// </summary>
        public DateTime? ICBillDate { get; set; }

        /// <summary>
        /// 单据状态
        /// </summary>
        public int StatusId { get; set; }

        /// <summary>
        /// 订单状态显示文本
        /// </summary>
        [JsonProperty(PropertyName = "StatusName")]
        public string StatusText { get; set; }

        /// <summary>
        /// 验收状态
        /// </summary>
        public int? VerificationStatus { get; set; }

        /// <summary>
        /// 订单合计
        /// </summary>
        [JsonProperty(PropertyName = "TotalAmount")]
        public decimal Amount { get; set; }

        /// <summary>
        /// 来源 enum
        /// </summary>
        public long SourceSysTypeId { get; set; }

        /// <summary>
        /// 子单据类型
        /// </summary>
        public SedoBillTypeSubId BillTypeSubId { get; set; }

        /// <summary>
        /// 是否来自蜂储
        /// </summary>
        public bool FromZalnotix => SourceSysTypeId == 8;

        /// <summary>
        /// 客户类型
        /// </summary>
        public long CustBussLineId { get; set; }

        public SedoExtDto SedoExt { get; set; }

        /// <summary>
        /// The business line id read as its enum, e.g. 100000041 is Cp.
        /// </summary>
        public BusinessLineEnum CustBussLineEnum => (BusinessLineEnum)CustBussLineId;

        /// <summary>
        /// 商品数
        /// </summary>
        public int Count => Products?.Count ?? 0;

        /// <summary>
        /// 是否显示样式类型标志
        /// 是否是退货、是否是赠退和赠送类型
        /// </summary>
        public bool ShowOrderTypeStatusIcon => BillTypeSubId != SedoBillTypeSubId.Normal;

        /// <summary>
        /// 订单类型对应的角标图标名
        /// </summary>
        public string BillTypeStautsIconName
        {
            get
            {
                // Normal and any sub-type not named below return an empty string.
                if(BillTypeSubId == SedoBillTypeSubId.Return)
                {
                    return "Icon_tui";
                }
                else if(BillTypeSubId == SedoBillTypeSubId.SalesGiftReturn)
                {
                    return "Icon_zentui";
                }
                else if(BillTypeSubId == SedoBillTypeSubId.SalesGift)
                {
                    return "Icon_zen";
                }
                else
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// 商品列表
        /// </summary>
        [JsonProperty(PropertyName = "SeDoDetls")]
        public List<SedoOrderDetailViewModel> Products { get; set; }

        /// <summary>
        /// 采购订单信息
        /// </summary>
        [JsonProperty(PropertyName = "PurchaseOrder")]
        public SedoPurchaseOrderDto PurchaseOrder { get; set; }

        /// <summary>
        /// 费用分摊金额
        /// </summary>
        public decimal CostDiscountAmount { get; set; }

        /// <summary>
        /// 费用分摊说明
        /// </summary>
        public string CostDiscountRemark { get; set; }

        /// <summary>
        /// 合计费用分摊
        /// </summary>
        public decimal TotalCostDiscountAmount
        {
            // Products must be non-null here, because Where on a null list throws
            // ArgumentNullException; Count and the quantity totals guard against that, this does
            // not. Gift lines are left out. Example: a header amount of 10 with line discounts 5
            // and 2 plus a gift-line discount of 3 gives 17.
            get
            {
                return CostDiscountAmount +
                    Products
                        .Where(x => !x.IsGift)
                            .Sum(x => x.DiscountAmount);
            }
        }

        /// <summary>
        /// 修改状态为已作废
        /// </summary>
        /// <param name="destroyOrderText"></param>
        public void ChangeOrderStatusToDestroy(string destroyOrderText)
        {
            // With StatusId 1, IsCancelEnabled (true only at 2) turns false.
            this.StatusId = 1;
            this.StatusText = destroyOrderText;

            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(StatusId)));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(StatusText)));

            // IsCancelEnabled is computed, so nothing else announces its change. Raise it after
            // StatusId so the binding reads the new status.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsCancelEnabled)));  //取消按钮状态变化的通知

            //通知 作废订单状态已更变 需要刷新
            OnDestroyEnd();
        }

        /// <summary>
        /// 作废订单状态更变为作废中
        /// </summary>
        public void OnDestroyBeging()
        {
            // Brackets a cancel together with OnDestroyEnd. Only ChangeOrderStatusToDestroy or a
            // direct OnDestroyEnd call clears the flag, so a cancel that ends any other way must
            // call OnDestroyEnd.
            DestroyOrderRunning = true;

            // DestroyOrderRunning is an auto-property whose setter raises nothing, so the event is
            // raised here by hand.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(DestroyOrderRunning)));
        }

        /// <summary>
        /// 作废订单状态更变为作废完毕
        /// </summary>
        public void OnDestroyEnd()
        {
            DestroyOrderRunning = false;

            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(DestroyOrderRunning)));
        }

        /// <summary>
        /// 显示最多三个商品
        /// </summary>
        public IEnumerable<SedoOrderDetailViewModel> ShowProducts
        {
            get
            {
                // For a null list the lifted comparison is false, so null is returned. Example: 5
                // lines give the first 3, and 2 lines give the list itself.
                if(Products?.Count > 3)
                {
                    // Take is deferred: it reads Products when enumerated, not when this getter
                    // runs.
                    return Products.Take(3);
                }
                else
                {
                    return Products;
                }
            }
        }

        /// <summary>
        /// 控制取消订单按钮是否显示
        /// </summary>
        [JsonIgnore]
        public bool DestroyOrderRunning { get; set; }

        /// <summary>
        /// 取消订单按钮的enable状态
        /// </summary>
        [JsonIgnore]
        public bool IsCancelEnabled => StatusId == 2;

        /// <summary>
        /// 是否可复制
        /// </summary>
        [JsonIgnore]
        public bool IsCopyEnable =>
            (from product in Products
             group product by new
             {
                 // Lines count as duplicates only when item type, product and unit all match. One
                 // product in two units, or as both a gift and a normal line, still allows
                 // copying. An empty list gives true; a null list throws ArgumentNullException.
                 product.ItemTypeId,
                 product.ProdId,
                 product.UnitId,
             }
             into g
             select new
             {
                 g.Key.ItemTypeId,
                 g.Key.ProdId,
                 g.Key.UnitId,
                 Count = g.Count()
             })
             .Any(t => t.Count > 1)
             ==
            false;

        public bool ShowCancelOrCopy => IsCancelEnabled || IsCopyEnable;

        /// <summary>
        /// Raised only by the destroy methods in this class; the auto-property setters raise
        /// nothing.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Compares the long 1024, while SeDoEditRetDto makes the same test on a string.
        /// </summary>
        public bool IsSubsidiaryCust => SourceSysTypeId == (long)SourceSysTypeEnum.SubsidiaryCust;

        /// <summary>
        /// 计算基本单位合计
        /// </summary>
        public decimal TotalBillQuantity
        {
            get
            {
                if (Products == null || Products.Count == 0)
                    return 0;
                // Adds raw Quantity across lines with no unit conversion, so lines in different
                // units are summed as plain numbers. The same null-or-empty guard returns 0 in the
                // two totals below.
                return Products.Sum(x => x.Quantity);
            }
        }

        /// <summary>
        /// 计算只对象统计
        /// </summary>
        public decimal TotalMinQuantity
        {
            get
            {
                if (Products == null || Products.Count == 0)
                    return 0;
                return Products.Sum(x => x.MinUnitQty);
            }
        }


        /// <summary>
        /// 计算小单位合计
        /// </summary>
        public decimal TotalBaseQuantity
        {
            get
            {
                if (Products == null || Products.Count == 0)
                    return 0;
                // Recomputed from the lines on each read, independent of TotalBaseUnitQty, which
                // comes from JSON and may differ.
                return Products.Sum(x => x.BaseUnitQty);
            }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 送货地址ID
        /// </summary>
        public long? AddressId { get; set; }

        /// <summary>
        /// 公司ID
        /// </summary>
        public long CompanyId { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }

        /// <summary>
        /// 客户ID
        /// </summary>
        public long CustId { get; set; }

        /// <summary>
        /// 送货地址
        /// </summary>
        public string DeliverAddr { get; set; }

        /// <summary>
        /// 联系电话
        /// </summary>
        public string DeliverContact { get; set; }

        /// <summary>
        /// 收货人名字
        /// </summary>
        public string DeliverName { get; set; }

        /// <summary>
        /// 配送费
        /// </summary>
        public decimal? DeliveryCost { get; set; }

        /// <summary>
        /// 配送方式
        /// </summary>
        [JsonProperty("DelId")]
        public string DeliveryType { get; set; }

        /// <summary>
        /// 经销商ID
        /// </summary>
        public long DistributorId { get; set; }

        /// <summary>
        /// 业务经理名
        /// </summary>
        public string EmpName { get; set; }

        /// <summary>
        /// 业务经理ID
        /// </summary>
        public long EmpId { get; set; }

        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime ModifyTime { get; set; }

        /// <summary>
        /// 订单ID
        /// </summary>
        public long? OrderId { get; set; }

        /// <summary>
        /// 订单号
        /// </summary>
        public string OrderNo { get; set; }

        /// <summary>
        /// 分公司Id
        /// </summary>
        public long CompBranchId { get; set; }
        /// <summary>
        /// 分公司名
        /// </summary>
        public string CompBranchName { get; set; }

        public long CreateUserId { get; set; }
        public string CreateUserName { get; set; }

        /// <summary>
        /// 经销商合同ID
        /// </summary>
        public long DistributorContractId { get; set; }

        /// <summary>
        /// 销售类型
        /// </summary>
        public string SaleTypeId { get; set; }
        /// <summary>
        /// 销售类型
        /// </summary>
        public string SaleTypeName { get; set; }

        /// <summary>
        /// 结算客户
        /// </summary>
        public long SettleCustId { get; set; }

        /// <summary>
        /// 出库单子类型名
        /// </summary>
        public string BillTypeSubName { get; set; }

        /// <summary>
        /// 基本单位合计
        /// </summary>
        public decimal TotalBaseUnitQty { get; set; }

        /// <summary>
        /// 小单位合计
        /// </summary>
        public decimal TotalMinUnitQty { get; set; }

        /// <summary>
        /// 订单是否有效
        /// </summary>
        public bool IsValid { get; set; }

        /// <summary>
        /// 是否是oms单据 
        /// </summary>
        public bool IsOms { get; set; }

        /// <summary>
        /// 出库单是否配送
        /// </summary>
        public bool IsDelivery { get; set; }

        /// <summary>
        /// 实际收款金额
        /// </summary>
        public decimal CollectionAmount { get; set; }

        /// <summary>
        /// 价格核批类型(随心订需求标明价格类型的规格区分)
        /// </summary>
        public PriceApprovalType PriceApprovalType { get; set; }

        /// <summary>
        /// 价格审核状态（随心订需求该订单价格是否已审核）
        /// </summary>
        public PriceApprovalStatus PriceApprovalStatus { get; set; }

        /// <summary>
        /// 订单状态变化日志
        /// </summary>    
        public List<SedoDetailResult.StatusChangeRecord> SeDoStatusLogs { get; set; }

        /// <summary>
        /// 订单打印日志
        /// </summary>
        public List<SeDoPrintLogDto> SeDoPrintLogs { get; set; }

        /// <summary>
        /// 是否C端订单
        /// </summary>
        public bool IsShop { get; set; }

        /// <summary>
        /// 支付状态
        /// </summary>
        public PayStatusEnum? PayStatus { get; set; }

        /// <summary>
        /// 支付状态
        /// </summary>
        public string PayStatusDesc { get; set; }
        /// <summary>
        /// 支付方式
        /// </summary>
        [JsonProperty("PayType")]
        public PayMethodEnum? PayMethod { get; set; }
        /// <summary>
        /// 支付时间
        /// </summary>
        public DateTime? PayTime { get; set; }

        /// <summary>
        ///  订单状态
        /// </summary>
        public ShopOrderStatusEnum? ShopOrderStatus { get; set; }

        /// <summary>
        ///  订单状态
        /// </summary>
        public string ShopOrderStatusDesc => ShopOrderStatus?.GetDescription();

        /// <summary>
        /// 优先级别
        /// </summary>
        public SedoOrderPriority? Priority { get; set; }

        /// <summary>
        /// 订单使用的优惠券Ids
        /// </summary>
        public List<long> CouponSetIds { get; set; }

        /// <summary>
        /// Read from JSON as sent; no member here derives it.
        /// </summary>
        public decimal ReceiptAmount { get; set; }
    }
}
