using System;

namespace LanvoBex.Mobile.Data.Models.Sedo
{
    /// <summary>
    /// Extension block for an outbound order: invoice, account check, driver, vehicle and location
    /// data. Most members are nullable, so null means "not sent" and stays distinct from false or
    /// 0. TotalFrMatchAmount, IsNeedUploadCargo and IsJoinGift are not nullable and read 0 or false
    /// when their keys are missing. DriverId and CarShipId are strings, unlike the numeric ids
    /// elsewhere.
    /// </summary>
    public class SedoExtDto
    {
        /// <summary>
        /// Reads 0 when the key is missing.
        /// </summary>
        public long Id { get; set; }
        /// <summary>
        /// 发票单号
        /// </summary>
        public string InvNo { get; set; }
        /// <summary>
        /// 发票状态
        /// </summary>
        public long? InvStatusId { get; set; }
        /// <summary>
        /// 核对状态
        /// </summary>
        public long? AcctStatusId { get; set; }
        /// <summary>
        /// 开票金额
        /// </summary>
        public decimal? InvAmount { get; set; }
        /// <summary>
        /// 核对金额
        /// </summary>
        public decimal? AcctCheckAmount { get; set; }
        /// <summary>
        /// 预计到货时间
        /// </summary>
        public DateTime? ArrivalDate { get; set; }
        /// <summary>
        /// 是否打印过价格
        /// </summary>
        public bool? IsPrintPrice { get; set; }
        /// <summary>
        /// 销售线路
        /// </summary>
        public string SaleRouteName { get; set; }
        /// <summary>
        /// 销售片区
        /// </summary>
        public string SaleAreaName { get; set; }
        /// <summary>
        /// 优惠券抵扣金额
        /// </summary>
        public decimal? CouponAmount { get; set; }
        /// <summary>
        /// 否有优惠券
        /// </summary>
        public bool? IsCoupon { get; set; }
        /// <summary>
        /// 司机名称
        /// </summary>
        public string DriverName { get; set; }
        /// <summary>
        /// 司机手机
        /// </summary>
        public string DriverPhone { get; set; }
        /// <summary>
        /// 身份证号
        /// </summary>
        public string IDCard { get; set; }
        /// <summary>
        /// 车牌号
        /// </summary>
        public string VehicleNumber { get; set; }
        /// <summary>
        /// 是否ERP回传状态
        /// </summary>
        public bool? IsAutoRetrun { get; set; }
        /// <summary>
        /// 是否已导出
        /// </summary>
        public bool? IsExport { get; set; }
        /// <summary>
        /// 司机Id
        /// </summary>
        public string DriverId { get; set; }
        /// <summary>
        /// 车辆Id
        /// </summary>
        public string CarShipId { get; set; }
        /// <summary>
        /// 订单优惠金额
        /// </summary>
        public decimal TotalFrMatchAmount { get; set; }
        /// <summary>
        /// 纬度
        /// </summary>
        public double? Latitude { get; set; }
        /// <summary>
        /// 经度
        /// </summary>
        public double? Longitude { get; set; }
        /// <summary>
        /// 客户纬度
        /// </summary>
        public double? CustLatitude { get; set; }
        /// <summary>
        /// 客户经度
        /// </summary>
        public double? CustLongitude { get; set; }
        /// <summary>
        /// 是否开票
        /// </summary>
        public bool? IsInvoicing { get; set; }
        /// <summary>
        /// 是否需要上传货源地图片
        /// </summary>
        public bool IsNeedUploadCargo { get; set; }
        /// <summary>
        /// Not nullable, so a missing key and an explicit false look the same.
        /// </summary>
        public bool IsJoinGift { get; set; }
    }
}
