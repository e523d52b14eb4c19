/*
 * Code-behind for a Xamarin.Forms content page whose layout comes from XAML compiled at build
 * time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LanvoBex.Mobile.Core.ViewModels.Activities;

namespace LanvoBex.Mobile.Core.Views.Activities
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ActivityFilterPage : ContentPage
    {
        public ActivityFilterPage()
        {
            // Builds the XAML-declared controls; named elements stay null until this call runs.
            InitializeComponent();
        }
    }
}
