/*
 * Shows a customer's ROI summary. The constructor takes the view model that the XAML sets as
 * binding context and gives it the customer id, and the first appearance switches the summary to
 * the requested mode.
 */
using LanvoBex.Mobile.Core.Effects;
using LanvoBex.Mobile.Core.ViewModels.Customer.Cp;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Customer.Cp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomerRoiDetailPage : ContentPage
    {
        private readonly CustomerRoiDetailViewModel _viewmodel;

        private readonly string _mode;

        private bool Initialized { get; set; }

        public CustomerRoiDetailPage(long id, string mode)
        {
            _mode = mode;

            InitializeComponent();

            // InitializeComponent sets BindingContext, so this cast must come after it; if the
            // context is another type, the next line throws.
            _viewmodel = BindingContext as CustomerRoiDetailViewModel;
            _viewmodel.RoiSummary.CustomerId = id;
            _viewmodel.RoiSummary.IsVisible = true;
        }


        private void OnUnitTapped(object sender, EventArgs args)
        {
            var element = sender as Element;
            TooltipEffect.SetTooltipVisible(element, true);
        }


        protected override void OnAppearing()
        {
            // The mode switch runs only on the first appearance, not when the user comes back to
            // this page.
            if (!Initialized)
            {
                Initialized = true;
                // The mode switch runs 200 ms later in a continuation that is not awaited.
                Task.Delay(200).ContinueWith(_ => _viewmodel.RoiSummary.SwitchModeCommand.Execute(_mode));
            }

            base.OnAppearing();
        }
    }
}
