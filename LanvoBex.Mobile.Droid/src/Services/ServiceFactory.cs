/*
 * Builds Castle DynamicProxy proxies for services and attaches the interceptors declared through
 * InterceptAttribute on the requested type. Every overload first collects interceptors with
 * GetInterceptors. Interfaces and abstract types are then proxied around a target, either resolved
 * from DependencyService or passed in. Concrete classes get a subclass proxy instead. The
 * ProxyGenerator itself is resolved from DependencyService when the factory is created.
 */
using Castle.DynamicProxy;
using LanvoBex.Mobile.Common;
using System;
using System.Linq;
using System.Reflection;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Droid.Services
{
    public class ServiceFactory : Core.IServiceFactory
    {
        private readonly ProxyGenerator _generator = DependencyService.Resolve<ProxyGenerator>();

        //创建类，无参构造函数
        public TService GetService<TService>() where TService : class
        {
            var interceptors = GetInterceptors(typeof(TService));

            TService serviceProxy;
            if (typeof(TService).IsAbstract || typeof(TService).IsInterface)
            {
                var target = DependencyService.Resolve<TService>();
                serviceProxy = (TService)_generator.CreateInterfaceProxyWithTarget(typeof(TService), target, interceptors);
            }
            else
            {
                // Class proxies built this way need an accessible parameterless constructor and
                // only intercept virtual members.
                serviceProxy = _generator.CreateClassProxy<TService>(interceptors);
            }

            return serviceProxy;

        }

        //创建类，有参构造函数
        public TService GetService<TService>(object[] parameters) where TService : class
        {
            var interceptors = GetInterceptors(typeof(TService));

            TService serviceProxy;
            if (typeof(TService).IsAbstract || typeof(TService).IsInterface)
            {
                var target = DependencyService.Resolve<TService>();
                serviceProxy = (TService)_generator.CreateInterfaceProxyWithTarget(typeof(TService), target, interceptors);
            }
            else
            {
                // The parameters array is matched against a constructor of TService when the proxy
                // is instantiated.
                serviceProxy = (TService)_generator.CreateClassProxy(typeof(TService), parameters, interceptors);
            }
            return serviceProxy;
        }

        /// <summary>
        /// 注意：接口的实例并不会接受被拦截
        /// </summary>
        public TService GetService<TService>(TService target) where TService : class
        {
            var interceptors = GetInterceptors(typeof(TService));

            TService serviceProxy;
            if (typeof(TService).IsAbstract || typeof(TService).IsInterface)
            {
                serviceProxy = (TService)_generator.CreateInterfaceProxyWithTarget(typeof(TService), target, interceptors);
            }
            else
            {
                serviceProxy = (TService)_generator.CreateClassProxyWithTarget(typeof(TService), target, interceptors);
            }

            return serviceProxy;
        }


        /// <summary>
        /// The factory runs on every call, so each call proxies a fresh target through the target
        /// overload.
        /// </summary>
        public TService GetService<TService>(Func<TService> factory) where TService : class
        {
            var target = factory.Invoke();
            return GetService(target);
        }

        //获取拦截器，根据特性来反射实例化，再生成拦截器的数组
        private static IInterceptor[] GetInterceptors(MemberInfo serviceType)
        {
            // Attributes are read with inherit set to true, so a concrete class also picks up
            // InterceptAttribute from its base classes.
            var interceptorAttributes = serviceType.GetCustomAttributes<InterceptAttribute>(true);

            if (!interceptorAttributes.Any())
                return Array.Empty<IInterceptor>();

            // An interceptor type listed more than once across attributes is created only once,
            // through its parameterless constructor. Each GetService call gets new interceptor
            // instances.
            return interceptorAttributes.SelectMany(t => t.Types).Distinct().ToList()
                .Select(type => (IInterceptor)Activator.CreateInstance(type)).ToArray();
        }
    }
}
