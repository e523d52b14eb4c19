using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Data;
using Microsoft.AppCenter.Analytics;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Internals;

namespace LanvoBex.Mobile.Core.Views.Bills.VirtualOrder.SubViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VirtualOrderFilterPage : LayoutPopupPage
    {

    }
}
