namespace LanvoBex.Mobile.Core.Seedwork
{
    /// <summary>
    /// A position plus optional address parts.
    /// </summary>
    public class GeoLocation
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }

        public string Address { get; set; }
        /// <summary>
        /// 省
        /// </summary>
        public string Province { get; set; }
        /// <summary>
        /// 市
        /// </summary>
        public string City { get; set; }
        /// <summary>
        /// 区
        /// </summary>
        public string District { get; set; }
        /// <summary>
        /// 街道
        /// </summary>
        public string Street { get; set; }
        /// <summary>
        /// 门牌号
        /// </summary>
        public string StreetNum { get; }
        /// <summary>
        /// 路
        /// </summary>
        public string Road { get; set; }
        /// <summary>
        /// POI 名称
        /// </summary>
        public string PoiName { get; set; }
        /// <summary>
        /// AOI 名称
        /// </summary>
        public string AoiName { get; set; }
    }
}
