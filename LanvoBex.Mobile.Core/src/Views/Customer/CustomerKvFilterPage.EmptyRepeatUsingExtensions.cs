using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.ViewModels;
using Rg.Plugins.Popup.Extensions;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Customer
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomerKvFilterPage : LayoutPopupPage
    {
    }
}
