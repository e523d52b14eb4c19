/*
 * Loads the notice list view model once, choosing the trigger by platform: Android uses the
 * page-loaded handler, iOS uses OnAppearing. The completion callback sets Initialized so later
 * appearances skip reloading. The page also requests a white status bar with dark content.
 */
using System;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using LanvoBex.Mobile.Core.ViewModels.User;

namespace LanvoBex.Mobile.Core.Views.User
{
    public partial class NoticeListPage : ContentPage, IHasStatusBarEffect
    {
        private readonly NoticeListViewModel _viewmodel;

        private bool Initialized { get; set; }

        public NoticeListPage()
        {
            InitializeComponent();

            // The cast must follow InitializeComponent, which sets BindingContext.
            _viewmodel = (NoticeListViewModel)BindingContext;
        }

        #region Override 

        async void HandlePageLoaded(object sender, EventArgs args)
        {
            if (Device.RuntimePlatform == "iOS") return;
            await _viewmodel.InitializeAsync(() => { Initialized = true; });
        }

        protected override async void OnAppearing()
        {
            // Initialized changes only when the callback runs, so reappearing mid-load can start
            // another load.
            if (Initialized || Device.RuntimePlatform == "Android") return;

            await _viewmodel.InitializeAsync(() => { Initialized = true; });
        }

        #endregion

        #region IHasStatusBarEffect

        public Color StatusBarColor => Color.White;

        public StatusBarStyle StatusBarStyle => StatusBarStyle.DarkContent;

        #endregion
    }
}
