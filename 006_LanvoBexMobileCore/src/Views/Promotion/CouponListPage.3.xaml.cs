using LanvoBex.Mobile.Core.ViewModels.Promotion;
using LanvoBex.Mobile.Core.Views.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Promotion
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CouponListPage : ContentPage, IHasStatusBarEffect
    {
    }
}
