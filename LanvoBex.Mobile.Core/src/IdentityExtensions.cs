/*
 * Fetches the latest generated id for an offline module through IIdService. When IsValid is false
 * it returns 0 without calling the service.
 */
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core
{
    public static class IdentityExtensions
    {
        /// <summary>
        /// 获取通过雪花算法生成的ID的最新值
        /// </summary>
        public static Task<long> GetLatestIdAsync(this ID id, OfflineModule offlineModule,
            CancellationToken cancellationToken = default)
        {
            if (!id.IsValid) return Task.FromResult(0L);

            // The service is looked up with DependencyService.Get on every call.
            return DependencyService.Get<IIdService>().GetLatestIdAsync(id, offlineModule, cancellationToken);
        }
    }
}
