/*
 * Loads one standard customer's sale standard history page by page and makes each record a row
 * whose tap reopens that standard's fill page with the record's keys. The transport arguments are
 * required, because every load and every tap reads them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Views.InformationCollection;
using LanvoBex.Mobile.Data.Models.Sfa;
using LanvoBex.Mobile.Data.Request.SaleStandards;
using LanvoBex.Mobile.Service.Implements.Remote;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.InformationCollection
{
    public class HistoryListSaleStandardTabViewModel : BaseListPagingViewModel<SaleStandardItemViewModel>
    {
        private ISaleStandardService _saleService => new SaleStandardService();

        public InformationCollectionTransportArgs Argument { get; set; }
        public HistoryListSaleStandardTabViewModel(InformationCollectionTransportArgs args)
        {
            Argument = args;
            RefreshAsync();
        }


        protected override async Task<List<SaleStandardItemViewModel>> LoadDataAsync(int pageNumber, CancellationToken cancellationToken = default)
        {
            // Pages hold 20 records and only Argument.StandardCustomerId filters them, so a null
            // Argument makes the load throw.
            return await _saleService.GetSaleStandardHistroyListAsync(new QueryHistoryCondition()
            {
                PageNum = pageNumber,
                PageSize = 20,
                StdCustIds = new List<long>() { Argument.StandardCustomerId }
            }).ContinueWith(task =>
                    task.Result.Items.Select(item =>
                        new SaleStandardItemViewModel(item)
                        {
                            TappedAction = async (id, _) =>
                            {
                                // These writes change the arguments object itself, so the keys of
                                // the last tapped record stay on it for any later page that is
                                // given the same instance.
                                Argument.IsLocal = false;
                                Argument.MMPKey = item.MMPKey;
                                Argument.MMPKeySNO = item.MMPKeySNO;
                                await NavigationHelper.PushPageAsync(() => new FillSalesStandardMainPage(id,Argument));
                            }
                        }).ToList());
        }
    }
}
