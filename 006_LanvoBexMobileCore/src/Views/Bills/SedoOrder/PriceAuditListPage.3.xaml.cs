using LanvoBex.Mobile.Core.ViewModels.Bills.SedoOrder;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Bills.SedoOrder
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PriceAuditListPage : ContentPage
    {
    }
}
