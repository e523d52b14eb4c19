/*
 * Password-reset page that takes its view model from the binding context set in XAML, passes it
 * the username, and refreshes the captcha whenever the page appears.
 */
using LanvoBex.Mobile.Core.ViewModels.User;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.User
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ResetPasswordPage: ContentPage
	{
		ResetPasswordViewModel _viewmodel;
		public ResetPasswordPage(string username)
		{
			InitializeComponent();
			// Must follow InitializeComponent, which sets the BindingContext; the cast fails
			// unless XAML supplies a ResetPasswordViewModel.
			_viewmodel = (ResetPasswordViewModel)BindingContext;
			_viewmodel.Username = username;
		}
		protected override void OnAppearing()
		{
			_viewmodel.RefreshCaptchaCommand.Execute(null);
		}
	}
}
