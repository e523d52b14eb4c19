using LanvoBex.Mobile.Core.Common.Sevices.Settings;
using LanvoBex.Mobile.Core.ViewModels.Promotion;
using LanvoBex.Mobile.Core.Views.Base;
using LanvoBex.Mobile.Stores.Promotion;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Promotion
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CouponListPage : ContentPage, IHasStatusBarEffect
    {
    }
}
