/*
 * Provides a reusable quick-login panel whose description text, embedded authentication view, text
 * colour and terms-agreement flag are bindable properties, so a host page can set them in XAML or
 * bind them to a view model. The host subscribes to an event to handle the "more login options"
 * choice, while the privacy-policy handler navigates to a terms page itself.
 */
using LanvoBex.Mobile.Common.Seedwork;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.Views.Common;
using LanvoBex.Mobile.Data.Models.Privacy;
using System;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Security
{

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FastLoginContentView : ContentView
    {
        public static readonly BindableProperty LoginDescribeProperty =
            BindableProperty.Create(nameof(LoginDescribe), typeof(string), typeof(FastLoginContentView), "快捷登录", BindingMode.OneWay);
        public string LoginDescribe
        {
            get { return (string)GetValue(LoginDescribeProperty); }
            set { SetValue(LoginDescribeProperty, value); }
        }

        public static readonly BindableProperty AuthenticationViewProperty =
            BindableProperty.Create(nameof(AuthenticationView), typeof(View), typeof(FastLoginContentView), default(View), BindingMode.OneWay);
        public View AuthenticationView
        {
            get { return (View)GetValue(AuthenticationViewProperty); }
            set { SetValue(AuthenticationViewProperty, value); }
        }

        public static readonly BindableProperty DescTextColorProperty =
            BindableProperty.Create(nameof(DescTextColor), typeof(Color), typeof(FastLoginContentView), Color.FromHex("#333333"), BindingMode.OneWay);
        public Color DescTextColor
        {
            get { return (Color)GetValue(DescTextColorProperty); }
            set { SetValue(DescTextColorProperty, value); }
        }

        /// <summary>
        /// Binds two-way by default, so a toggle inside this view is written back to the host's
        /// bound source without extra wiring.
        /// </summary>
        public static readonly BindableProperty AgreeTermsProperty =
            BindableProperty.Create(nameof(AgreeTerms), typeof(bool), typeof(FastLoginContentView), false, BindingMode.TwoWay);
        public bool AgreeTerms
        {
            get { return (bool)GetValue(AgreeTermsProperty); }
            set { SetValue(AgreeTermsProperty, value); }
        }

        public event EventHandler MoreLoginOptionsClicked;

        public FastLoginContentView()
        {
            InitializeComponent();
        }

        private void MoreLoginOptions(object sender, EventArgs e)
        {
            // Re-raises with this view as sender and empty args, so subscribers never see the
            // inner control; with no subscribers nothing happens.
            MoreLoginOptionsClicked?.Invoke(this, EventArgs.Empty);
        }

        private void AgreeTermsButtonClicked(object sender, EventArgs e)
        {
            // Each call inverts the current value, which then reaches the host through the two-way
            // binding.
            AgreeTerms = !AgreeTerms;
        }

        //用户隐私政策
        private async void PrivacyPolicyButtonClicked(object sender, EventArgs e)
        {
            // Hands over a factory, so the page is built only when the push runs.
            await NavigationHelper.PushPageAsync(() => new TermPage(AgreementType.Privacy));
        }
    }
}
