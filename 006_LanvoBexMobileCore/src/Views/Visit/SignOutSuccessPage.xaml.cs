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

        private  async void Button_Close_Clicked(object sender, EventArgs e)
        {
           await NavigationHelper.PopPageAsync();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // OnAppearing runs each time this page is shown, so each appearance starts another
            // two-second timer that pops a page.
            Device.StartTimer(TimeSpan.FromSeconds(2), () =>
            {
                NavigationHelper.PopPage();
                // Returning false stops the timer after its first tick, so it pops only once.
                return false;
            });
        }
    }
}
