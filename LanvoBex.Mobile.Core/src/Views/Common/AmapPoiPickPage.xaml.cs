/*
 * Backs a map page for picking a point of interest. Each camera move writes the new map centre,
 * rounded, into the view model's search request and runs its search command. A bottom panel
 * switches between two heights when it is tapped or when a pan gesture ends. The parameterised
 * constructor passes the caller's callback and options to the view model taken from the XAML
 * binding context.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Shared;
using Microsoft.AppCenter.Crashes;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Common
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AmapPoiPickPage : ContentPage
    {
        /// <summary>
        /// The two panel states toggled by UpdateState; any value other than STATE_INIT counts as
        /// expanded.
        /// </summary>
        const int STATE_INIT = 0;
        const int STATE_EXPAND = 1;

        private int _state = STATE_INIT;
        private double _heightInit;
        private double _heightExpand;
        private readonly AmapPoiPickViewModel _viewmodel;
        public AmapPoiPickPage()
        {
            InitializeComponent();
            // The view model comes from the binding context set in XAML; if that context is of
            // another type, the cast yields null.
            _viewmodel = BindingContext as AmapPoiPickViewModel;
            if (Device.RuntimePlatform == "iOS")
            {
                // On iOS, hiding the keyboard returns the panel to its initial height;
                // HandlePageUnloaded removes this handler.
                DependencyService.Get<IKeyboardService>().KeyboardHidden += HandleKeyboardHidden;
            }
        }

        async void HandleKeyboardHidden(object sender, KeyboardShownEventArg e)
        {
            grid.HeightRequest = _heightInit;
        }

        void HandlePageUnloaded(object sender, EventArgs e)
        {
            DependencyService.Get<IKeyboardService>().KeyboardHidden -= HandleKeyboardHidden;
        }

        /// <summary>
        /// next becomes the view model's NextAction; the other arguments are copied onto the view
        /// model as given, and the business line defaults to delivery partner.
        /// </summary>
        public AmapPoiPickPage(Func<AmapPoiAssociateDto, Task> next, long branchId, bool allowSelectLinked = false, bool enableFeedback = true, BusinessLineEnum businessLine = BusinessLineEnum.BUSINESS_DELIVERY_PARTNER)
        {
            InitializeComponent();
            _viewmodel = BindingContext as AmapPoiPickViewModel;
            _viewmodel.NextAction = next;
            _viewmodel.AllowSelectLinked = allowSelectLinked;
            _viewmodel.EnableFeedback = enableFeedback;
            _viewmodel.BranchId = branchId;
            _viewmodel.BusinessLine = businessLine;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            if (Device.RuntimePlatform == "iOS")
            {
                var safeAreaInsets = Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.SafeAreaInsets(On<Xamarin.Forms.PlatformConfiguration.iOS>());
                // A zero top inset leaves the XAML margin unchanged; otherwise the bar sits 16
                // below the inset, so an inset of 47 gives a top margin of 63.
                if (safeAreaInsets.Top > 0)
                {
                    TopBar.Margin = new Thickness(16, safeAreaInsets.Top + 16, 16, 16);
                }
            }
        }

        /// <summary>
        /// Passes straight through to the view model's ErrorMessages in both directions.
        /// </summary>
        public Dictionary<string, Func<AmapPoiCustomerDto, AmapStatusChecker>> Errors
        {
            get
            {
                return this._viewmodel.ErrorMessages;
            }
            set
            {
                _viewmodel.ErrorMessages = value;
            }
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            // Zero means the heights are not set yet, so the first allocation with a nonzero
            // height fixes them and later resizes keep them; for a page 800 high, the collapsed
            // panel is 280 and the expanded one 560.
            if (_heightInit == 0)
            {
                this.grid.HeightRequest = this._heightInit = height * 0.35;
                this._heightExpand = height * 0.7;
            }
        }

        private void OnMapViewLocated(object sender, EventArg<AMapLocationInfo> e)
        {
        }

        void PositionerPanUpdated(System.Object sender, Xamarin.Forms.PanUpdatedEventArgs e)
        {
            if (e.StatusType == GestureStatus.Started)
            {
                indicator.BackgroundColor = Color.FromRgb(240, 240, 240);
                return;
            }
            // The drag distance is never read, so every pan that ends, whether completed or
            // cancelled, toggles the panel once.
            if (e.StatusType != GestureStatus.Running)
            {
                indicator.BackgroundColor = Color.LightGray;
                UpdateState();
            }
        }

        void PositionerTapped(System.Object sender, System.EventArgs e)
        {
            UpdateState();
        }

        void UpdateState()
        {
            if (_state == STATE_INIT)
            {
                _state = STATE_EXPAND;
                this.grid.HeightRequest = this._heightExpand;
            }
            else
            {
                _state = STATE_INIT;
                this.grid.HeightRequest = this._heightInit;
            }
        }

        private void OnMarkersChanged(object sender, AMapView.MarkersChangeArgs e)
        {
            
        }

        private void OnCameraChanged(object sender, AMapView.CameraChangeArgs e)
        {
            // Every camera change starts a new search, with both coordinates rounded to six
            // decimal places.
            _viewmodel.SearchRequest.Longitude = Math.Round(e.Target.Longtitude,6);
            _viewmodel.SearchRequest.Latitude = Math.Round(e.Target.Latitude,6);
            _viewmodel.SearchCommand.Execute(null);
        }
    }
}
