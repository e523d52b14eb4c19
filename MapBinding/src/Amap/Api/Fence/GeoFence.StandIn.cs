// Stand-in for the missing Java library of the AMap location SDK (com.amap.api.fence): a geofence, a circle around
// a point, with where the device last was relative to it. (The client that watches fences is in stubs/AMap.Location.)
using Android.OS;
using Android.Runtime;
using Com.Amap.Api.Location;

namespace Com.Amap.Api.Fence
{
    [Register("com/amap/api/fence/GeoFence", DoNotGenerateAcw = true)]
    public class GeoFence : Java.Lang.Object, IParcelable
    {
        public const int StatusUnknown = 0;
        public const int StatusIn = 1;
        public const int StatusOut = 2;
        public const int StatusStayed = 3;
        public const int StatusLocfail = 4;

        public const int TypeRound = 0;

        public string FenceId { get; set; }
        public string CustomId { get; set; }
        public int Type { get; set; } = TypeRound;
        public DPoint Center { get; set; }
        public float Radius { get; set; }
        /// <summary>One of the Status* values.</summary>
        public int Status { get; set; } = StatusUnknown;
        /// <summary>The fix that gave the status.</summary>
        public AMapLocation CurrentLocation { get; set; }

        public int DescribeContents() => 0;

        public void WriteToParcel(Parcel dest, ParcelableWriteFlags flags)
        {
            dest.WriteString(FenceId);
            dest.WriteString(CustomId);
            dest.WriteDouble(Center?.Latitude ?? 0);
            dest.WriteDouble(Center?.Longitude ?? 0);
            dest.WriteDouble(Radius);
            dest.WriteInt(Status);
        }

        public override string ToString() => $"fence {FenceId} ({CustomId}) at {Center} r={Radius} status {Status}";
    }
}
