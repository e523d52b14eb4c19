using LanvoBex.Mobile.Core.ViewModels.Customer;
using LanvoBex.Mobile.Core.Views.Base;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Customer
{
    /// <summary>
    /// Form adding or editing a competing product of a customer (the rows its view model builds);
    /// submitting hands the product to the view model's CommitCallback.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CompetionProductFillinPage : BasePage
    {
        public CompetionProductFillinPage(BaseCompetionInfoViewModel viewModel)
        {
            InitializeComponent();
            BindingContext = viewModel;
        }
    }
}
