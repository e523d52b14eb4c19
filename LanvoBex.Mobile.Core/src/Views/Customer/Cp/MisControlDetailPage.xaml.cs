/*
 * Shows a page for one customer id: StartAsync constructs it, the constructor loads the XAML and
 * passes the id to the view model, then NavigationHelper pushes the page.
 */
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.ViewModels.Customer.Cp;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Customer.Cp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MisControlDetailPage : ToolbarPage
    {
        #region ████████████████████ 생성자 / 소멸자 ████████████████████

        public MisControlDetailPage(long customerId)
        {
            // Loads the XAML-declared content before the view model receives the id.
            this.InitializeComponent();
            this.ViewModel.Init(customerId);
        }

        #endregion
        #region ████████████████████ Method ████████████████████

        public static Task StartAsync(long customerId)
        {
            // Returns the push task unawaited, so awaiting StartAsync waits for the navigation.
            return NavigationHelper.PushPageAsync<MisControlDetailPage>(new MisControlDetailPage(customerId));
        }

        #endregion
    }
}
