/*
 * Hosts a web view that loads the TRS source page with the device status bar height added as a
 * query parameter. OnCreate and OnDestroy are passed on to WebContentView after the base page
 * handles them. The back button first tries to go back inside the web view, and the page's default
 * handling runs only when WebContentView.Back() returns false.
 */
using LanvoBex.Mobile.Core.Views.Base;
using LanvoBex.Mobile.Core.Services;
using MvvmCross.Forms.Presenters.Attributes;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LanvoBex.Mobile.Forms.PlatformConfiguration.Android;
using LanvoBex.Mobile.Core.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace LanvoBex.Mobile.Core.Views.Web
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TRSSourceWebPage : BasePage
    {
        /// <summary>
        /// Set once the iOS bottom safe-area margin has been applied, so OnAppearing does that work
        /// only once; it stays false on other platforms.
        /// </summary>
        bool _inited;
        public TRSSourceWebPage()
        {
            InitializeComponent();
            IPlatformService platformService = DependencyService.Get<IPlatformService>();
            // For example, a status bar height of 24 gives TRSSourcePageUrl?statusBarHeight=24.
            string url = $"{ApiConstants.TRSSourcePageUrl}?statusBarHeight={platformService.StatusBarHeight}";
            WebContentView.LoadUrlAndCookies(url);
        }

        protected override void OnCreate()
        {
            base.OnCreate();
            WebContentView.OnCreate();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            WebContentView.OnDestory();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            if (_inited)
            {
                return;
            }
            if (Device.RuntimePlatform == "iOS")
            {
                var safeAreaInsets = this.On<Xamarin.Forms.PlatformConfiguration.iOS>().SafeAreaInsets();
                // Only the bottom inset becomes margin; the left, top and right margins are zero.
                Grid.Margin = new Thickness(0, 0, 0, safeAreaInsets.Bottom);
                _inited = true;
            }

        }

        protected override bool OnBackButtonPressed()
        {
            // True means the web view consumed the press by navigating back in its own history.
            if (WebContentView.Back())
            {
                return true;
            }
            return base.OnBackButtonPressed();
        }
    }
}
