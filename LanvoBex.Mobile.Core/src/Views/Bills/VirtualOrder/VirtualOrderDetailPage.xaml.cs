/*
 * Passes the order id given at construction to the view model, then calls the view model's Init
 * when the page is created and disposes the view model when the page is destroyed.
 */
using LanvoBex.Mobile.Core.ViewModels.Bills.VirtualOrder;
using LanvoBex.Mobile.Core.Views.Base;
using MvvmCross.Forms.Presenters.Attributes;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Bills.VirtualOrder
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VirtualOrderDetailPage : BasePage
    {
        public VirtualOrderDetailPage(long orderId)
        {
            InitializeComponent();
            ViewModel.OrderId = orderId;
        }

        protected override void OnCreate()
        {
            ViewModel.Init();
        }

        protected override void OnDestroy()
        {
            ViewModel.Dispose();
        }
    }
}
