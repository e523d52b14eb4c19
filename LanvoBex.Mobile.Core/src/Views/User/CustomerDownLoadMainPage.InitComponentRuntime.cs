/*
 * Builds the page from its XAML at runtime, then binds the named search entry, two load-more lists
 * and two empty-state layouts to the page's fields.
 */
using LanvoBex.Mobile.Core.Controls;

using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.User
{
    public partial class CustomerDownLoadMainPage : ContentPage
    {
        private void __InitComponentRuntime() {
            // This must run first, because the named elements exist only after the XAML is loaded.
            Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(CustomerDownLoadMainPage));
            searchEntry = this.FindByName<LanvoBex.Mobile.Core.Controls.SearchEntry>("searchEntry");
            CityList = this.FindByName<LanvoBex.Mobile.Core.Controls.LoadMoreListView>("CityList");
            EmptyView1 = this.FindByName<Xamarin.Forms.StackLayout>("EmptyView1");
            CompanyList = this.FindByName<LanvoBex.Mobile.Core.Controls.LoadMoreListView>("CompanyList");
            EmptyView = this.FindByName<Xamarin.Forms.StackLayout>("EmptyView");
        }
    }
}
