/*
 * A popup page for check-attendance details that hands its constructor arguments, including the
 * completion callback, to a new view model set as binding context, and opens tapped photos in a
 * preview popup.
 */
using Rg.Plugins.Popup.Pages;
using System;
using Xamarin.Forms;
using FFImageLoading.Forms;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.CheckAttendance;
using LanvoBex.Mobile.Core.ViewModels.Visit;

namespace LanvoBex.Mobile.Core.Views.CheckAttendance
{
    public partial class CheckAttendanceInfoPopPage : PopupPage
    {
        private double _lastHeight = 0;
        private readonly IPlatformService _platformService = 
            DependencyService.Get<IPlatformService>();
        public CheckAttendanceInfoPopPage(string customerAddress, AMapLocationInfo location = null, CheckAcctendanceInfo info = null, Action<SignInAdditionalInfo> callback = null)
        {
            InitializeComponent();

            // Set after InitializeComponent, so the bindings declared in the XAML resolve against
            // this view model.
            BindingContext = new CheckAttendanceInfoViewModel(customerAddress, location: location, info: info, callback: callback);
        }
        
        private async void ViewPhoto(object sender, EventArgs e)
        {
            // The sender is expected to be the tapped CachedImage; its source is previewed.
            await ImagePreviewPopup.Show((sender as CachedImage).Source);
        }

        /// <summary>
        /// A direct cast, so this throws if BindingContext is replaced with another type.
        /// </summary>
        public CheckAttendanceInfoViewModel Viewmodel => (CheckAttendanceInfoViewModel)BindingContext;
    }
}
