/*
 * A page pairs a map with a bottom panel of search results whose height switches between two
 * sizes. Each camera move on the map writes the rounded centre into the view model's search
 * request and runs its search command. A tap on the positioner, or the end of a drag on it,
 * toggles the panel between half and 70% of the page height. The view model is read from
 * BindingContext once InitializeComponent has run, so the markup must supply it.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Core.ViewModels.Customer.Cp;
using System;
using System.Collections.Generic;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Customer.Cp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectTerminalCustAmapPoiPage : ContentPage
    {
        const int STATE_INIT = 0;
        const int STATE_EXPAND = 1;
        /// <summary>
        /// Holds STATE_INIT or STATE_EXPAND, and UpdateState flips it on each call.
        /// </summary>
        int _state = STATE_INIT;      /// 状态
        double _heightInit = 0;
        double _heightExpand = 0;
        private readonly SelectTerminalCustAmapPoiViewModel _viewmodel;

        public SelectTerminalCustAmapPoiPage()
        {
            InitializeComponent();
            // The cast needs a SelectTerminalCustAmapPoiViewModel in BindingContext; any other
            // non-null object throws InvalidCastException.
            _viewmodel = (SelectTerminalCustAmapPoiViewModel)BindingContext;

        }

		public SelectTerminalCustAmapPoiPage(Func<Data.Shared.AmapPoiAssociateDto, System.Threading.Tasks.Task> next, bool allowSelectLinked = false, bool enableFeedback = true)
        {
            InitializeComponent();
            _viewmodel = (SelectTerminalCustAmapPoiViewModel)BindingContext;
            // The view model holds the callback for the chosen POI and the flag that allows linked
            // entries.
            _viewmodel.NextAction = next;
            _viewmodel.AllowSelectLinked = allowSelectLinked;
        }

        public SourceTerminalCust SourceTerminalCust
        {
            get { return _viewmodel.SourceTerminalCust; }
            set { _viewmodel.SourceTerminalCust = value; }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            if(Device.RuntimePlatform== Device.iOS)
            {
                var insets = Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.SafeAreaInsets(On<Xamarin.Forms.PlatformConfiguration.iOS>());

                // On a notched iPhone a top inset of 44 gives a top margin of 60.
                if(insets.Top > 0)
                {
                    TopBar.Margin = new Thickness(16, insets.Top + 16, 16, 16);
                }
            }
        }

        public Dictionary<string,Func<Data.Shared.AmapPoiCustomerDto,AmapStatusChecker>> Errors { get => _viewmodel.ErrorMessages; set => _viewmodel.ErrorMessages = value; }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            // The heights are set only once, so a later resize keeps them. For a height of 800,
            // the panel starts at 400 and expands to 560.
            if(_heightInit==0)
            {
                grid.HeightRequest = _heightInit = height * 0.5;
                _heightExpand = height * 0.7;
            }
        }

        private void OnMapViewLocated(object sender, Xamarin.Forms.Internals.EventArg<AMapLocationInfo> e)
        {

        }

        void PositionerPanUpdated(object sender, PanUpdatedEventArgs e)
        {
            // Running updates are ignored, so each drag toggles the panel once on Completed or
            // Canceled, whatever its direction or distance.
            if (e.StatusType == GestureStatus.Started)
            {
                indicator.BackgroundColor = Color.FromRgb(240, 240, 240);
            }
            else if (e.StatusType != GestureStatus.Running)
            {
                indicator.BackgroundColor = Color.LightGray;

                UpdateState();
            }
        }

        void PositionerTapped(object sender, EventArgs e)
        {
            UpdateState();
        }

        void UpdateState()
        {
            if (_state == STATE_INIT)
            {
                _state = STATE_EXPAND;
                grid.HeightRequest = _heightExpand;
            }
            else
            {
                _state = STATE_INIT;
                grid.HeightRequest = _heightInit;
            }
        }

        private void OnMarkersChanged(object sender, AMapView.MarkersChangeArgs e)
        {
           
        }

        private void OnCameraChanged(object sender, AMapView.CameraChangeArgs e)
        {
            // Rounding to 6 decimals turns 121.4737019 into 121.473702, and every camera change
            // starts a new search.
            _viewmodel.SearchRequest.Longitude = Math.Round(e.Target.Longtitude,6);
            _viewmodel.SearchRequest.Latitude = Math.Round(e.Target.Latitude,6);

            _viewmodel.SearchCommand.Execute(null);
        }
    }
}
