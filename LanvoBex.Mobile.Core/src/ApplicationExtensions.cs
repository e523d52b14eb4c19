/*
 * Extension methods on Application that resolve the registered IServiceFactory through
 * DependencyService on each call. Each overload passes along a parameter array, an existing
 * instance or a factory delegate to the factory overload of the same shape and returns what it
 * gives.
 */
using System;
using Xamarin.Forms;
using LanvoBex.Mobile.Core;

namespace LanvoBex.Mobile.Core
{
    public static class ApplicationExtensions
    {
        public static TService GetService<TService>(this Application app, object[] parameters) where TService : class
        {
            var factory = DependencyService.Get<IServiceFactory>();
            return factory.GetService<TService>(parameters);
        }

        public static TService GetService<TService>(this Application app, TService target) where TService : class
        {
            var factory = DependencyService.Get<IServiceFactory>();
            return factory.GetService<TService>(target);
        }
        public static TService GetService<TService>(this Application app, Func<TService> factory) where TService : class
        {
            var serviceFactory = DependencyService.Get<IServiceFactory>();
            return serviceFactory.GetService<TService>(factory);
        }
    }
}
