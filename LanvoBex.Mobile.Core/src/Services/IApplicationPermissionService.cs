/*
 * Opens the system permission settings; the returned task's boolean reports the outcome, and the
 * call accepts a cancellation token.
 */
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Core.Services
{
    public interface IApplicationPermissionService
    {
        /// <summary>
        /// 跳转权限设置页面
        /// android仅能跳转本应用的应用权限页面
        /// </summary>
        /// <returns></returns>
        Task<bool> GotoPemissionSettings(CancellationToken cancellationToken = default(CancellationToken));
    }
}
