/*
 * Order filter popup bound to an OrderFilterViewModel; the hardware back button and a tap on the
 * background both run the view model's CancelCommand, and the background and layout views are
 * exposed inside the assembly.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.ViewModels.Bills.Order.SubViewModels;
using Rg.Plugins.Popup.Interfaces.Animations;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Bills.Order.SubViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrderFilterPage : LayoutPopupPage
    {
        private OrderFilterViewModel _viewModel;

        public OrderFilterPage(OrderFilterViewModel binding)
        {
            this.Animation = new FilterPopupAnimation(this);
            // Kept in a field so both cancel paths can reach CancelCommand.
            this.BindingContext = _viewModel = binding;
            InitializeComponent();
        }

        internal View BgView => this.bgView;
        internal View Layer => this.layout;

        protected override bool OnBackButtonPressed()
        {
            _viewModel.CancelCommand.Execute(null);
            // True marks the press handled, so the default back navigation does not run and
            // closing is left to the command.
            return true;
        }

        private void LayoutPopupPage_BackgroundClicked(object sender, System.EventArgs e)
        {
            _viewModel.CancelCommand.Execute(null);
        }
    }
}
