/*
 * Code-behind for the sale order info page; its constructor only loads the XAML-declared layout.
 */
using LanvoBex.Mobile.Core.ViewModels.Bills.SedoOrder;
using LanvoBex.Mobile.Core.Views.Base;


using Xamarin.Essentials;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Bills.SedoOrder
{
    public partial class SaleOrderInfoPage : ContentPage
    {
        public SaleOrderInfoPage()
        {
            InitializeComponent();
        }
    }
}
