using LanvoBex.Mobile.Core.ViewModels.Bills.SedoOrder;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Bills.SedoOrder
{
    /// <summary>
    /// One price request of the audit list with all its products, to approve or reject.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PriceAuditDetailPage : PopupPage
    {
        public PriceAuditDetailPage(PriceAuditItemModel model)
        {
            InitializeComponent();
            var viewModel = new PriceAuditDetailViewModel { Order = model };
            BindingContext = viewModel;
            viewModel.LoadCommand.Execute(null);
        }
    }
}
