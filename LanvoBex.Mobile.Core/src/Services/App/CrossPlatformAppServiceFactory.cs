/*
 * Wraps the given services in a CrossAppService, passing the same enumerable reference through.
 */
using System.Collections.Generic;

namespace LanvoBex.Mobile.Core.Services.App
{
    public class CrossPlatformAppServiceFactory:IPlatformAppServiceFactory
    {
        public IAppService CreateService(IEnumerable<IAppRunningService> services)
        {
            return new CrossAppService { RunningServices = services };
        }
    }
}
