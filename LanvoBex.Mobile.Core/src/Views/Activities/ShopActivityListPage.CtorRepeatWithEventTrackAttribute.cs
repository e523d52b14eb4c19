/*
 * Declares a compiled-XAML content page, tagged with an EventTrackAttribute string, whose
 * constructor only loads the page's markup.
 */
using LanvoBex.Mobile.Core.Base;
using LanvoBex.Mobile.Stores;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Activities
{
    [EventTrackAttribute("ShopActivityListPage")]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ShopActivityListPage : ContentPage
    {
        public ShopActivityListPage()
        {
            // Builds the controls declared in the XAML, so named elements exist only after this
            // call.
            InitializeComponent();
        }
    }
}
