/*
 * Shows a WebContentPage in landscape. The orientation in effect when the page is built is
 * remembered, landscape is requested every time the page appears, and the remembered orientation
 * is restored only when the page is destroyed, not when it disappears.
 */
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Forms.PlatformConfiguration.Android;
using MvvmCross.Forms.Presenters.Attributes;
using System;
using System.Collections.Generic;
using System.Net;
using Xamarin.Forms.Xaml;
using Xamarin.Forms;
using Debug = System.Diagnostics.Debug;

namespace LanvoBex.Mobile.Core.Views.Web
{
    public class LandscapeWebContentPage : WebContentPage
    {
        private IPlatformService _platformService;
        private PageOrientation _lastOrientation;

        public LandscapeWebContentPage(WebViewSource source, String title = null,
            CookieCollection cookies = null, Action backCallback = null,
            Dictionary<string, object> parameters = null,
            bool tokenBearer = true,
            Config config = null) : base(source, title,
            cookies,
            backCallback,
            parameters,
            tokenBearer,
            config)
        {

            _platformService = DependencyService.Get<IPlatformService>();
            // Read in the constructor, before any OnAppearing, so it holds the orientation from
            // before this page requested landscape.
            _lastOrientation = _platformService.PageOrientation;
        }

        protected override void OnAppearing()
        {
            // Set before base.OnAppearing, so the base appearing logic already runs with landscape
            // requested.
            _platformService.PageOrientation = PageOrientation.Landscape;

            base.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            Console.WriteLine("LandscapeWebContentPage Disappearing");
            base.OnDisappearing();
        }

        protected override void OnCreate()
        {
            base.OnCreate();

        }

        protected override void OnDestroy()
        {
            // Restoring here rather than in OnDisappearing leaves landscape in place while the
            // page is only hidden.
            _platformService.PageOrientation = _lastOrientation;
            base.OnDestroy();
        }
    }
}
