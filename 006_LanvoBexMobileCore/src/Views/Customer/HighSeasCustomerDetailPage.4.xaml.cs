using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.ViewModels.Customer;
using LanvoBex.Mobile.Business.Management;
using LanvoBex.Mobile.Business.Managment;
using LanvoBex.Mobile.Service.Model;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LanvoBex.Mobile.Component;
using LanvoBex.Mobile.Business;

namespace LanvoBex.Mobile.Core.Views.Customer
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HighSeasCustomerDetailPage : ToolbarPage
    {
    }
}
