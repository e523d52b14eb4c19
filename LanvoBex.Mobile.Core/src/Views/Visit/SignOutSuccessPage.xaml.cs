using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Views.Base;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace LanvoBex.Mobile.Core.Views.Visit
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SignOutSuccessPage : BasePage
    {
        public SignOutSuccessPage(string time,string location,string duration)
        {
            InitializeComponent();

            // The texts are shown exactly as passed in, with no formatting here.
            lblTime.Text = time;
            lblLocation.Text = location;
            lblDuration.Text = duration;
        }

        private int _timerGeneration;

        private  async void Button_Close_Clicked(object sender, EventArgs e)
        {
           _timerGeneration++;
           await NavigationHelper.PopPageAsync();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // OnAppearing runs each time this page is shown and starts a two-second timer; only the
            // latest one pops a page, and none after the page has disappeared or was closed.
            var generation = ++_timerGeneration;
            Device.StartTimer(TimeSpan.FromSeconds(2), () =>
            {
                if (generation == _timerGeneration)
                    NavigationHelper.PopPage();
                // Returning false stops the timer after its first tick, so it pops only once.
                return false;
            });
        }

        protected override void OnDisappearing()
        {
            _timerGeneration++;
            base.OnDisappearing();
        }
    }
}
