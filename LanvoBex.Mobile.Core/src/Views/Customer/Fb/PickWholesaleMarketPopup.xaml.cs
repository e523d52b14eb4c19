/*
 * Builds a searchable bottom-sheet list popup in code, with no XAML. The constructor creates a
 * PickWholdsaleMarketViewModel as the binding context and binds the popup's items, paging and
 * search properties to it.
 */
using LanvoBex.Mobile.Core.Views.Common;

namespace LanvoBex.Mobile.Core.Views.Customer.Fb
{
    public class PickWholesaleMarketPopup : BottomSheetListPopup
    {
        public PickWholesaleMarketPopup()
        {
            var viewModel = new ViewModels.Customer.Fb.PickWholdsaleMarketViewModel();
            this.BindingContext = viewModel;

            this.PlaceHolder = "搜索批发市场";
            IsSearchEnabled = true;

            // Paths resolve against that view model, so its ItemsSource, LoadMoreEnable,
            // LoadMoreStatus, SearchText and SearchCommand drive what the popup lists and
            // searches.
            this.SetBinding(ItemsSourceProperty, new Xamarin.Forms.Binding("ItemsSource"));
            this.SetBinding(LoadMoreEnabledProperty, new Xamarin.Forms.Binding("LoadMoreEnable"));
            this.SetBinding(LoadMoreStatusProperty, new Xamarin.Forms.Binding("LoadMoreStatus"));
            this.SetBinding(SearchTextProperty, new Xamarin.Forms.Binding("SearchText"));
            this.SetBinding(SearchCommandProperty, new Xamarin.Forms.Binding("SearchCommand"));
        }
    }
}
