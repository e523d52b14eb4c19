using System;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.ViewModels.Visit;
using LanvoBex.Mobile.Core.Views.Base;
using LanvoBex.Mobile.Core.Views.CheckAttendance;
using LanvoBex.Mobile.Data.Models.Customer;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Visit
{
    /// <summary>
    /// Sign-in at a customer: the visit template (customer, map, sign-in button) over a
    /// SignInViewModel that the map's location updates feed.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SignInPage : BasePage
    {
        private readonly SignInViewModel vm;

        public SignInPage(IBusinessCustomerDto customer, BusinessCustomerType customerType, Action callback = null)
        {
            BindingContext = vm = new SignInViewModel(customer, customerType, callback);
            ControlTemplate = new CheckAttendanceTemplate();
            InitializeComponent();
        }

        protected override void OnApplyTemplate()
        {
            var mapView = (AMapView)GetTemplateChild("MapView");
            mapView.BindingContext = BindingContext;
            mapView.CameraMoveType = CameraMoveType.MoveToLocation;
            mapView.Located += (s, e) => vm.OnLocationUpdated(e.Data);
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            vm.CancelActivities();
        }
    }
}
