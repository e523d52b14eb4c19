/*
 * Lists the distributors assigned to one subsidiary customer and lets the user remove or add them.
 * InitData stores the subsidiary id and triggers a load; LoadDataAsync fetches the whole list for
 * that id, using neither the page number nor the cancellation token. Deleting asks for
 * confirmation in a popup, calls the service under a loading dialog and reloads on success. Adding
 * opens a separate page whose callback reloads this list.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.Views.Customer.Subsidiary;
using LanvoBex.Mobile.Data.Models.Customer.Subsidiary;
using LanvoBex.Mobile.Data.Request.Customer.Subsidiary;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Subsidiary
{
    /// <summary>
    /// 我负责的客户
    /// </summary>

    public class AssignedCustomersListViewModel : BaseListPagingViewModel<SubsidiayCustDistributorInfo>
    {
        #region 服务和方法

        ICustomerService _customerService;
        #endregion

        #region 参数

        // ReSharper disable once InconsistentNaming
        public long subCustId { get; set; }

        #endregion

        #region 命令
        /// <summary>
        /// A new command is built on each access; only the popup's commit callback performs the
        /// delete.
        /// </summary>
        public ICommand DeleteCommand => new Command<SubsidiayCustDistributorInfo>(async item =>
        {
            await NavigationHelper.PushPopupAsync(new AlertMessagePage("益分销", "是否删除：" + item.BranchName, true)
            {
                CommitCallback = async () =>
                      {
                          // The delete runs without being awaited; it reports its own errors.
                          deleteDistributorAsyns(item.CustId);
                      }
            });
        });

        public ICommand AssignedDistributorCommand => new Command(async () =>
        {
            // The add page receives the subsidiary id and a callback that reloads this list after
            // it finishes.
            await NavigationHelper.PushPageAsync(new AddSubsidiaryDistributorPage(subCustId, () =>
             {
                 //回调刷新当前页
                 RefreshAsync();
             }));
        });

        #endregion

        public AssignedCustomersListViewModel()
        {
            _customerService = this.GetService<ICustomerService>();
        }

        public void InitData(long customerId)
        {
            subCustId = customerId;
            // subCustId is set first because LoadDataAsync reads it; the refresh is started
            // without being awaited.
            RefreshAsync();
        }

        /// <summary>
        /// Awaits nothing outside itself, so every error is caught here rather than passed to the
        /// caller.
        /// </summary>
        public async void deleteDistributorAsyns(long custId)
        {
            try
            {
                UserDialogs.Instance.ShowLoading("正在删除");
                var result = await _customerService.DeleteSubsidiaryManagerDistributorAsync(new SubsidiaryDeleteDistributorParam()
                {
                    CustId = custId,
                    SubsidiaryCustId = subCustId
                });
                // The loading dialog is hidden on success and failure alike, here and in the catch
                // block.
                UserDialogs.Instance.HideLoading();
                // A false result hides the dialog without a message or a reload.
                if (result)
                {
                    UserDialogs.Instance.Toast("删除成功");
                    //回调整个页面重新加载
                    RefreshAsync();
                }
            }
            catch (Exception ex)
            {
                // Errors are tracked and swallowed after the dialog is closed.
                UserDialogs.Instance.HideLoading();
                ex.Track();
            }

        }


        protected override async Task<List<SubsidiayCustDistributorInfo>> LoadDataAsync(int pageNumber, CancellationToken cancellationToken = default)
        {
            // Every page request returns the full list for the current subsidiary id.
            return await _customerService.GetSubsidiaryManagerDistributorsAsyncAsync(subCustId);
        }
    }
}
