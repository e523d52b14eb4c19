/*
 * Holds a receivable summary: a customer count and a total amount. Both values may be null, and
 * each change notifies bound views.
 */
using Xamarin.CommunityToolkit.ObjectModel;

namespace LanvoBex.Mobile.Core.Models.Customers
{
    public class ReceivableSummaryModel : ObservableObject
    {
        private long? _customers;
        private decimal? _receivableAmount;

        public long? Customers
        {
            get => _customers;
            set => SetProperty(ref _customers, value);
        }
        public decimal? ReceivableAmount
        {
            get => _receivableAmount;
            set => SetProperty(ref _receivableAmount, value);
        }
    }
}
