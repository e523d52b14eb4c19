/*
 * Hosts a web content view whose address is supplied by the view model, forwards page create and
 * destroy events to that view, and makes both back actions close the URL switcher before leaving
 * the page.
 */
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Web;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Web
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ManagementAnalysisPage
    {
        public ManagementAnalysisPage()
        {
            InitializeComponent();
            // The view model reports each new address through this callback, and the web view
            // loads it together with cookies.
            ViewModel.UrlChanged = (url) =>
            {
                WebContentView.LoadUrlAndCookies(url);
            };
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

        protected override bool OnBackButtonPressed()
        {
            // Returning true consumes the hardware back press, so only the switcher closes; false
            // allows default back navigation.
            if (ViewModel.IsSwitchUrlOpen)
            {
                ViewModel.IsSwitchUrlOpen = false;
                return true;
            }

            return false;
        }

        private void BackClicked(object sender, EventArgs e)
        {
            if (ViewModel.IsSwitchUrlOpen)
            {
                ViewModel.IsSwitchUrlOpen = false;
            }
            else
            {
                // Pops this page only when the switcher is already closed.
                NavigationHelper.PopPageAsync();
            }
        }
    }
}
