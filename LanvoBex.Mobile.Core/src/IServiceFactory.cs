/*
 * Resolves service objects by type. The overloads take either nothing, an argument array, an
 * existing instance or a factory delegate. Every overload requires TService to be a reference
 * type.
 */
using System;

namespace LanvoBex.Mobile.Core
{
    public interface IServiceFactory   
    {
        /// <summary>
        /// 根据服务接口类得到对应的服务对象
        /// </summary>
        TService GetService<TService>() where TService : class;

        /// <summary>
        /// 根据服务接口类得到对应的服务对象
        /// </summary>
        /// <param name="parameters">传入参数</param>
        TService GetService<TService>(object[] parameters) where TService : class;

        TService GetService<TService>(TService target) where TService : class;

        /// <summary>
        /// 使用工具方法注册
        /// </summary>
        TService GetService<TService>(Func<TService> factory) where TService : class;

       
    }
}
