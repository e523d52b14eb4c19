/*
 * Xamarin.Forms page that creates its own SpecialPriceAndGiftViewModel, binds to it, and then
 * passes the constructor's status (0 by default) to that view model.
 */
using LanvoBex.Mobile.Core.ViewModels.Promotion;
using LanvoBex.Mobile.Core.Views.Base;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Promotion
{
    public partial class SpecialPriceAndGiftPage : BasePage
    {
        /// <summary>
        /// Holds the same instance that the constructor assigns as BindingContext.
        /// </summary>
        private SpecialPriceAndGiftViewModel _viewModel;
        public SpecialPriceAndGiftPage(int status = 0)
        {
            InitializeComponent();
            _viewModel = new SpecialPriceAndGiftViewModel();
            BindingContext = _viewModel;
            _viewModel.Status = status;
        }
    }
}
