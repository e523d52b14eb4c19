using System;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Customer
{
    // The chip taps the XAML names. Each hands the tapped chip (the recognizer's
    // CommandParameter) to the view model's FilterButtonClickCommand, which toggles it and
    // lets the other chips of its group react.
    public partial class CustomerKvFilterPage
    {
        private void Click_FilterCooperation(object sender, EventArgs e) => ClickFilterChip(sender, e);

        private void Click_FilterCustomerType(object sender, EventArgs e) => ClickFilterChip(sender, e);

        private void Click_FilterCooperationType(object sender, EventArgs e) => ClickFilterChip(sender, e);

        private void Click_FilterNextVisitType(object sender, EventArgs e) => ClickFilterChip(sender, e);

        private void ClickFilterChip(object sender, EventArgs e)
        {
            var item = (e as TappedEventArgs)?.Parameter ?? (sender as BindableObject)?.BindingContext;
            _viewModel?.FilterButtonClickCommand?.Execute(item);
        }
    }
}
