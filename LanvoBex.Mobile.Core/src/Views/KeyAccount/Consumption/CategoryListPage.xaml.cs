using LanvoBex.Mobile.Core.Controls;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.KeyAccount
{
    /// <summary>
    /// Consumption categories of a customer: a tap opens the category's terminal analysis, or with
    /// toAddConsumption a new consumption entry of the category.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CategoryListPage : ToolbarPage
    {
        public CategoryListPage(long customerId, bool toAddConsumption)
        {
            InitializeComponent();
            viewModel.Init(customerId, toAddConsumption);
        }
    }
}
