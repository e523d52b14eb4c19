using System;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Views.Base;
using LanvoBex.Mobile.Core.Views.Sales;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Sedo;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Bills.VirtualOrder
{
    /// <summary>
    /// Creates, edits or copies a branch-office (unallocated) bill of a subsidiary customer: the
    /// products come from the product list into the shared cart; submitting saves the bill, calls
    /// back the list and closes the page.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VirtualOrderPage : BasePage
    {
        public VirtualOrderPage(long subsidiaryCustomerId, BusinessLineEnum businessLine, Action submitCallback)
        {
            InitializeComponent();
            ViewModel.SubsidiaryCustomerId = subsidiaryCustomerId;
            ViewModel.BusinessLine = businessLine;
            ViewModel.SaleDate = DateTime.Today;
            ViewModel.SubmitCallback = async () =>
            {
                submitCallback?.Invoke();
                await NavigationHelper.PopPageAsync();
            };
        }

        public static Task Create(long subsidiaryCustomerId, string customerName, BusinessLineEnum businessLine, Action submitCallback)
        {
            var page = new VirtualOrderPage(subsidiaryCustomerId, businessLine, submitCallback);
            page.ViewModel.CustomerName = customerName;
            return NavigationHelper.PushPageAsync(page);
        }

        public static Task Edit(long subsidiaryCustomerId, BusinessLineEnum businessLine, long orderId, Action submitCallback)
        {
            var page = new VirtualOrderPage(subsidiaryCustomerId, businessLine, submitCallback);
            page.ViewModel.OrderId = orderId;
            return NavigationHelper.PushPageAsync(page);
        }

        public static Task CopyOrder(long subsidiaryCustomerId, BusinessLineEnum businessLine, long orderId, Action submitCallback)
        {
            var page = new VirtualOrderPage(subsidiaryCustomerId, businessLine, submitCallback);
            page.ViewModel.OrderId = orderId;
            page.ViewModel.IsCopyOrder = true;
            return NavigationHelper.PushPageAsync(page);
        }

        protected override void OnCreate()
        {
            ViewModel.Init();
        }

        protected override void OnDestroy()
        {
            ViewModel.Dispose();
        }

        private async void AddProductClicked(object sender, EventArgs e)
        {
            await NavigationHelper.PushPageAsync(() => new ProductListPage(false, true, OrderItemType.Product, ViewModel.BillConfig));
        }
    }
}
