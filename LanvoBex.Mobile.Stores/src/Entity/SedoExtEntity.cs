using System;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 大客户线上开单表扩展
    /// </summary>
    [SQLite.Table("sedo_ext")]
    public partial class SedoExtEntity : BaseEntity<long>
    {
        /// <summary>
        /// 发票号
        /// </summary>
        public string InvNo { get; set; }

        /// <summary>
        /// 发票状态 大客户线上开单表无需为Null
        /// </summary>
        public long? InvStatusId { get; set; }

        /// <summary>
        /// 对账状态 大客户线上开单表无需为Null
        /// </summary>
        public long? AcctStatusId { get; set; }

        /// <summary>
        /// 发票金额
        /// </summary>
        public decimal? InvAmount { get; set; }

        /// <summary>
        /// 对账金额
        /// </summary>
        public decimal? AcctCheckAmount { get; set; }

        /// <summary>
        /// 送达日期
        /// </summary>
        public DateTime? ArrivalDate { get; set; }

        /// <summary>
        /// 是否打价
        /// </summary>
        public bool? IsPrintPrice { get; set; }

        /// <summary>
        /// 路线
        /// </summary>
        public string SaleRouteName { get; set; }

        /// <summary>
        /// 区域
        /// </summary>

        public string SaleAreaName { get; set; }

        /// <summary>
        /// 优惠券金额
        /// </summary>
        public decimal? CouponAmount { get; set; }

        /// <summary>
        /// 是否优惠券
        /// </summary>
        public bool? IsCoupon { get; set; }

        /// <summary>
        /// 司机
        /// </summary>
        public string DriverName { get; set; }

        /// <summary>
        /// 司机电话
        /// </summary>
        public string DriverPhone { get; set; }

        /// <summary>
        /// 身份证
        /// </summary>
        public string IDCard { get; set; }

        /// <summary>
        /// 运力车线
        /// </summary>

        public string VehicleNumber { get; set; }

        /// <summary>
        /// 是否自动退单
        /// </summary>
        public bool? IsAutoRetrun { get; set; }

        /// <summary>
        /// 是否出库
        /// </summary>
        public bool? IsExport { get; set; }

        /// <summary>
        /// 司机ID
        /// </summary>
        public string DriverId { get; set; }

        /// <summary>
        /// 运力ID
        /// </summary>
        public string CarShipId { get; set; }

        /// <summary>
        /// 订单总返利(匹配上的返利金额)
        /// </summary>
        public decimal TotalFrMatchAmount { get; set; }

        /// <summary>
        /// 签到-纬度
        /// </summary>
        public double? Latitude { get; set; }

        /// <summary>
        /// 签到-经度
        /// </summary>
        public double? Longitude { get; set; }

        /// <summary>
        /// 客户坐标-纬度
        /// </summary>
        public double? CustLatitude { get; set; }

        /// <summary>
        /// 客户坐标-经度
        /// </summary>
        public double? CustLongitude { get; set; }

        /// <summary>
        /// 是否发起发票申请
        /// </summary>
        public bool? IsInvoicing { get; set; }

        /// <summary>
        /// 是否进入需要上传提货单阶段
        /// </summary>
        public bool IsNeedUploadCargo { get; set; }

        /// <summary>
        /// 是否参与赠品活动
        /// </summary>
        public bool IsJoinGift { get; set; }

        public DateTime? DeliveryDate { get; set; }

        public long DeliveryPersonId { get; set; }
    }
}
