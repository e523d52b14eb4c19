/*
 * Pages through wholesale markets filtered by market type, province, city and search text, and
 * hands the tapped market to SelectCallback before closing the page. PageAddedCommand stores the
 * filters and starts a refresh. SearchCommand refreshes with the current SearchText.
 * LoadDataAsync, which the paging base calls for each page, builds the query from whatever filters
 * are stored at that moment.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Data.Models.Common;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Service.Implements.Remote;
using LanvoBex.Mobile.Service.Interfaces;
using MvvmCross.Converters;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Customer
{
    public class SelectWholesaleMarketViewModel : BaseListPagingViewModel<WholesaleMarketDto>
    {
        private ICustomerService _customerService;
        /// <summary>
        /// Passed to the query as they stand, null included.
        /// </summary>
        private long? _provinceId;
        private long? _cityId;
        private string _marketType;
        private string _searchText;

        private string _provinceName;
        private string _cityName;

        public SelectWholesaleMarketViewModel()
        {
            _customerService = this.GetService<ICustomerService>();
        }

        public Action<WholesaleMarketDto> SelectCallback
        {
            get;
            set;
        }

        /// <summary>
        /// Tuple order: market type, province id, city id, province name, city name.
        /// </summary>
        public Command<Tuple<string, long?, long?, string, string>>
            PageAddedCommand
        {
            get
            {
                return new Command<Tuple<string, long?, long?, string, string>>((arg) =>
                {
                    _marketType = arg.Item1;
                    _provinceId = arg.Item2;
                    _cityId = arg.Item3;
                    _provinceName = arg.Item4;
                    _cityName = arg.Item5;
                    // RefreshAsync is not awaited, so the command returns before loading finishes.
                    RefreshAsync();
                });
            }
        }

        public System.Windows.Input.ICommand SearchCommand
        {
            get
            {
                return new Command(() => { RefreshAsync(); });
            }
        }

        public Command<WholesaleMarketDto>
            ItemClickCommand
        {
            get
            {
                return new Command<WholesaleMarketDto>
                (async (item) =>
                    {
                        // The callback runs before the pop, so the receiver gets the item while
                        // this page is still on the stack.
                        SelectCallback?.Invoke (item);
                        await NavigationHelper.PopPageAsync ();
                    });
            }
        }

        public string SearchText
        {
            get { return _searchText; }
            set { SetProperty(ref _searchText, value); }
        }

        protected override async Task<List<WholesaleMarketDto>> LoadDataAsync(int pageNumber, CancellationToken cancellationToken = default)
        {
            // A non-empty type becomes a one-element array; null or empty sends null.
            var marketTypes = !string.IsNullOrEmpty (_marketType)?new [] {_marketType }:null ;

            var conditon = new WholesaleMarketQueryCondition ()
            {
                MarketTypes = marketTypes ,
                ProvinceId =_provinceId ,
                CityId =_cityId ,
                NameOrCode =SearchText,
                ProvinceName =_provinceName ,
                CityName =_cityName ,

            };

            // pageNumber comes from the paging base, and PageSize is the base's page size.
            var pageParam = new QueryPageParams()
            {
                PageNum = pageNumber,
                PageSize = PageSize
            };
            var result = await _customerService.QueryWholesaleListAsync(conditon, pageParam, cancellationToken);
            // Only the items are returned; any other data on the paged result is dropped.
            return result.Items;
        }
    }
}
