/*
 * Callback delivering one location result to a listener.
 */
namespace LanvoBex.Mobile.Core.Services
{
    public delegate void GetLocationEventHandler(AMapLocationInfo locationInfo);
}
