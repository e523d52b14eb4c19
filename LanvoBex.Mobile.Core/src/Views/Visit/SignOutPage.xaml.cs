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
    /// Sign-out at a customer: the visit template (customer, map, sign-out button) over a
    /// SignOutViewModel that the map's location updates feed.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SignOutPage : BasePage
    {
        private readonly SignOutViewModel vm;

        public SignOutPage(IBusinessCustomerDto customer, DateTime signInTime, long signInId,
            BusinessCustomerType signInType = default, Action callback = null, bool succeedToRoot = true)
        {
            BindingContext = vm = new SignOutViewModel(customer, signInTime, signInId, signInType, callback)
            {
                SucceedToRoot = succeedToRoot
            };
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
