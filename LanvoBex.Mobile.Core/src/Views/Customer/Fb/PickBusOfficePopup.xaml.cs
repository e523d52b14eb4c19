/*
 * Builds a searchable bottom-sheet list popup in code, with no XAML. The constructor creates its
 * own PickBusOfficeViewModel and makes it the binding context. It then binds the popup's list,
 * load-more and search properties to that view model.
 */
using LanvoBex.Mobile.Core.Views.Common;

namespace LanvoBex.Mobile.Core.Views.Customer.Fb
{
    public class PickBusOfficePopup : BottomSheetListPopup
    {
        public PickBusOfficePopup()
        {
            var viewModel = new ViewModels.Customer.Fb.PickBusOfficeViewModel();
            this.BindingContext = viewModel;
            this.PlaceHolder = "搜索分公司";
            IsSearchEnabled = true;

            // Each path resolves against the view model set above. The source property is
            // LoadMoreEnable, bound to LoadMoreEnabledProperty.
            this.SetBinding(ItemsSourceProperty, new Xamarin.Forms.Binding("ItemsSource"));
            this.SetBinding(LoadMoreEnabledProperty, new Xamarin.Forms.Binding("LoadMoreEnable"));
            this.SetBinding(LoadMoreStatusProperty, new Xamarin.Forms.Binding("LoadMoreStatus"));
            this.SetBinding(SearchTextProperty, new Xamarin.Forms.Binding("SearchText"));
            this.SetBinding(SearchCommandProperty, new Xamarin.Forms.Binding("SearchCommand"));
        }
    }
}
