/*
 * Runs the location-based customer list download only when the local customer store is empty, so
 * an existing list is left untouched.
 */
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.DataSync.Lite;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.DataSync.Down
{
    /// <summary>
    /// 检查客户列表为空触发更新
    /// </summary>
    public class CheckCustomerEmptyDownManager : FetchLocationDownCustomerListManager
    {
        ICustomerService _customerService;
        /// <summary>
        /// Passes false so the base is built with forceErrorWhenEmpty turned off.
        /// </summary>
        public CheckCustomerEmptyDownManager():base(false)
        {
            _customerService = DependencyService.Get<ICustomerService>();
        }

        protected override async Task DownloadAsync(CancellationToken cancellationToken = default)
        {
            var count = await _customerService.QueryAllCustomerCountAsync(cancellationToken);

            // Any stored customer ends this step here, before the base download runs.
            if (count > 0)
            {
                return;
            }

            await base.DownloadAsync(cancellationToken);
        }
    }
}
