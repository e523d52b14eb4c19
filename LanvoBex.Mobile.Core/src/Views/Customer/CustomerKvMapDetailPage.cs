using System;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Models.Map;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Data.Models.Kv;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Customer
{
    /// <summary>
    /// Card shown over the customer map when a key-account (KV) customer's marker is tapped: name,
    /// type, address, main contact and distance from the current position. closedCallback runs
    /// when the card closes.
    /// </summary>
    public class CustomerKvMapDetailPage : PopupPage
    {
        private readonly Action _closedCallback;

        public CustomerKvMapDetailPage(CustomerKvListItemDto customer, AMapLocationInfo currentLocation, Action closedCallback)
        {
            _closedCallback = closedCallback;
            CloseWhenBackgroundIsClicked = true;
            BindingContext = customer;

            double? distanceValue = null;
            var mapService = DependencyService.Get<IAMapService>();
            if (currentLocation != null && mapService != null && customer.Latitude.HasValue && customer.Longitude.HasValue)
            {
                distanceValue = mapService.CalculatDistance(new Latlng(currentLocation.Latitude, currentLocation.Longitude), new Latlng(customer.Latitude.Value, customer.Longitude.Value));
            }

            var name = new Label { FontAttributes = FontAttributes.Bold, TextColor = Color.Black };
            name.SetBinding(Label.TextProperty, nameof(CustomerKvListItemDto.ShowCustomerName));
            var type = new Label();
            type.SetBinding(Label.TextProperty, nameof(CustomerKvListItemDto.CustTypeName));
            var address = new Label();
            address.SetBinding(Label.TextProperty, nameof(CustomerKvListItemDto.CustAddress));
            var contact = new Label();
            contact.SetBinding(Label.TextProperty, nameof(CustomerKvListItemDto.ShowMainName));
            var phone = new Label();
            phone.SetBinding(Label.TextProperty, nameof(CustomerKvListItemDto.ShowMainPhone));
            var distance = new Label { Text = DistanceHelper.DistanceText(distanceValue) };

            Content = new StackLayout
            {
                BackgroundColor = Color.White,
                Padding = new Thickness(16),
                Spacing = 8,
                VerticalOptions = LayoutOptions.End,
                Children = { name, type, address, contact, phone, distance }
            };
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            _closedCallback?.Invoke();
        }
    }
}
