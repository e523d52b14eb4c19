/*
 * Popup page bound to an OrderFilterViewModel that sends both the back button and background taps
 * to the view model's cancel command.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.ViewModels.Bills.Order.SubViewModels;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Bills.Order.SubViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectOrderFilterPage : LayoutPopupPage
    {
        private readonly OrderFilterViewModel _viewModel;

        public SelectOrderFilterPage(OrderFilterViewModel binding)
        {
            // Set before InitializeComponent so XAML bindings start against this view model.
            BindingContext = _viewModel = binding;

            InitializeComponent();
        }

        protected override bool OnBackButtonPressed()
        {
            _viewModel.CancelCommand.Execute(null);
            // True marks the press handled, suppressing default back navigation.
            return true;
        }

        private void LayoutPopupPage_BackgroundClicked(object sender, System.EventArgs e)
        {
            _viewModel.CancelCommand.Execute(null);
        }
    }
}
