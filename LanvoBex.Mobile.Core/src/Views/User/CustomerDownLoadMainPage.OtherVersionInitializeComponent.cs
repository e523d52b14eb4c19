/*
 * Loads the page's XAML into this instance, then fetches the element named List into the List
 * field. LoadFromXaml must come first, because FindByName only finds elements that the load has
 * already created.
 */
namespace LanvoBex.Mobile.Core.Views.User {
    using System.Collections.Generic;
    using FFImageLoading.Forms;
    using Rg.Plugins.Popup.Services;
    using LanvoBex.Mobile.Common;
    using LanvoBex.Mobile.Component;
    using LanvoBex.Mobile.Component.Behaviors;
    using LanvoBex.Mobile.Core.Controls;
    using LanvoBex.Mobile.Core.Extensions;
    using LanvoBex.Mobile.Core.Models;
    using LanvoBex.Mobile.Core.ViewModels.User;
    using LanvoBex.Mobile.Stores;
    using Xamarin.CommunityToolkit.Extensions;
    using Xamarin.Forms;
    
    
    [global::Xamarin.Forms.Xaml.XamlFilePathAttribute("Views/User/CustomerDownLoadMainPage.xaml")]
    public partial class CustomerDownLoadMainPage : global::Xamarin.Forms.ContentPage {
        
        private void InitializeComponent() {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(CustomerDownLoadMainPage));
            List = this.FindByName<global::Xamarin.Forms.ListView>("List");
        }
    }
}
