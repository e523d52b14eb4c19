using LanvoBex.Mobile.Core.ViewModels.Promotion;
using LanvoBex.Mobile.Core.Views.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Promotion
{
    public partial class CouponListPage : ContentPage, IHasStatusBarEffect
    {
        /// <summary>
        /// Loads the coupon list's rows: each row is the card CreateCouponItemCell builds.
        /// </summary>
        private sealed class ItemTemplateLoader
        {
            internal CouponListPage root;

            internal object[] parentValues;

            internal object LoadDataTemplate() => root.CreateCouponItemCell();
        }
    }
}
