using LanvoBex.Mobile.Core.Controls;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Customer.Subsidiary
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CreateOrUpdateSubsidiaryCustomerPage : ToolbarPage
    {

    }
}
