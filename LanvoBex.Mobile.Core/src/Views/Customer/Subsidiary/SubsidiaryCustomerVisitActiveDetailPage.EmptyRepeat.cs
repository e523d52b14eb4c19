using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.CommunityToolkit.UI.Views;
using LanvoBex.Mobile.Component;
using LanvoBex.Mobile.Common;
using Rg.Plugins.Popup.Services;
using LanvoBex.Mobile.Core.Views.Base;

namespace LanvoBex.Mobile.Core.Views.Customer.Subsidiary
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SubsidiaryCustomerVisitActiveDetailPage : BasePage
    {
    }
}
