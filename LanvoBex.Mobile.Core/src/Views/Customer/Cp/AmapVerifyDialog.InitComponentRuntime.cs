/*
 * Loads the dialog's XAML markup into this popup page at runtime, building its visual tree from
 * the markup tied to its type.
 */
using LanvoBex.Mobile.Service.Interfaces;
using Rg.Plugins.Popup.Pages;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Customer.Cp;

public partial class AmapVerifyDialog : PopupPage {
    #region InitializeComponent

    private void __InitComponentRuntime() {
        // The page's own type tells the loader which XAML resource to apply.
        global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(global::LanvoBex.Mobile.Core.Views.Customer.Cp.AmapVerifyDialog));
    }
    #endregion
}
