using System.Threading.Tasks;

namespace LanvoBex.Mobile.Core.Services
{
    /// <summary>
    /// 用于在安卓平台
    /// </summary>
    public interface IToastService
    {
        /// <summary>
        /// 弹出Toast内容
        /// </summary>
        /// <param name="message">输出信息</param>
        /// <param name="duration">显示时长</param>
        /// <returns>异步调用</returns>
        Task ShowToastAsync(string message, int duration = 1000);
    }
}
