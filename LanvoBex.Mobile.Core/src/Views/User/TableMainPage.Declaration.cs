namespace LanvoBex.Mobile.Core.Views.User
{
    using FFImageLoading.Forms;
    using Newtonsoft.Json;
    using Rg.Plugins.Popup.Services;
    using LanvoBex.Mobile.Common;
    using LanvoBex.Mobile.Component;
    using LanvoBex.Mobile.Component.Behaviors;
    using LanvoBex.Mobile.Core.Controls;
    using LanvoBex.Mobile.Core.ViewModels.User;
    using LanvoBex.Mobile.Printer;
    using Xamarin.CommunityToolkit.Extensions;
    using Xamarin.Forms;
    
    public partial class TableMainPage : ContentPage
    {
    }
}
