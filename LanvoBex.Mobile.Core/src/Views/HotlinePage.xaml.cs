/*
 * A page with no added behaviour; its layout comes from paired XAML markup.
 */
using Xamarin.Essentials;
using Xamarin.Forms;
using Foms = Xamarin.Forms;


namespace LanvoBex.Mobile.Core.Views
{
    public partial class HotlinePage : ContentPage
    {
        public HotlinePage()
        {
            // Builds the XAML-declared controls, so it must run before they are used.
            InitializeComponent();
        }
    }
}
