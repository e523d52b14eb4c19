using LanvoBex.Mobile.Core.ViewModels;
using LanvoBex.Mobile.Core.Views.Base;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Customer
{
    /// <summary>
    /// Page picking one item of a paged list (a BaseSelectPagingItemViewModel: competing product
    /// factories, lines, brands, specs...); a tapped item goes to the view model's SelectCallback
    /// and the page closes.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectPagingItemPage : BasePage
    {
        public SelectPagingItemPage(ViewModelBase viewModel)
        {
            InitializeComponent();
            BindingContext = viewModel;
        }
    }
}
