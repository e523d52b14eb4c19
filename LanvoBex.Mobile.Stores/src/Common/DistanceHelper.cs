using System;

namespace LanvoBex.Mobile.Stores.Common
{
    /// <summary>
    /// 距离计算帮助类
    /// </summary>
    public partial class DistanceHelper
    {
        /// <summary>
        /// 计算距离（单位：米）
        /// </summary>
        /// <param name="lat1"></param>
        /// <param name="lng1"></param>
        /// <param name="lat2"></param>
        /// <param name="lng2"></param>
        /// <returns></returns>
        public static double GetDistance(decimal lat1, decimal lng1, decimal lat2, decimal lng2)
        {
            double radLat1 = Rad(lat1);//纬度
            double radLng1 = Rad(lng1);//经度
            double radLat2 = Rad(lat2);
            double radLng2 = Rad(lng2);
            double a = radLat1 - radLat2;
            double b = radLng1 - radLng2;

            // Haversine great-circle distance on a sphere of radius 6378137 m. One degree of
            // latitude along a meridian gives 6378137 × π/180 ≈ 111319 m. The result is never
            // negative.
            double result = 2 * Math.Asin(Math.Sqrt(Math.Pow(Math.Sin(a / 2), 2) + Math.Cos(radLat1) * Math.Cos(radLat2) * Math.Pow(Math.Sin(b / 2), 2))) * 6378137;

            return result;
        }

        //将角度换算为弧度
        /// <summary>
        /// 角度转弧度
        /// </summary>
        /// <param name="d">角度（单位：度）</param>
        /// <returns>弧度</returns>
        private static double Rad(decimal d)
        {
            // The decimal is converted to double before scaling, so digits beyond double precision
            // are lost.
            return (double)d * Math.PI / 180D;
        }
    }
}
