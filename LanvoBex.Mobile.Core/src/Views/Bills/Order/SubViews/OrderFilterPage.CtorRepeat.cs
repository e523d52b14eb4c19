/*
 * Defines the order filter popup page, whose XAML layout is compiled at build time.
 */
using LanvoBex.Mobile.Component;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Service;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Bills.Order.SubViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrderFilterPage : LayoutPopupPage
    {
        public OrderFilterPage()
        {
            // Builds the XAML-declared controls; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
