/*
 * Loads the compiled XAML page and binds it to a new SedoFlowStatusVM constructed with the page
 * itself.
 */
using MvvmCross.Navigation;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Bills.SedoOrder
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SedoFlowStatusPage : ContentPage
    {
        public SedoFlowStatusPage()
        {
            InitializeComponent();
            // Set after InitializeComponent, so the XAML elements exist when bindings resolve.
            BindingContext = new SedoFlowStatusVM(this);
        }
    }
}
