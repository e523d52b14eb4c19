/*
 * Provides the parameterless constructor for a popup page whose layout is defined in XAML compiled
 * at build time.
 */
using LanvoBex.Mobile.Common;
using LanvoBex.Mobile.Component;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels;
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Stores;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Customer
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomerClientFilterPage : LanvoBex.Mobile.Core.Controls.LayoutPopupPage
    {
        public CustomerClientFilterPage()
        {
            // Builds the page from its XAML; named elements stay null until this call has run.
            this.InitializeComponent();
        }
    }
}
