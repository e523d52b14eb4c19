/*
 * Popup page code-behind whose constructor only loads the page's XAML-compiled layout.
 */
using LanvoBex.Mobile.Core.Controls;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Bills.Order.SubViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrderFilterPage: LayoutPopupPage
    {
        public OrderFilterPage()
        {
            // Builds the XAML-declared controls; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
