using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.CommunityToolkit.Extensions;

using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Localizations;

namespace LanvoBex.Mobile.Core.Views.Activities.SubViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ActivityListFilterPage : LayoutPopupPage
    {
     
    };
}
