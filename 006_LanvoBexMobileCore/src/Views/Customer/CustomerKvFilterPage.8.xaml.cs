using LanvoBex.Application.Models;
using LanvoBex.Mobile.Core.Controls;
using Rg.Plugins.Popup.Pages;
using Xamarin.CommunityToolkit.Behaviors;
using Xamarin.CommunityToolkit.StateContainer;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static LanvoBex.Mobile.Common.FingerStateType;

namespace LanvoBex.Mobile.Core.Views.Customer
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomerKvFilterPage : LayoutPopupPage
    {
    }
}
