using LanvoBex.Mobile.Core.ViewModels.Bills.Sedo.SubViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Bills.Sedo.SubViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SedoFilterLayout : ContentView
    {
    }
}
