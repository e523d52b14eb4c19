/*
 * Shows a terms popup that records the user's choice in NextAction and closes itself. Buttons are
 * routed by their CommandParameter. Agreeing or tapping the terms sets NextAction and pops the
 * popup. Deny and back only flip IsShowCloseButton. Quit exits the app through the platform
 * service. The hardware back button is swallowed, so the popup can only be left through these
 * handlers.
 */
using System;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using LanvoBex.Mobile.Core.Extensions;
using Xamarin.Forms.Xaml.Diagnostics;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Services;
using Xamarin.CommunityToolkit.Extensions;

namespace LanvoBex.Mobile.Core.Views.Common
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TermPopup : PopupPage
    {
        /// <summary>
        /// Two-way bound; defaults to null.
        /// </summary>
        public static readonly BindableProperty PdfUriProperty = BindableProperty.Create("PdfUri", typeof(Uri), typeof(TermPopup), null, BindingMode.TwoWay);
        /// <summary>
        /// Defaults to false; only the deny and back buttons change it.
        /// </summary>
        public static readonly BindableProperty IsShowCloseButtonProperty = BindableProperty.Create("IsShowCloseButton", typeof(bool), typeof(TermPopup), false, BindingMode.TwoWay);

        public TermPopup()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Stays null unless agree or the terms link set it before the popup closes.
        /// </summary>
        public string NextAction { get; set; }

        public Uri PdfUri
        {
            get { return (Uri)GetValue(PdfUriProperty); }
            set { SetValue(PdfUriProperty, value); }
        }

        public bool IsShowCloseButton {
            get
            {
                return (bool)GetValue(IsShowCloseButtonProperty);
            }
            set
            {
                SetValue(IsShowCloseButtonProperty, value);
            }
        }

        async void HandleButtonClicked(object sender, EventArgs e)
        {
            var btn = sender as Button;
            if (btn == null) return;

            // A missing, non-string or unknown parameter matches no case and does nothing.
            string action = btn.CommandParameter as string;
            switch (action)
            {
                case "agree":
                    // Set before popping, so the value is already in place when the popup closes.
                    NextAction = "agree";
                    await NavigationHelper.PopPopupAsync(true);
                    break;
                case "deny":
                    // Deny does not close the popup; it only sets the flag.
                    IsShowCloseButton = true;
                    break;
                case "back":
                    IsShowCloseButton = false;
                    break;
                case "quit":
                    DependencyService.Get<IPlatformService>().ExitApp();
                    break;
            }
        }

        async void HandleTermClicked(object sender, EventArgs e)
        {
            NextAction = "view";
            await NavigationHelper.PopPopupAsync(true);
        }

        /// <summary>
        /// Returning true marks the back press as handled, so it never dismisses the popup.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            return true;
        }
    }
}
