/*
 * Builds the page's visual tree from its XAML at runtime, then binds two named Grid elements to
 * the page's fields.
 */
#pragma warning disable CS0108
using SkiaSharp.Views.Forms;
using SkiaSharp;

namespace LanvoBex.Mobile.Core.Views.Purchase {
    public partial class ProductListPage : global::Xamarin.Forms.ContentPage {
        private void __InitComponentRuntime() {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml (this, typeof(ProductListPage));
            // Lookups must follow LoadFromXaml, because the named elements exist only once the
            // XAML is loaded.
            LayoutContent = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Grid>(this, "LayoutContent");
            SummaryView = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Grid>(this, "SummaryView");
        }
    }
}
