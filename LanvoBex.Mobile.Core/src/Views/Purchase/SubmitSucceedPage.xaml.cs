/*
 * Shown after an order is submitted: the constructor empties the shared cart, switches the tip
 * text when the order was an update, and copies the returned order's fields into the page's view
 * model for display.
 */
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.Purchase;
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.SaleOrder;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Purchase
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SubmitSucceedPage : ContentPage
    {
        public SubmitSucceedPage(SaleOrderQueryRetDto result, bool isLocal, bool isUpdate = false)
        {
            // Must run first, since it creates TipLabel, and the cast below throws unless
            // BindingContext is already a SubmitSucceedViewModel.
            InitializeComponent();
            if (isUpdate)
            {
                TipLabel.Text = "修改订单成功";
            }
            CartService.Current.Reset();
            var vm = (SubmitSucceedViewModel)BindingContext;
            vm.Id = result.Id;
            vm.OrderNumber = result.BillNo;
            // Falls back to the creation time when DoBillDate is null.
            vm.OrderTime = result.DoBillDate ?? result.CreateTime;
            vm.OrderType = result.BillTypeSubName;
            vm.OrderCreator = result.CreateUserName;
            vm.OrderAmount = result.TotalAmount;
            vm.CompBranchId = result.CompBranchId;
            vm.IsLocal = isLocal;
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
        }
    }
}
