/*
 * Runs the configured running services through the app service factory that WPlatform provides,
 * and refuses to construct when that factory is missing.
 */
using System.Collections.Generic;
using LanvoBex.Mobile.Core.Helpers;

namespace LanvoBex.Mobile.Core.Services.App
{
    public class AppService:IAppService
    {
        /// <summary>
        /// Read once, when the instance is created. WPlatform must therefore be initialized before
        /// any AppService is built, or the constructor throws.
        /// </summary>
        readonly IPlatformAppServiceFactory _factory = WPlatform.Instance.AppServiceFactory;
        public AppService()
        {
            CheckFactory();
        }
        public IEnumerable<IAppRunningService> RunningServices { get; set; }

        private void CheckFactory()
        {
            if (_factory==null)
            {
                throw new System.NullReferenceException($@"you must use the WPlatform.Init() method to the IPlatformAppServiceFactory  be  initialized before using it ");
            }
        }

        public void Run()
        {
            // The factory builds a service around RunningServices. When the factory returns null,
            // nothing runs.
            _factory.CreateService(this.RunningServices)?.Run();
        }
    }
}
