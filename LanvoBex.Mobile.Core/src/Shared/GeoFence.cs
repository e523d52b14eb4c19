namespace LanvoBex.Mobile.Core.Shared
{
    /// <summary>
    /// A geofence the platform created, with its latest status.
    /// </summary>
    public class GeoFence
    {
        public GeoFence(Point center, string fenceId, string customId)
        {
            Center = center;
            FenceId = fenceId;
            CustomId = customId;
        }

        public Point Center { get; }

        public string FenceId { get; }

        public string CustomId { get; }

        public GeoFenceStatus Status { get; set; } = GeoFenceStatus.STATUS_DEFAULT;
    }
}
