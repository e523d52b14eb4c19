using System;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Bills.Common;
using LanvoBex.Mobile.Core.ViewModels.Bills.SedoOrder;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Bills.Common
{
    /// <summary>
    /// Puts the product of a detail page into the bill's cart: units and quantities as on the
    /// product list; submitting closes the popup and then the detail page (closeAction).
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProductDetailModifyPage : PopupPage
    {
        public ProductDetailModifyPage(ProductArgument argument, Action closeAction)
        {
            BindingContext = new ProductModifyViewModel(argument)
            {
                SubmitAction = async () =>
                {
                    await NavigationHelper.PopPopupAsync();
                    closeAction?.Invoke();
                }
            };
            InitializeComponent();
        }
    }
}
