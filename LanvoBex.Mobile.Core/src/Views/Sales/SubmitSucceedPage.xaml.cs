/*
 * Fills the confirmation page shown after an order is submitted: the constructor clears the shared
 * cart, then copies the returned order into the view model that the XAML supplies.
 */
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.Sales;
using LanvoBex.Mobile.Data.Models.Sedo;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Sales
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SubmitSucceedPage : ContentPage
    {
        public SubmitSucceedPage(bool isLocal, SeDoQueryRetDto result, bool isUpdate = false)
        {
            InitializeComponent();
            if (isUpdate)
            {
                TipLabel.Text = "修改订单成功";
            }

            CartService.Current.Reset();
            // The cast depends on the XAML setting BindingContext, so it must follow
            // InitializeComponent.
            var viewModel = (SubmitSucceedViewModel)BindingContext;

            viewModel.Id = result.Id;
            viewModel.OrderNumber = result.BillNo;
            // Uses the creation time when DoBillDate is null.
            viewModel.OrderTime = result.DoBillDate ?? result.CreateTime;
            viewModel.OrderType = result.BillTypeSubName;
            viewModel.OrderCreator = result.CreateUserName;
            viewModel.OrderAmount = result.TotalAmount;
            viewModel.CompBranchId = result.CompBranchId;
            viewModel.DeliveryCost = result.DeliveryCost;
            viewModel.CostDiscountAmount = result.CostDiscountAmount;
            viewModel.IsLocal = isLocal;
            // A locally saved order with no bill number yet has its number read after upload.
            if (isLocal && string.IsNullOrEmpty(result.BillNo))
            {
                viewModel.ReadNumberAfterUpload();
            }
        }
    }
}
