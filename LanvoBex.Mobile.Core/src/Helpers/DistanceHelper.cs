/*
 * Formats a distance in meters as display text. A null or negative value gives a fixed
 * unknown-distance string, values under 1000 show whole meters, and larger values show kilometers
 * with one decimal. Anything beyond 1000 km gives a capped label.
 */
using System;

namespace LanvoBex.Mobile.Core.Helpers
{
    public class DistanceHelper
    {
        public static string DistanceText(object value)
        {
            if (value == null)
            {
                return "未知距离";
            }
            // Only boxed int and double are formatted; any other type, such as long or float,
            // falls through to its own ToString.
            if (value is int)
            {
                int distance = (int)value;
                if (distance < 0)
                {
                    return "未知距离";
                }
                if (distance < 1000)
                {
                    return string.Format("{0:0}m", distance);
                }
                else
                {
                    // Dividing by 1000.0 keeps the fraction: 1234 becomes 1.2km, and exactly
                    // 1,000,000 still prints 1000.0km.
                    double dis = distance / 1000.0;
                    if (dis <= 1000) 
                    {
                        return String.Format("{0:F1}", dis) + "km";
                    }
                    else {
                        return "1000+km";
                    }
                    
                }
            }else
            if (value is double)
            {
                double distance = (double)value;
                if (distance < 0)
                {
                    return "未知距离";
                }
                if (distance < 10)
                {
                    return "<10m";
                }
                if (distance < 1000)
                {
                    // The "0" format rounds, so 999.6 shows as 1000m rather than 1.0km.
                    return string.Format("{0:0}m", distance);
                }
                else
                {
                    double dis = (double)distance / 1000.0;
                    if (!(dis > 1000))
                    {
                        return String.Format("{0:F1}", dis) + "km";
                    }
                    else {
                        return "1000+km";
                    }
                    
                }
            }

            return value.ToString();
        }

    }
}
