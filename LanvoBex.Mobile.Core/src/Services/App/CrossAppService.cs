/*
 * Runs each running service in turn, on the calling thread.
 */
using System.Collections.Generic;
using System.Linq;

namespace LanvoBex.Mobile.Core.Services.App
{
    public class CrossAppService:IAppService
    {
        public IEnumerable<IAppRunningService> RunningServices { get; set; }

        public void Run()
        {
            // A null or empty set means there is nothing to do. An exception from one service ends
            // the loop, so the services after it do not run.
            if (RunningServices == null || !RunningServices.Any())
            {
                return;
            }

            foreach (var appService in RunningServices)
            {
                appService.Run();
            }
            
        }
    }
}
