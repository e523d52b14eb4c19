using System;
using LanvoBex.Mobile.Core.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.User
{
    /// <summary>
    /// The app's log files; they are listed when the page first shows.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LogsListPage : ContentPage
    {
        private bool _initialized;

        public LogsListPage()
        {
            InitializeComponent();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            if (_initialized)
            {
                return;
            }

            _initialized = true;
            await ((ViewModelBase)BindingContext).InitializeAsync();
        }
    }
}
