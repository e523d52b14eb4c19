using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Models.SaleOrder
{
    /// <summary>
    ///移动端销售单表头显示
    /// </summary>
    [JsonObject]
    public class SaleOrderMobileHeaderRetDto
    {
        /// <summary>
        /// 期送货日期
        /// </summary>
        public DateTime DoBillDate { get; set; }

        /// <summary>
        /// 本日申请总金额
        /// </summary>
        public decimal TotalAmount { get; set; }

        /// <summary>
        /// 本日申请总数量（基本单位）
        /// </summary>
        public int TotalBaseUnitQty { get; set; }

        /// <summary>
        /// 本日申请总数量（最小单位）
        /// </summary>
        public int TotalMinUnitQty { get; set; }


        /// <summary>
        /// 经销商ID
        /// </summary>
        public long DistributorId { get; set; }

        /// <summary>
        /// 订单Id
        /// </summary>
        public long Id { get; set; }


        /// <summary>
        /// 销售单据编号
        /// </summary>
        public string BillNo { get; set; }


        /// <summary>
        /// 送货门店Id FK往来单位
        /// </summary>
        public long CustId { get; set; }


        /// <summary>
        /// 送货门店名称
        /// </summary>
        public string CustName { get; set; }


        /// <summary>
        /// 订单状态 录入（ENTRY）|审核（CHECK）|取消（CANCEL）|关闭（CLOSE）|作废（OBSOLETE）；字段维护在订单状态逻辑类型里
        /// </summary>
        public int StatusId { get; set; }


        /// <summary>
        /// 订单状态名称
        /// </summary>
        public string StatusName { get; set; }

        /// <summary>
        /// 销售类型
        /// </summary>
        public string SaleTypeId { get; set; }


        /// <summary>
        /// 销售类型名称
        /// </summary>
        public string SaleTypeName { get; set; }

        /// <summary>
        /// 送货地址
        /// </summary>
        public string DeliverAddr { get; set; }

        /// <summary>
        /// 销售单据类型Id
        /// </summary>
        public long BillTypeSubId { get; set; }
        /// <summary>
        /// 销售单据类型名称
        /// </summary>
        public string BillTypeSubName { get; set; }
        /// <summary>
        /// 单据来源
        /// </summary>
        public string SourceSysTypeId { get; set; }

        /// <summary>
        /// 创建人Id
        /// </summary>
        public long CreateUserId { get; set; }

        /// <summary>
        /// 创建人
        /// </summary>
        public string CreateUserName { get; set; }

        /// <summary>
        /// 收货人姓名
        /// </summary>
        public string DeliverName { get; set; }

        /// <summary>
        /// 收货人电话
        /// </summary>
        public string DeliverContact { get; set; }

        /// <summary>
        /// 费用折扣
        /// </summary>
        public decimal CostDiscountAmount { get; set; }


        /// <summary>
        /// 备注
        /// </summary>
        public string CostDiscountRemark { get; set; }

        /// <summary>
        /// 要求配送时间
        /// </summary>
        public DateTime ICBillDate { get; set; }

        /// <summary>
        /// 客户业务线Id
        /// </summary>
        public long CustBussLineId { get; set; }

        /// <summary>
        /// 订单明细列表
        /// </summary>
        [JsonProperty("SaleOrderMobileDetlDtos")]
        public List<SaleOrderMobileDetlRetDto> Details { get; set; }

        /// <summary>
        /// 实收金额
        /// </summary>
        public decimal ReceiptAmount { get; set; }
        /// <summary>
        /// 是否小店网单
        /// </summary>
        public bool IsSubsidiaryCust { get => SourceSysTypeId == "1024"; }

        /// <summary>
        /// This carries order-level gift, activation and price-approval flags. When it is null, the
        /// list item has no extension data.
        /// </summary>
        public SaleOrderExtDto SaleOrderExt { get; set; }
    }
}
