using System;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Service.Interfaces
{
    /// <summary>
    /// 作用域
    /// </summary>
    /// <typeparam name="IService"></typeparam>
    public interface IScope<IService>
    {
        /// <summary>
        /// 在线操作
        /// </summary>
        /// <typeparam name="R"></typeparam>
        /// <param name="func"></param>
        /// <returns></returns>
        Task<R> RunOnlineScope<R>(Func<IService, Task<R>> func);
    }


}
