/*
 * A popup page built from compiled XAML that puts itself on screen by passing itself to the shared
 * navigation helper when StartAsync is called.
 */
using Rg.Plugins.Popup.Pages;
using System.Threading.Tasks;
using Xamarin.Forms.Xaml;
using LanvoBex.Mobile.Core.Helpers;

namespace LanvoBex.Mobile.Core.Views.Customer.Fb
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FbStartupPage : PopupPage
    {
        public FbStartupPage()
        {
            InitializeComponent();
        }

        public Task StartAsync()
        {
            // The helper's task is returned without awaiting it, so the caller chooses whether to
            // wait for the push.
            return NavigationHelper.PushPopupAsync(this);
        }
    }
}
