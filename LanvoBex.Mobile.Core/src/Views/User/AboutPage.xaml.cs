using System;
using LanvoBex.Mobile.Core.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.User
{
    /// <summary>
    /// About the app.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AboutPage : ContentPage
    {
        private readonly Action _backCallback;

        public AboutPage(Action backCallback = null)
        {
            InitializeComponent();
            _backCallback = backCallback;
        }

        private async void OnBackClicked(object sender, EventArgs e)
        {
            await NavigationHelper.PopPageAsync();
            _backCallback?.Invoke();
        }
    }
}
