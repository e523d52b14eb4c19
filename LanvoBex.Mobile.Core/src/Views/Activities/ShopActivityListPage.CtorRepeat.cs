/*
 * Part of a Xamarin.Forms page whose constructor only builds its layout from XAML compiled at
 * build time.
 */
using LanvoBex.Mobile.Common;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Activities
{
    [EventTrack("ShopActivityListPage")]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ShopActivityListPage : ContentPage
    {
        public ShopActivityListPage()
        {
            // Creates the XAML-declared controls, so named elements stay null until this call
            // runs.
            InitializeComponent();
        }
    }
}
