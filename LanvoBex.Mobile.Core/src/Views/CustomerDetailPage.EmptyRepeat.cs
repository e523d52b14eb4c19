using LanvoBex.Mobile.Core.ViewModels.Customer;
using LanvoBex.Mobile.Core.Views.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views
{
    /// <summary>
    /// 客户明细页
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [EventTrack("FbCustomerDetailPage")]
    public partial class CustomerDetailPage : BasePage
    {
    }
}
