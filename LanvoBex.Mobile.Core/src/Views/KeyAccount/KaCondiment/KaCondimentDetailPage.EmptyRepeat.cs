using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels;
using LanvoBex.Mobile.Core.Views.Base;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.KeyAccount.KaCondiment
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class KaCondimentDetailPage : BasePage
    {
        
    }
}
