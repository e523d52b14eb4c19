/*
 * Shows web content without its toolbar, loads pages with caller-chosen token appending but
 * tokenBearer always false, and backs the page with a distributor view model.
 */
using LanvoBex.Mobile.Core.ViewModels;
using Rg.Plugins.Popup.Extensions;
using System;
using System.Collections.Generic;
using System.Net;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views
{
    public class DistributionWebPage : WebContentPage
    {
        public DistributionWebPage(WebViewSource source, string title = null, CookieCollection cookies = null, Action backCallback = null, 
            Dictionary<string, object> parameters = null) : base(source, title, cookies, backCallback, parameters, true)
        {
            // Runs after the base constructor, so the toolbar is hidden on the view the base class
            // built.
            WebContentView.IsToolbarVisible = false;
        }

        protected override void LoadUrlAndCookies(WebViewSource source, CookieCollection cookies = null, bool appendToken = true, bool tokenBearer = true)
        {
            // The incoming tokenBearer argument is ignored; false is always passed on.
            WebContentView.LoadUrlAndCookies(source, cookies, appendToken, false);
        }

        protected override WebContentViewModel GenerateViewModel(Dictionary<string, object> parameters)
        {
            // PageTitle is set from Title only once, here.
            return new DistributorWebViewModel()
            {
                PageTitle = Title
            };
        }
    }
}
