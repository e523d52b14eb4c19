/*
 * Factory contract that builds an app service from a given set of running services.
 */
using System.Collections.Generic;

namespace LanvoBex.Mobile.Core.Services.App
{
    public interface IPlatformAppServiceFactory
    {
        IAppService CreateService(IEnumerable<IAppRunningService> services);
    }
}
