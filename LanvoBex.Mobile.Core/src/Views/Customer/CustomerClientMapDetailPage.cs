using System;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Models.Map;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.Customer;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Customer
{
    /// <summary>
    /// Card shown over the customer map when a customer's marker is tapped: name, code, address,
    /// contact and distance from the current position, with a call button. closedCallback runs
    /// when the card closes (the map then shows the marker unselected again).
    /// </summary>
    public class CustomerClientMapDetailPage : PopupPage
    {
        private readonly Action _closedCallback;

        public CustomerClientMapDetailPage(CustomerItemViewModel customer, AMapLocationInfo currentLocation, Action closedCallback)
        {
            _closedCallback = closedCallback;
            CloseWhenBackgroundIsClicked = true;
            BindingContext = customer;

            var mapService = DependencyService.Get<IAMapService>();
            if (customer.Distance == null && currentLocation != null && mapService != null && customer.Latitude != 0 && customer.Longitude != 0)
            {
                customer.Distance = mapService.CalculatDistance(new Latlng(currentLocation.Latitude, currentLocation.Longitude), new Latlng(customer.Latitude, customer.Longitude));
            }

            var name = new Label { FontAttributes = FontAttributes.Bold, TextColor = Color.Black };
            name.SetBinding(Label.TextProperty, nameof(CustomerItemViewModel.Name));
            var code = new Label();
            code.SetBinding(Label.TextProperty, nameof(CustomerItemViewModel.Code));
            var address = new Label();
            address.SetBinding(Label.TextProperty, nameof(CustomerItemViewModel.Address));
            var contact = new Label();
            contact.SetBinding(Label.TextProperty, nameof(CustomerItemViewModel.Contact));
            var distance = new Label { Text = DistanceHelper.DistanceText(customer.Distance) };
            var call = new Button { Text = "拨打电话" };
            call.SetBinding(Button.CommandProperty, nameof(CustomerItemViewModel.CallTelephoneCommand));
            call.SetBinding(Button.CommandParameterProperty, nameof(CustomerItemViewModel.Phone));

            Content = new StackLayout
            {
                BackgroundColor = Color.White,
                Padding = new Thickness(16),
                Spacing = 8,
                VerticalOptions = LayoutOptions.End,
                Children = { name, code, address, contact, distance, call }
            };
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            _closedCallback?.Invoke();
        }
    }
}
