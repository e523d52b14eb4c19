/*
 * Page code-behind that takes its view model from the BindingContext and makes the hardware back
 * button step back through the view model's steps before leaving the page.
 */
using LanvoBex.Mobile.Core.ViewModels.User;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.User
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DeletionPage : ContentPage
    {
        readonly DeletionViewModel _viewmodel;
        public DeletionPage()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so a BindingContext set in XAML is already there.
            _viewmodel = (DeletionViewModel)BindingContext;
        }
        protected override bool OnBackButtonPressed()
        {
            // Past step 1, back goes one step back and returns true to consume the press.
            // Otherwise the base class handles it.
            if (_viewmodel.Step > 1)
            {
                _viewmodel.GobackCommand.Execute(null);
                return true;
            }
            else
                return base.OnBackButtonPressed();
        }
    }
}
