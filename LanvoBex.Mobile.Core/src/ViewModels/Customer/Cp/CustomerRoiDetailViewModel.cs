/*
 * Loads a customer's ROI breakdown for the period chosen on a shared summary view model and shows
 * it as display rows grouped by product line or item group. A reload starts when the summary
 * raises ModeChanged or when ChangeDimensionCommand switches to a different dimension. Both paths
 * go through LoadDataAsync, which builds the query from the summary's customer id and mode plus
 * the current dimension, calls the customer API on the main thread and rebuilds Items from the
 * result. A load counter discards responses that a newer load has overtaken. Dispose detaches the
 * summary event, and CustomerRoiItemModel formats each row for display.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Essentials;

using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Service.Apis;
using LanvoBex.Mobile.Service.Core;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Cp
{
    public class CustomerRoiDetailViewModel : ViewModelBase
    {
        /// <summary>
        /// Static, so the API client is resolved once and shared by every instance of this view
        /// model.
        /// </summary>
        private static readonly ICustomerApi _api = RequestApiManager.Current.GetApiClient<ICustomerApi>();

        public CustomerRoiSummaryViewModel RoiSummary { get; } = new CustomerRoiSummaryViewModel();
        public ObservableRangeCollection<CustomerRoiItemModel> Items { get; } = new ObservableRangeCollection<CustomerRoiItemModel>();
        /// <summary>
        /// With this default, the first load groups by product line (GroupType 1) as soon as the
        /// summary has a Mode.
        /// </summary>
        private string _dimension = "prodline";
        ICommand _changeDimensionCommand;
        /// <summary>
        /// Each load increments this counter and captures the new value; a response is applied only
        /// if the counter still holds that value after the request returns.
        /// </summary>
        private int _loadVersion;
        public string Dimension
        {
            get => _dimension;
            set => SetProperty(ref _dimension, value);
        }
        /// <summary>
        /// Built on first read and cached. Passing the current dimension again returns early, so
        /// repeated taps on the same choice send no request.
        /// </summary>
        public ICommand ChangeDimensionCommand => _changeDimensionCommand ?? (_changeDimensionCommand = new AsyncCommand<string>(async args =>
        {
            if (String.Equals(Dimension, args)) return;
            Dimension = args;
            await LoadDataAsync();
        }));


        public CustomerRoiDetailViewModel()
        {
            // Paired with the unsubscribe in Dispose.
            RoiSummary.ModeChanged += OnModeChanged;
        }

        private void OnModeChanged(object sender, EventArgs e)
        {
            LoadDataAsync();
        }

        private async Task LoadDataAsync()
        {
            // An empty dimension or mode sends no request and leaves Items with their previous
            // contents.
            if (string.IsNullOrEmpty(Dimension) || string.IsNullOrEmpty(RoiSummary.Mode)) return;
            await MainThread.InvokeOnMainThreadAsync(async () =>
             {
                 try
                 {
                     //6.3.3 获取客户ROI明细
                     var version = ++_loadVersion;
                     // The id goes into exactly one of the two fields. For example, 1500 gives
                     // CustId 1500 and StandardShopId 0, while 2000000000 or above gives CustId 0
                     // and StandardShopId set to the id. An unknown mode or dimension maps to 0.
                     var query = new CustomerRoiQueryDto()
                     {
                         CustId = RoiSummary.CustomerId >= 2000000000L ? 0 : RoiSummary.CustomerId,
                         StandardShopId = RoiSummary.CustomerId < 2000000000L ? 0 : RoiSummary.CustomerId,
                         RangeType = RoiSummary.Mode switch
                         {
                             "month" => 1,
                             "year" => 12,
                             _ => 0
                         },
                         GroupType = Dimension switch
                         {
                             "prodline" => 1,
                             "itemgroup" => 2,
                             _ => 0,
                         }
                     };
                     //6.3.3 获取客户ROI明细
                     var response = await _api.GetCustomerRoiDetailAsync(query);
                     // A newer load has started since this request was sent.
                     if (version != _loadVersion) return;
                     // A null response or a null handled result leaves the current rows in place.
                     if (response == null) return;
                     var res = response.HandleResponse();
                     if (res == null) return;
                     // Clearing only after a usable result means the list is not emptied while a
                     // request is pending.
                     Items.Clear();
                     //根据不同的类型获取Collection
                     foreach (var item in res)
                     {
                         // Name comes from the field that matches the dimension at the moment the
                         // rows are built. An unknown dimension gives an empty name.
                         Items.Add(new CustomerRoiItemModel()
                         {
                             Name = Dimension switch
                             {
                                 "prodline" => item.ProdLineName,
                                 "itemgroup" => item.ItemGroupName,
                                 _ => string.Empty,
                             },
                             RoiValue = item.Roi,
                             CostAmount = item.InvestmentFee,
                             SaleAmount = item.SaleAmount
                         });
                     }
                 }
                 catch (Exception ex)
                 {
                     // Failures from the request or the mapping are tracked and not rethrown. Rows
                     // already added before an exception stay in Items.
                     ex.Track();
                 }
             });
        }
        protected override void Dispose(bool disposing)
        {
            // Detaching stops the summary from keeping this instance alive and from triggering
            // loads after disposal.
            RoiSummary.ModeChanged -= OnModeChanged;
            base.Dispose(disposing);
        }
    }
    public class CustomerRoiItemModel
    {
        public string Name { get; set; }
        public decimal RoiValue { get; set; }
        public decimal CostAmount { get; set; }
        /// <summary>
        /// Zero shows as "--". Other values get a yuan sign and up to four decimals with no
        /// grouping, so 1234.5 gives "¥1234.5" and 0.123456 gives "¥0.1235".
        /// </summary>
        public string CostAmountText => CostAmount == decimal.Zero ? "--" : $"¥{CostAmount:0.####}";
        public decimal SaleAmount { get; set; }
        public string SaleAmountText => SaleAmount == decimal.Zero ? "--" : $"¥{SaleAmount:0.####}";
        /// <summary>
        /// Uses the same format with no currency sign, so 2.5 gives "2.5" and zero gives "--".
        /// </summary>
        public string RoiText => RoiValue == decimal.Zero ? "--" : $"{RoiValue:0.####}";
    }
}
