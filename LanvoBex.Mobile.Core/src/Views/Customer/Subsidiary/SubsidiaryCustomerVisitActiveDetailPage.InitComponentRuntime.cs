/*
 * Loads the page's layout from its XAML at runtime, then stores named elements, including the view
 * model, in fields.
 */
using LanvoBex.Mobile.Core.Views.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LanvoBex.Mobile.Core.ViewModels.Customer.Subsidiary;

namespace LanvoBex.Mobile.Core.Views.Customer.Subsidiary {
    public partial class SubsidiaryCustomerVisitActiveDetailPage : BasePage {
        private void __InitComponentRuntime() {
            // This has to run first, because the named elements do not exist until the XAML is
            // loaded.
            this.LoadFromXaml(typeof(SubsidiaryCustomerVisitActiveDetailPage));
            // A missing name gives null, while an element of another type makes the cast throw.
            viewModel = ((SubsidiaryCustomerVisitActiveDetailViewModel)(this.FindByName("viewModel")));
            toolBar = ((BaseToolbar)(this.FindByName("toolBar")));
            contentLayout = ((Grid)(this.FindByName("contentLayout")));
            replyLayout = ((StackLayout)(this.FindByName("replyLayout")));
        }
    }
}
