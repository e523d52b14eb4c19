/*
 * Shows one employee's personnel page in a web view, passing the employee id and the stored bearer
 * token in the query string. A progress spinner runs from construction until the web view raises
 * Navigated. BackPressed pops the page off the navigation stack.
 */
using LanvoBex.Mobile.Common.Helpers;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Views.Base;
using LanvoBex.Mobile.Core.Services;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.User
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PersonnelExhibitionPage : BasePage
	{
        private Int64 _empId;
        public PersonnelExhibitionPage(long empId)
        {
            InitializeComponent();

            _empId = empId;
            HybirdPlugin.Bind(this, webView);
            // Source is rebuilt on every read, so the token current at construction is placed in
            // the URL.
            webView.Source = Source;
            webView.Navigated += WebView_Navigated;
            ProgressView.IsRunning = true;
        }

        private void WebView_Navigated(object sender, WebNavigatedEventArgs e)
        {
            ProgressView.IsRunning = false;
        }

        public string Source => $"{ApiConstants.PersonnelUrl}?id={_empId}&token=Bearer%20{PreferenceService.Token}";
       

        public void BackPressed()
        {
            // Popping is dispatched to the main thread, so callers on other threads can use it.
            Device.BeginInvokeOnMainThread(async () =>
            {
                await NavigationHelper.PopPageAsync();
            });
        }
    }
}
