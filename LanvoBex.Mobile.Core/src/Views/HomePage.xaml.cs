/*
 * Hosts the home web view and wires it to a HomeViewModel received as binding context, first
 * swapping a MainViewModel context for its HomeViewModel. Wiring binds the plugin and a script
 * runner to the web view, reloads the page on reward events and, in landscape, shows opened links
 * as the landscape detail page.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Controls.Land;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels;
using LanvoBex.Mobile.Core.ViewModels.Home;
using System;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views
{
    public partial class HomePage : BaseWebViewEntrancePage
    {
        private string _lastPendingUrl;

        public WebContentEntrance WebView => this.webView;

        public HomePage()
        {
            this.LandScapePageDetail = LandscapeLayoutPage.EmptyPage;
            InitializeComponent();
        }

        private HomeViewModel ViewModel { get; set; }

        void OnRewardReceived(object sender, EventArgs e)
        {
            this.webView.Reload();
        }

        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            switch (propertyName)
            {
                case "Renderer":
                    // Runs when the Renderer property changes, asking the view model to set the
                    // web view source again.
                    ViewModel?.SetWebViewSource(true);
                    break;
            }
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            if (BindingContext is MainViewModel mv)
            {
                // Reassigning raises this method again with the home view model, so the return
                // stops further handling of the outer context.
                BindingContext = mv.HomeViewModel;
                return;
            }

            if (BindingContext is HomeViewModel vm)
            {
                ViewModel = vm;
                HybirdPlugin.Bind(ViewModel, this.webView.WebView);
                // The view model runs script through this delegate, which evaluates it in the
                // embedded web view.
                ViewModel.JsAction = js => webView.WebView.EvaluateJavaScriptAsync(js);

                EventBus.Current.RewardReceived += OnRewardReceived;
                if (DeviceHelper.isLandscape())
                {
                    this.WebView.OpenUrlHandler += (object sender, OpenUrlEventArg arg) =>
                    {
                        // The link opens in a new WebContentPage wrapped in navigation, and its
                        // callback restores the empty detail page.
                        this.LandScapePageDetail = new NavigationPage(new WebContentPage(arg.Url, null, null, () =>
                        {
                            this.LandScapePageDetail = LandscapeLayoutPage.EmptyPage;
                        }, null, true));
                    };
                }
                // Init runs last, after the plugin, script delegate and event handlers are
                // attached.
                ViewModel.Init();
            }

        }

        protected override void OnParentSet()
        {
            base.OnParentSet();

            if(Parent!=null)
            {
                this.Parent.ChildAdded += OnParentChildAdded;
                this.Parent.ChildRemoved += OnParentChildRemoved;
            }
        }

        private void OnParentChildRemoved(object sender, ElementEventArgs e)
        {
        }

        private void OnParentChildAdded(object sender, ElementEventArgs e)
        {
            var element = e.Element;
        }
    }
}
