using System;
using System.Collections.Generic;
using LanvoBex.Mobile.Data.Models.Product;
using Newtonsoft.Json;

namespace LanvoBex.Mobile.Data.Models.Sedo
{
    /// <summary>
    /// One product line on a delivery trip, joined with its order, customer, route and delivery
    /// staff. The unit price is derived from the amount and quantity instead of being sent.
    /// </summary>
    public class SedoDeliveryDetailDto
    {
        /// <summary>
        /// 单据Id
        /// </summary>
        public long BillId { get; set; }

        /// <summary>
        /// 订单Id
        /// </summary>
        public long SedoBillId { get; set; }
        /// <summary>
        /// 订单明细ID
        /// </summary>
        public long SedoDetailId { get; set; }

        /// <summary>
        /// 订单编号
        /// </summary>
        public string SedoBillNo { get; set; }
        /// <summary>
        /// 客户ID
        /// </summary>
        public long CustId { get; set; }
        /// <summary>
        /// 客户名称
        /// </summary>
        public string CustName { get; set; }

        /// <summary>
        /// 路线ID
        /// </summary>
        public long SaleRouteId { get; set; }

        /// <summary>
        /// 路线名称
        /// </summary>
        public string SaleRouteName { get; set; }

        /// <summary>
        /// 地址
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// 收货人
        /// </summary>
        public string Contactor { get; set; }

        /// <summary>
        /// 电话
        /// </summary>
        public string TelePhone { get; set; }

        /// <summary>
        /// 配送员ID
        /// </summary>
        public long EmpId { get; set; }

        /// <summary>
        /// 配送员
        /// </summary>
        public string EmpName { get; set; }

        /// <summary>
        /// 商品ID
        /// </summary>
        public long ProdId { get; set; }

        /// <summary>
        /// 商品编码
        /// </summary>
        public string ProdCode { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string ProdName { get; set; }

        /// <summary>
        /// 商品条码
        /// </summary>
        public string ProdBarCode { get; set; }

        /// <summary>
        /// 单位ID
        /// </summary>
        public long UnitId { get; set; }

        /// <summary>
        /// 单位名称
        /// </summary>
        public string UnitName { get; set; }

        /// <summary>
        /// 单位类型 0最小1包装2辅助
        /// </summary>
        public int UnitType { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public decimal Quantity { get; set; }

        /// <summary>
        /// 最小单位ID
        /// </summary>
        public long MinUnitId { get; set; }

        /// <summary>
        /// 最小单位名称
        /// </summary>
        public string MinUnitName { get; set; }

        /// <summary>
        /// 最小单位数量
        /// </summary>
        public decimal MinUnitQty { get; set; }

        /// <summary>
        /// 重量系数
        /// </summary>
        public decimal WgtFactor { get; set; }

        /// <summary>
        /// 换算系数
        /// </summary>
        public decimal MinFactor { get; set; }

        /// <summary>
        /// 重量
        /// </summary>
        public decimal Weight { get; set; }

        /// <summary>
        /// 金额
        /// </summary>
        public decimal Amount { get; set; }

        /// <summary>
        /// 单价
        /// </summary>
        public decimal Price => Quantity == decimal.Zero ? decimal.Zero : Amount / Quantity;

        /// <summary>
        /// 明细备注
        /// </summary>
        public string DetailRemark { get; set; }

        /// <summary>
        /// 单位数组
        /// </summary>
        public List<ProductUnitItemDto> Units { get; set; }
        /// <summary>
        /// 老金额
        /// </summary>
        public decimal OldAmount { get; set; }
        /// <summary>
        /// 老基本单位数量
        /// </summary>
        public decimal OldMinUnitQty { get; set; }
        /// <summary>
        /// 商品产品线
        /// </summary>
        public string ProdLineName { get; set; }
        /// <summary>
        /// 商品品类
        /// </summary>
        public string ProdCategoryName { get; set; }
        /// <summary>
        /// 商品品种
        /// </summary>
        public string ProdBreedName { get; set; }
        /// <summary>
        /// 商品品牌
        /// </summary>
        public string ProdBrandName { get; set; }

        /// <summary>
        /// Customer code, carried next to CustId and CustName for display.
        /// </summary>
        public string CustCode { get; set; }  //客户编码

        /// <summary>
        /// 仓库Id
        /// </summary>
        public long WarehouseId { get; set; }

        /// <summary>
        /// 仓库名称
        /// </summary>
        public string WarehouseName { get; set; }

        /// <summary>
        /// 商品图片地址
        /// </summary>
        public string PhotoUrl { get; set; }
    }

    /// <summary>
    /// A delivery trip: driver, vehicle, mileage, fuel and load totals, plus print and audit
    /// history, with its per-order product lines in Details.
    /// </summary>
    public class SedoDeliveryDto : BaseDto<long>
    {

        /// <summary>
        /// Company id, non-nullable, so a missing value deserializes as 0.
        /// </summary>
        public long CompanyId { get; set; }
        /// <summary>
        /// 经销商分销合同ID
        /// </summary>
        public long DistributorContractId { get; set; }

        /// <summary>
        /// 经销商ID
        /// </summary>
        public long DistributorId { get; set; }

        /// <summary>
        /// 经销商名称
        /// </summary>
        public string DistributorName { get; set; }

        /// <summary>
        /// 单据编号
        /// </summary>
        public string BillNo { get; set; }

        /// <summary>
        /// 单据状态 0=草稿，1=待审核，2=已审核，3=已作废
        /// </summary>
        public int BillStatus { get; set; }

        /// <summary>
        /// 单据状态
        /// </summary>
        public string BillStatusName { get; set; }

        /// <summary>
        /// 单据日期
        /// </summary>
        public DateTime BillDate { get; set; }

        /// <summary>
        /// 司机Id
        /// </summary>
        public long DriverId { get; set; }

        /// <summary>
        /// 司机
        /// </summary>
        public string DriverName { get; set; }

        /// <summary>
        /// 司机电话
        /// </summary>
        public string DriverPhone { get; set; }

        /// <summary>
        /// 车船ID
        /// </summary>
        public long CarshipId { get; set; }

        /// <summary>
        /// 车船名称
        /// </summary>
        public string CarshipName { get; set; }

        /// <summary>
        /// 配送员ID
        /// </summary>
        public long EmpDeliverId { get; set; }

        /// <summary>
        /// 配送员
        /// </summary>
        public string EmpDeliverName { get; set; }

        /// <summary>
        /// 出发时间
        /// </summary>
        public DateTime CarStartTime { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime? CarEndTime { get; set; }

        /// <summary>
        /// 燃油消耗
        /// </summary>
        public decimal TotalOilConsumption { get; set; }

        /// <summary>
        /// 里程总数
        /// </summary>
        public decimal TotalMileage { get; set; }

        /// <summary>
        /// 总金额
        /// </summary>
        public decimal TotalAmount { get; set; }

        /// <summary>
        /// 总重量
        /// </summary>
        public decimal TotalWeight { get; set; }

        /// <summary>
        /// 装载率
        /// </summary>
        public decimal CarLoad { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 打印次数
        /// </summary>
        public int PrintCount { get; set; }

        /// <summary>
        /// 最后一次打印人ID
        /// </summary>
        public long LastPrintUserId { get; set; }

        /// <summary>
        /// 最后一次打印人姓名
        /// </summary>
        public string LastPrintUserName { get; set; }

        /// <summary>
        /// 最后一次打印日期
        /// </summary>
        public DateTime? LastPrintTime { get; set; }

        /// <summary>
        /// 审核人ID
        /// </summary>
        public long AuditUserId { get; set; }

        /// <summary>
        /// 审核人姓名
        /// </summary>
        public string AuditUserName { get; set; }

        /// <summary>
        /// 审核日期
        /// </summary>
        public DateTime? AuditTime { get; set; }

        /// <summary>
        /// 内容
        /// </summary>
        public virtual List<SedoDeliveryDetailDto> Details { get; set; }
    }
}
