using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Core.Views.Common;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Customer.Cp.Filter
{
    /// <summary>
    /// Bottom sheet picking a branch company (分公司) for the customer list's more-filter; it closes
    /// with the picked OrgDto as its result.
    /// </summary>
    public class PickOrgPopup : BottomSheetListPopup
    {
        private readonly PickOrgViewModel _viewModel = new PickOrgViewModel();

        public PickOrgPopup()
        {
            Title = "选择分公司";
            PlaceHolder = "请输入分公司名称";
            IsSearchEnabled = true;
            BindingContext = _viewModel;
            SetBinding(ItemsSourceProperty, new Binding(nameof(PickOrgViewModel.ItemsSource)));
            SetBinding(LoadMoreEnabledProperty, new Binding(nameof(PickOrgViewModel.LoadMoreEnable)));
            SetBinding(LoadMoreStatusProperty, new Binding(nameof(PickOrgViewModel.LoadMoreStatus), BindingMode.TwoWay));
            SetBinding(SearchTextProperty, new Binding(nameof(PickOrgViewModel.SearchText), BindingMode.TwoWay));
            SetBinding(SearchCommandProperty, new Binding(nameof(PickOrgViewModel.SearchCommand)));
        }
    }
}
