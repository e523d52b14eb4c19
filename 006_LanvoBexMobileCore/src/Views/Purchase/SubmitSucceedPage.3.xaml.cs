using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace LanvoBex.Mobile.Core.Views.Purchase
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SubmitSucceedPage : ContentPage
    {
    }
}
