/*
 * Popup that ignores the back button and closes through one shared routine, called from both the
 * frame tap handler and the countdown-completed handler.
 */
namespace LanvoBex.Mobile.Core.Views.Main {
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class WelcomeLoginPage : global::Rg.Plugins.Popup.Pages.PopupPage {

        public WelcomeLoginPage() {
            this.InitializeComponent();
        }
        
        protected override bool OnBackButtonPressed() {
            // Ignore presses of back button
            return true;
        }
        
        private void CountDownFrame_Tapped(object sender, global::System.EventArgs e) {
            // destroy
            this.DestroyPage();
        }
        
        private void viewModel_CountDownCompleted(object sender, global::System.EventArgs e) {
            this.DestroyPage();
        }
        
        private async void DestroyPage() {
            // StopCountDown doubles as an already-closing flag, so a tap plus countdown completion
            // pops the popup only once.
            if (viewModel.StopCountDown) {
                return;
            }
            
            // Set before the await, so a call arriving mid-pop returns early.
            viewModel.StopCountDown = true;
            await LanvoBex.Mobile.Core.Helpers.NavigationHelper.PopPopupAsync(true);
        }
    }
}
