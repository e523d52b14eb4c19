using System;
using SQLite;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 单据扩展信息
    /// </summary>
    [Table("sedo_ext")]
    public class SedoExtEntity : BaseEntity<long>
    {
        /// <summary>
        /// 发票号
        /// </summary>
        public string InvNo { get; set; }

        /// <summary>
        /// 发票状态
        /// </summary>
        public long? InvStatusId { get; set; }

        /// <summary>
        /// 销售财务对账状态
        /// </summary>
        public long? AcctStatusId { get; set; }

        /// <summary>
        /// 发票金额
        /// </summary>
        public decimal? InvAmount { get; set; }

        /// <summary>
        /// 销售财务对账金额
        /// </summary>
        public decimal? AcctCheckAmount { get; set; }

        /// <summary>
        /// 送达时间
        /// </summary>
        public DateTime? ArrivalDate { get; set; }

        /// <summary>
        /// 是否打印价格
        /// </summary>
        public bool? IsPrintPrice { get; set; }

        /// <summary>
        /// 销售路线
        /// </summary>
        public string SaleRouteName { get; set; }

        /// <summary>
        /// 销售区域
        /// </summary>
        public string SaleAreaName { get; set; }

        /// <summary>
        /// 优惠券金额
        /// </summary>
        public decimal? CouponAmount { get; set; }

        /// <summary>
        /// 是否使用优惠券
        /// </summary>
        public bool? IsCoupon { get; set; }

        /// <summary>
        /// 司机名称
        /// </summary>
        public string DriverName { get; set; }

        /// <summary>
        /// 司机电话
        /// </summary>
        public string DriverPhone { get; set; }

        /// <summary>
        /// 司机身份证号
        /// </summary>
        public string IDCard { get; set; }

        /// <summary>
        /// 承运的车牌号
        /// </summary>
        public string VehicleNumber { get; set; }

        /// <summary>
        /// 是否自动退货
        /// </summary>
        public bool? IsAutoRetrun { get; set; }

        /// <summary>
        /// 是否已导出
        /// </summary>
        public bool? IsExport { get; set; }

        /// <summary>
        /// 司机ID
        /// </summary>
        public string DriverId { get; set; }

        /// <summary>
        /// 物流ID
        /// </summary>
        public string CarShipId { get; set; }
    }
}
