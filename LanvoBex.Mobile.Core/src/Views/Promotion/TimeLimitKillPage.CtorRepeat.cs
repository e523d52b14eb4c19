/*
 * Declares a Xamarin.Forms page whose XAML layout is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Promotion
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TimeLimitKillPage : ContentPage
    {
        public TimeLimitKillPage()
        {
            // Loads the XAML-declared controls; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
