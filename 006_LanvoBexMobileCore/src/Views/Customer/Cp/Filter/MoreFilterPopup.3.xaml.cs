namespace LanvoBex.Mobile.Core.Views.Customer.Cp.Filter
{
    using Xamarin.Forms;
    using LanvoBex.Mobile.Core.Controls;
    using LanvoBex.Mobile.Core.ViewModels.Customer.Cp.Filter;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MoreFilterPopup : FilterPopup
    {

    }
}
