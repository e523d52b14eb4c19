/*
 * Code-behind for a multi-step registration page that makes the hardware back button step back
 * through the view model before it leaves the page.
 */
using LanvoBex.Mobile.Core.ViewModels.User;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.User
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class RegisterPage : ContentPage {
		private readonly RegisterViewModel _viewmodel;

		public RegisterPage () {
			InitializeComponent ();
            // The view model is the BindingContext set by the XAML, so this must follow
            // InitializeComponent.
            _viewmodel = (RegisterViewModel)BindingContext;
		}

		protected override bool OnBackButtonPressed()
        {
            // From step 2 onward, returning true consumes the press and moves back one step; on
            // step 1 the default handling leaves the page.
            if(_viewmodel.Step>1)
            {
                _viewmodel.GobackCommand.Execute(null);
                return true;
            }
            else
            {
                return base.OnBackButtonPressed();
            }            
        }
    }
}
