/*
 * Constructs a Xamarin.Forms content page whose layout comes from its build-time-compiled XAML
 * markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Bills.SedoOrder
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SedoFlowStatusPage : ContentPage
    {
        public SedoFlowStatusPage()
        {
            // Builds the XAML-declared view tree; named elements are unset until this call.
            InitializeComponent();
        }
    }
}
