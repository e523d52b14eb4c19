/*
 * Shows an attendance check-in screen built around a new, empty address record and the caller's
 * callback. Once the control template is applied, location fixes from its map flow into the view
 * model, and leaving the page cancels the view model's activities.
 */
using System;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.ViewModels.CheckAttendance;
using LanvoBex.Mobile.Core.Views.Base;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Customer;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.CheckAttendance
{
    public partial class CheckAttendancePage : BasePage
    {
        private readonly AddressInfo addressInfo;
        private readonly CheckAttendanceViewModel vm;
        private AMapView mapView;

        public CheckAttendancePage(Action callback)
        {
            addressInfo = new AddressInfo();
            var customerCpDto = new CustomerCpDto { AddressInfo = addressInfo };
            // The synchronous Action is wrapped in an async lambda so it fits the view model's
            // asynchronous delegate; the callback itself still runs synchronously.
            BindingContext = vm = new CheckAttendanceViewModel(customerCpDto, async () => callback());
            this.ControlTemplate = new CheckAttendanceTemplate();
            InitializeComponent();
        }

        protected override void OnApplyTemplate()
        {
            // The as cast gives null if the template has no AMapView named MapView, and the next
            // line would then throw.
            mapView = GetTemplateChild("MapView") as AMapView;
            // The map shares the page's view model so its bindings resolve against the same
            // instance.
            mapView.BindingContext = this.BindingContext;
            mapView.CameraMoveType = CameraMoveType.MoveToLocation;
            mapView.Located += (s, e) =>
            {
                vm.OnLocationUpdated(e.Data);
            };
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            vm.CancelActivities();
        }
    }
}
