/*
 * Code-behind for a filter page that hands the view model its Dismiss method as the query callback
 * and resets the view model to its last query on each appearance.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.ViewModels.Customer.Cp.Filter;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Customer.Cp.Filter
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MisControlFilterPage
    {
        public MisControlFilterPage()
        {
            InitializeComponent();
            // Passing Dismiss as a method group lets the view model close this page without
            // holding a reference to it.
            ViewModel.QueryCallback = Dismiss;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            ViewModel.ResetToLastQuery();
        }
    }
}
