using System;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Plugin.Media;
using LanvoBex.Mobile.Core.ViewModels.Kv;
using Plugin.Permissions;
using LanvoBex.Mobile.Core.Views.Kv.AddKv;
using LanvoBex.Mobile.Core.ViewModels.Bills.Common;
namespace LanvoBex.Mobile.Core.Views.Bills.Common
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StartAllocationPopPage : PopupPage
    {
        //分配动作回调
        public Action allocationAction { get; set; }
        /// <summary>
        /// Receives the sub-customer and sub-order ids that the allocation applies to, plus a
        /// refresh callback for the caller.
        /// </summary>
        public StartAllocationPopPage(long subCustId,long subOrderId, Action refresh)
        {
            InitializeComponent();
            viewModel.SubsidiaryId = subCustId;
            viewModel.SubsidiaryOrderId = subOrderId;
            // When the view model invokes this callback, the popup is closed first and then the
            // caller's refresh runs.
            viewModel.allocationAction = () =>
            {
                //回调 
                PopSelf();
                refresh();
            };
        }
        /// <summary>
        /// 分配订单
        /// </summary>
        private async void CommitClicked(object sender, EventArgs e)
        {
            // The popup stays open after this call and closes only when the view model invokes the
            // callback set in the constructor.
            await viewModel.AllocationOrderAsync();
        }
        /// <summary>
        /// 取消分配订单
        /// </summary>
        private void CloseClicked(object sender, EventArgs e)
        {
            // Cancelling closes the popup without running the caller's refresh.
            PopSelf();
        }

        //关闭弹框
        private void PopSelf()
        {
            // The returned task is not awaited, so control returns to the caller before the pop
            // completes.
            Helpers.NavigationHelper.PopPopupAsync(this, true);
        }
    }
}
