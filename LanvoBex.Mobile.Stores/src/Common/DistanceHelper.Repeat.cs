/*
 * Computes the haversine great-circle distance in metres on a sphere of radius 6378137 m; Rad
 * converts degrees to radians through double.
 */
using System;

namespace LanvoBex.Mobile.Stores.Common
{
    public class DistanceHelper
    {
        /// <summary>
        /// 计算两点位置的距离，单位为米
        /// </summary>
        /// <param name="lat1">第一点纬度</param>
        /// <param name="lng1">第一点经度</param>
        /// <param name="lat2">第二点纬度</param>
        /// <param name="lng2">第二点经度</param>
        /// <returns></returns>
        public static double GetDistance(decimal lat1, decimal lng1, decimal lat2, decimal lng2)
        {
            double Lat1 = Rad(lat1);
            double Lng1 = Rad(lng1);
            double Lat2 = Rad(lat2);
            double Lng2 = Rad(lng2);
            double a = Lat1 - Lat2;
            double b = Lng1 - Lng2;
            // Example: two points one degree of latitude apart on one meridian give a ≈ 0.0174533
            // and b = 0, so the result is about 0.0174533 × 6378137 ≈ 111319 m.
            double result = 2 * Math.Asin(Math.Sqrt(Math.Pow(Math.Sin(a / 2), 2) + Math.Cos(Lat1) * Math.Cos(Lat2) * Math.Pow(Math.Sin(b / 2), 2))) * 6378137.0;
            return result;
        }

        private static double Rad(decimal d)
        {
            return (double)(double)d * Math.PI / 180d;
        }
    }
}
