using LanvoBex.Mobile.Data.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Globals = LanvoBex.Mobile.Common.Utils.Globals;

namespace LanvoBex.Mobile.Core.Views.Customer.Subsidiary
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SubsidiaryCustomerListView : ContentView
    {
    }
}
