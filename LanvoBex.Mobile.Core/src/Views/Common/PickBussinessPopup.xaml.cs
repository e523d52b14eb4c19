/*
 * Sets up a searchable bottom-sheet list for picking a business line by creating its own view
 * model and binding the base popup's list, load-more and search properties to it.
 */
using LanvoBex.Mobile.Core.ViewModels.Common;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Common
{
    /// <summary>
    /// 选业务线弹框
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public class PickBussinessPopup : BottomSheetListPopup
    {
        public PickBussinessPopup()
        {
            var viewModel = new PickBussinessViewModel();
            // Each binding below names a view model property and resolves against this context.
            BindingContext = viewModel;
            PlaceHolder = "搜索业务线";
            IsSearchEnabled = true;
            this.SetBinding(ItemsSourceProperty, new Binding("ItemsSource"));
            this.SetBinding(LoadMoreEnabledProperty, new Binding("LoadMoreEnable"));
            this.SetBinding(LoadMoreStatusProperty, new Binding("LoadMoreStatus"));
            this.SetBinding(SearchTextProperty, new Binding("SearchText"));
            // Search input and its command come from the view model.
            this.SetBinding(SearchCommandProperty, new Binding("SearchCommand"));
        }
    }
}
