/*
 * Holds the platform-supplied location and app-service factories behind a static instance. Init
 * must run before Instance is read, because until then Instance is null; calling Init again
 * replaces the instance.
 */
using LanvoBex.Mobile.Core.ALocation;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.Services.App;

namespace LanvoBex.Mobile.Core.Helpers
{
    public class WPlatform
    {
        private static WPlatform _instance;

        private WPlatform(Configraution configraution)
        {
            // The factories are copied at construction, so later changes to the Configraution
            // object do not reach the instance.
            this.LocationFactory = configraution.LocationFactory;
            this.AppServiceFactory = configraution.AppServiceFactory;
        }

        public static void Init(Configraution configraution)
        {
            _instance = new WPlatform(configraution);
        }

        public ILocationFactory LocationFactory { get; }

        public IPlatformAppServiceFactory AppServiceFactory { get; }

        public static WPlatform Instance => _instance;

        public class Configraution
        {
            public ILocationFactory LocationFactory { get; set; }
            public IPlatformAppServiceFactory AppServiceFactory { get; set; }
        }
    }
}
