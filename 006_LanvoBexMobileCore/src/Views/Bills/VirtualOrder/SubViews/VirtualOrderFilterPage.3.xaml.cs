using LanvoBex.Mobile.Core.Cells;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Interfaces;
using Microsoft.AppCenter.Analytics;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Internals;
using LanvoBex.Mobile.Common.Utils;
using LanvoBex.Mobile.Common.Constants;

namespace LanvoBex.Mobile.Core.Views.Bills.VirtualOrder.SubViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VirtualOrderFilterPage : LayoutPopupPage
    {

    }
}
