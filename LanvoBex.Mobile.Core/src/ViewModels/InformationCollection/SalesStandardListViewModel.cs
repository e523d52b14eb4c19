/*
 * Shows the sale standards of one standard customer and opens the fill page for the one chosen.
 * Header fields are copied from the transport arguments at construction, and Initialize and
 * RefreshCommand both run LoadDataAsync, which rebuilds SalesCollection from the service. When the
 * customer has exactly one standard, the load goes straight to its fill page without waiting for a
 * tap. The same arguments object is passed to every fill page opened from here.
 */
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Views.InformationCollection;
using LanvoBex.Mobile.Data.Models.Sfa;
using LanvoBex.Mobile.Service.Interfaces;

using LanvoBex.Mobile.Data.Models.SaleStandards;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.InformationCollection
{
    public class SalesStandardListViewModel : ViewModelBase
    {
        private readonly ISaleStandardService _saleStandardService;
        private readonly InformationCollectionTransportArgs _args;

        private string _customerName;
        private string _customerCode;

        public string CustomerName
        {
            get => _customerName;
            set => SetProperty(ref _customerName, value);
        }

        public string CustomerCode
        {
            get => _customerCode;
            set => SetProperty(ref _customerCode, value);
        }

        private string ChannelTypeCode { get; set; }

        public ObservableCollection<SaleStandardItemViewModel> SalesCollection { get; set; } = new ObservableCollection<SaleStandardItemViewModel>();

        public SalesStandardListViewModel(InformationCollectionTransportArgs args)
        {
            _args = args;
            CustomerName = args.CustomerName;
            CustomerCode = args.CustomerCode;
            ChannelTypeCode = args.ChannelTypeCode;

            _saleStandardService = GetService<ISaleStandardService>();
        }

        public override Task Initialize()
        {
            // Loading runs on the calling context, so SalesCollection is changed on the UI
            // thread.
            return LoadDataAsync();
        }

        private async Task LoadDataAsync()
        {
            // Clearing first keeps a refresh from appending the list a second time.
            if (SalesCollection.Count > 0)
            {
                SalesCollection.Clear();
            }

            var dataList = await _saleStandardService.GetSaleStandardListAsync(_args.StandardCustomerId);

            foreach (var item in dataList)
            {
                // GotoDetailCommand takes a row as its parameter and opens the fill page for that
                // row's Id with the shared arguments.
                var standardListItemViewModel =
                    new SaleStandardItemViewModel(item)
                    {
                        TapCommand = GotoDetailCommand
                    };

                SalesCollection.Add(standardListItemViewModel);
            }

            // With one item, dataList[0] is the same record as the only row; this check runs on
            // every load, so a refresh with a single standard opens the fill page again.
            if (SalesCollection.Count == 1)
            {
                var firstModel = dataList[0];
                // The push is queued on the main thread rather than done inline.
                Device.BeginInvokeOnMainThread(() =>
                {
                    //跳转填报页面
                    NavigationHelper.PushPage(() =>
                        new FillSalesStandardMainPage(firstModel.Id, _args));
                });
            }

            // IsBusy is cleared here on success; RefreshCommand also clears it if the load
            // throws.
            IsBusy = false;
        }

        /// <summary>
        /// 刷新命令
        /// </summary>
        public ICommand RefreshCommand => new Command(async () =>
        {
            // A second refresh while one is running returns at once instead of loading the list
            // twice in parallel.
            if (IsBusy)
            {
                return;
            }

            IsBusy = true;

            try
            {
                await LoadDataAsync();
            }
            finally
            {
                IsBusy = false;
            }
        });

        /// <summary>
        /// 查看详情命令
        /// </summary>
        private ICommand GotoDetailCommand => new Command<SaleStandardItemViewModel>((model) =>
        {
            //跳转填报页面
            NavigationHelper.PushPage(() =>
                new FillSalesStandardMainPage(model.Id, _args));
        });
    }
}
