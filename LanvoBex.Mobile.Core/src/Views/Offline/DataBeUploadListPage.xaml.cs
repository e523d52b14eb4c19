/*
 * Hosts a list page whose view model comes from the XAML binding context; it refreshes the view
 * model when shown, cancels its activities when hidden, and unsubscribes its events when the page
 * unloads.
 */
using LanvoBex.Mobile.Core.ViewModels.Offline;
using LanvoBex.Mobile.Core.Controls;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Offline
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DataBeUploadListPage : ToolbarPage
    {
        private readonly DataBeUploadListViewModel _viewmodel;
        public DataBeUploadListPage()
        {
            InitializeComponent();
            // A binding context of another type throws InvalidCastException here, and a null one
            // later fails in OnAppearing.
            _viewmodel = (DataBeUploadListViewModel)BindingContext;
            if (Device.RuntimePlatform == Device.iOS)
            {
                // Converts the screen's pixel height to device-independent units, e.g. 2532 / 3 =
                // 844.
                ListView.HeightRequest = DeviceDisplay.MainDisplayInfo.Height / DeviceDisplay.MainDisplayInfo.Density;
            }
        }

        protected override void OnAppearing()
        {
            _viewmodel.RefreshCommand?.Execute(null);
            base.OnAppearing();
        }
        protected override void OnDisappearing()
        {
            _viewmodel?.CancelActivities();
            base.OnDisappearing();
        }
        private void HandlePageUnloaded(object sender, System.EventArgs e)
        {
            _viewmodel.UnsubscribeEvent();
        }

    }
}
