/*
 * Code-behind for the quick order bill page; the constructor does nothing beyond loading the
 * layout declared in the page's XAML.
 */
using LanvoBex.Mobile.Core.ViewModels.Bills.SedoOrder;
using LanvoBex.Mobile.Core.Views.Base;


using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;

using Rg.Plugins.Popup.Pages;

using static Rg.Plugins.Popup.Services.PopupNavigation;

namespace LanvoBex.Mobile.Core.Views.Bills.SedoOrder
{
    public partial class QuickOrderBillPage : ContentPage
    {
        public QuickOrderBillPage()
        {
            InitializeComponent();
        }
    }
}
