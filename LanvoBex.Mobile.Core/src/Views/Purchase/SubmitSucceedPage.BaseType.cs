using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace LanvoBex.Mobile.Core.Views.Purchase
{
    public partial class SubmitSucceedPage : ContentPage
    {
    }
}
