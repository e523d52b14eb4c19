/*
 * Fence trigger values 1, 2 and 4 are distinct bits, so they can be OR-ed together.
 */
namespace LanvoBex.Mobile.Core.Services
{
    public enum GeoFenceActiveAction
    {
        ActionIn = 1,      // 进入

        ActionOut = 2,     // 离开

        ActionStayed = 4,  // 停留
    }
}
