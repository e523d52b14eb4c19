/*
 * Contract for an app service that holds a replaceable set of running services and has a start
 * call.
 */
using System.Collections.Generic;

namespace LanvoBex.Mobile.Core.Services.App
{
    public interface IAppService
    {
        IEnumerable<IAppRunningService> RunningServices { get; set; }

        void Run();
    }
}
