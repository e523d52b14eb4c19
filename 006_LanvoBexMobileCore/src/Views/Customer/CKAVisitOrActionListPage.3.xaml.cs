using LanvoBex.Mobile.Core.ViewModels.Customer;
using LanvoBex.Mobile.Core.Views.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Customer
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CKAVisitOrActionListPage : BasePage
    {
    }
}
