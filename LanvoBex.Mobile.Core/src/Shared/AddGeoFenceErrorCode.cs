/*
 * Result codes for adding a geofence, where zero means success.
 */
namespace LanvoBex.Mobile.Core.Shared
{
    public enum AddGeoFenceErrorCode
    {
        Success = 0,
        NetworkError = 1,
        OtherError = 2,
    }
}
