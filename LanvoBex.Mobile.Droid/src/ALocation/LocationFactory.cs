/*
 * Gives each caller a new LocationClient, whose constructor is internal to this assembly.
 */
using LanvoBex.Mobile.Core.ALocation;

namespace LanvoBex.Mobile.Droid.ALocation
{
    public class LocationFactory : ILocationFactory
    {
        public ILocationClient CreateLocationClient()
        {
            return new LocationClient();
        }
    }
}
