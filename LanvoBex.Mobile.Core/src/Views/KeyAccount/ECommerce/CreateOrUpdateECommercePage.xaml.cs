using System.CodeDom.Compiler;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.ViewModels.Base;
using LanvoBex.Mobile.Core.ViewModels.KeyAccount.Commerce;

namespace LanvoBex.Mobile.Core.Views.KeyAccount.ECommerce
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CreateOrUpdateECommercePage : ToolbarPage {
        [GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private CreateOrUpdateCommerceViewModel viewModel;
        private void __InitComponentRuntime() {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(CreateOrUpdateECommercePage));
            viewModel = this.FindByName<global::LanvoBex.Mobile.Core.ViewModels.KeyAccount.Commerce.CreateOrUpdateCommerceViewModel>("viewModel");
        }
    }
}
