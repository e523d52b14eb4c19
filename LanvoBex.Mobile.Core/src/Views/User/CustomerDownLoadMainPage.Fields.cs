using LanvoBex.Mobile.Core.Controls;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.User
{
    /// <summary>
    /// The named views InitializeComponent builds, and the row templates of its two lists (cities
    /// and branch companies): both show a ShopDownLoadItemModel row (CreateCustomerItemTemplate).
    /// </summary>
    public partial class CustomerDownLoadMainPage
    {
        private SearchEntry searchEntry;
        private LoadMoreListView CityList;
        private StackLayout EmptyView1;
        private LoadMoreListView CompanyList;
        private StackLayout EmptyView;

        private sealed class CityItemTemplate
        {
            internal object[] parentValues;
            internal CustomerDownLoadMainPage root;

            internal object LoadDataTemplate() => root.CreateCustomerItemTemplate().CreateContent();
        }

        private sealed class CompanyItemTemplate
        {
            internal object[] parentValues;
            internal CustomerDownLoadMainPage root;

            internal object LoadDataTemplate() => root.CreateCustomerItemTemplate().CreateContent();
        }
    }
}
