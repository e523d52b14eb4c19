using System;

namespace LanvoBex.Mobile.Data.Models.Customer
{
    /// <summary>
    /// Dto
    /// </summary>
    public class AMapPoiDto 
    {
        /// <summary>
        /// 高德地图语义Id
        /// </summary>
        public string PoiId { get; set; }

        /// <summary>
        /// 兴趣点名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 类型
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// 兴趣点类型编码
        /// </summary>
        public string TypeCode { get; set; }

        /// <summary>
        /// 兴趣点所在的行政区
        /// </summary>
        public long? RegionId { get; set; }

        /// <summary>
        /// 兴趣点所在的行政区名称
        /// </summary>
        public string RegionFullName { get; set; }

        /// <summary>
        /// 兴趣点的地址信息
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// 兴趣点经度
        /// </summary>
        public decimal Longitude { get; set; }

        /// <summary>
        /// 兴趣点纬度
        /// </summary>
        public decimal Latitude { get; set; }

        /// <summary>
        /// 编码后的坐标值
        /// </summary>
        public string GeoHashCode { get; set; }

        /// <summary>
        /// 备注信息
        /// </summary>
        public string Remark { get; set; }
    }
}
