using System;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Bills.SedoOrder;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Bills.SedoOrder
{
    /// <summary>
    /// Shows the full-gift activities that apply to one product.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PromotionRulePopup : PopupPage
    {
        public PromotionRulePopup(PromotionRuleViewModel.Arg arg)
        {
            var viewModel = new PromotionRuleViewModel();
            BindingContext = viewModel;
            InitializeComponent();
            viewModel.Init(arg);
        }

        private async void HandleCloseClicked(object sender, EventArgs e)
        {
            await NavigationHelper.PopPopupAsync();
        }
    }
}
