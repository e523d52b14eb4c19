namespace LanvoBex.Mobile.Core.Shared
{
    /// <summary>
    /// Centre of a geofence.
    /// </summary>
    public class Point
    {
        public double Lattitude { get; set; }

        public double Longtitude { get; set; }
    }
}
