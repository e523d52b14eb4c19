/*
 * Paged, searchable picker for wholesale markets. The constructor resolves the customer service
 * and starts the first RefreshAsync. For each page requested by the base class, LoadDataAsync
 * queries markets by SearchText as name or code with the base PageSize, then maps each market to a
 * SheetItemObj that carries the market and its Name. SearchCommand reloads the list with the
 * current SearchText.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.CommunityToolkit.ObjectModel;

using LanvoBex.Mobile.Common.Helpers;
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Data.Models.BaseData;
using LanvoBex.Mobile.Core.Models;
using LanvoBex.Mobile.Core.Views.Common;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Data.Models.Common;
using LanvoBex.Mobile.Data.Request.Customer.Fb;

using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Fb
{
    /// <summary>
    /// 选择批发市场
    /// </summary>
    public class PickWholdsaleMarketViewModel : BaseListPagingViewModel<SheetItemObj>
    {
        private ICustomerService _customerService;
        public PickWholdsaleMarketViewModel()
        {
            _customerService = this.GetService<ICustomerService>();
            RefreshAsync();
        }

        /// <summary>
        /// This property raises no change notification and is read on each page query, so it must
        /// be set before SearchCommand.
        /// </summary>
        public string SearchText { get; set; }

        protected override Task<List<SheetItemObj>> LoadDataAsync(int pageNumber, CancellationToken cancellationToken = default)
        {
            var task = _customerService.QueryWholesaleMarketListAsync(new WholesaleMarketReqDto()
            {
                NameOrCode = SearchText
            },
            new QueryPageParams(pageNumber, PageSize, ""), cancellationToken);

            // The token also goes to ContinueWith, so cancelling it before the query finishes
            // cancels the mapping step. A faulted query rethrows from Result, and a null result
            // gives a null page.
            return task.ContinueWith(task =>
            {
                var res = task.Result;
                if (res == null) return null;
                return res.Select(item => new SheetItemObj(item, item.Name)).ToList();
            }, cancellationToken);
        }

        public ICommand SearchCommand
        {
            get
            {
                // A new command is created on each read of the property.
                return new Command(() =>
                {
                    RefreshAsync();
                });
            }
        }
    }
}
