/*
 * Loads TableMainPage's XAML into the page, then fetches each named element into a field: the
 * action buttons, the carousel List, a frame and the timer label. These fields stay null until
 * this method runs.
 */
namespace LanvoBex.Mobile.Core.Views.User {
    using System.Collections.Generic;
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
    
    
    [global::Xamarin.Forms.Xaml.XamlFilePathAttribute("Views/User/TableMainPage.xaml")]
    public partial class TableMainPage : global::Xamarin.Forms.ContentPage {
        
        private void InitializeComponent() {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(TableMainPage));
            Send = this.FindByName<global::Xamarin.Forms.Button>("Send");
            Add = this.FindByName<global::Xamarin.Forms.Button>("Add");
            Pay = this.FindByName<global::Xamarin.Forms.Button>("Pay");
            Chris = this.FindByName<global::Xamarin.Forms.Button>("Chris");
            List = this.FindByName<global::Xamarin.Forms.CarouselView>("List");
            Print = this.FindByName<global::Xamarin.Forms.Button>("Print");
            BackColorLayout = this.FindByName<global::Xamarin.Forms.Frame>("BackColorLayout");
            TimerLabel = this.FindByName<global::Xamarin.Forms.Label>("TimerLabel");
        }
    }
}
