/*
 * Shows one virtual order's detail. After OrderId is set, Init starts a background load that
 * fetches the order through the subsidiary-order service. The result is wrapped in a
 * VirtualOrderItemModel together with this instance, which exposes both services and the loading,
 * toast, confirmation and refresh helpers through IVirtualViewModel.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Services.DataImplement;

using LanvoBex.Mobile.Data.Models.Sedo;

using LanvoBex.Mobile.Service.Implements.Remote;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Core.ViewModels.Bills.VirtualOrder
{
    /// <summary>
    /// 虚单详情
    /// </summary>
    public class VirtualOrderDetailViewModel : ViewModelBase, IVirtualViewModel
    {
        private VirtualOrderItemModel _model;
        private ISedoOrderService _sedoOrderService;
        private ISubsidiaryOrderService _orderService;

        /// <summary>
        /// 虚单Model
        /// </summary>
        public VirtualOrderItemModel Model { get => _model; set => SetProperty(ref _model, value); }

        public VirtualOrderDetailViewModel()
        {
            _sedoOrderService = new AppSedoService();
            _orderService = GetService<ISubsidiaryOrderService>();
        }
        /// <summary>
        /// 虚单Id
        /// </summary>
        public long OrderId { get; set; }
        /// <summary>
        /// sedo服务
        /// </summary>
        public ISedoOrderService SedoOrderService { get => _sedoOrderService; }
        /// <summary>
        /// 订单服务
        /// </summary>
        public ISubsidiaryOrderService SubsidiaryOrderService { get => _orderService; }
        /// <summary>
        /// 初始化
        /// </summary>
        public void Init()
        {
            // The load is not awaited, so Init returns before Model is set, and failures appear as
            // a toast from InitAsync rather than reaching the caller.
            _ = InitAsync();
        }

        private async Task InitAsync()
        {
            try
            {
                SubsidiaryOrderInfoDto info = await SubsidiaryOrderService.GetSubsidiaryOrderAsync(OrderId);
                Model = new VirtualOrderItemModel(this, info);
            }
            catch (Exception e)
            {
                // Any exception, including one thrown by the item model's constructor, is shown as
                // a toast and leaves Model at its previous value.
                Message(GetMessageForHttpException(e));
            }
        }
        /// <summary>
        /// 加载动画
        /// </summary>
        /// <param name="message"></param>
        public void DialogLoading(string message)
        {
            DialogService.ShowLoading(message);
        }
        /// <summary>
        /// 关闭加载动画
        /// </summary>
        public void HideLoading()
        {
            DialogService.HideLoading();
        }
        /// <summary>
        /// toast message
        /// </summary>
        /// <param name="message"></param>
        public void Message(string message)
        {
            DialogService.Toast(message);
        }
        /// <summary>
        /// 刷新界面
        /// </summary>
        public void RefreshOrder()
        {

        }
        /// <summary>
        /// 消息弹窗
        /// </summary>
        /// <param name="title"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public async Task<bool> Alert(string title, string message)
        {
            // The dialog reports its answer only through callbacks, so a TaskCompletionSource
            // turns the commit or cancel tap into an awaitable bool: true for commit, false for
            // cancel.
            var completionSource = new TaskCompletionSource<bool>();
            await new AlertMessagePage(title, message, true)
            {
                CommitCallback = () =>
                {
                    completionSource.SetResult(true);
                },
                CancelCallback = () =>
                {
                    completionSource.SetResult(false);
                }
            }.ShowAsync();
            // Awaiting ShowAsync alone does not give the answer; this await waits until one of the
            // callbacks has fired.
            return await completionSource.Task;
        }
    }

}
