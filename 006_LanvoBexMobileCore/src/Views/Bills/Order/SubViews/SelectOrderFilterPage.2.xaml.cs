using LanvoBex.Mobile.Core.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Bills.Order.SubViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]

    public partial class SelectOrderFilterPage : LayoutPopupPage
    {

    }
}
