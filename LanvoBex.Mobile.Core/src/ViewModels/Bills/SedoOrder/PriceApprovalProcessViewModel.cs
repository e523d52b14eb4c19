/*
 * Loads the approval records of one delivery order as soon as the view model is built and turns
 * each into a ProcessInfoItemViewModel for a timeline list. A loading dialog covers the query, and
 * a failure is shown as a toast instead of being thrown. After loading, the list is marked visible
 * only when it has entries, and its height is sized from the row count.
 */
using System;
using System.Windows.Input;
using LanvoBex.Mobile.Core.ViewModels;
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Service.Implements.Remote;
using LanvoBex.Mobile.Data.Request.Bills.SalesPriceApproval;
using LanvoBex.Mobile.Data.Models.Sedo.SalesPriceApproval;
using LanvoBex.Mobile.Core.Helpers;

namespace LanvoBex.Mobile.Core.ViewModels.Bills.SedoOrder
{
    public class PriceApprovalProcessViewModel : ViewModelBase
    {
        public Action CloseAction { get; set; }

        private bool _isShowListView;
        public bool IsShowListView
        {
            get { return _isShowListView; }
            set { SetProperty(ref _isShowListView, value); }
        }

        private float _listViewHeight;
        public float ListViewHeight
        {
            get { return _listViewHeight; }
            set { SetProperty(ref _listViewHeight, value); }
        }


        public ObservableRangeCollection<ProcessInfoItemViewModel> ProcessInfoList { get; set; } = new ObservableRangeCollection<ProcessInfoItemViewModel>();

        public PriceApprovalProcessViewModel( long sedoId)
        {
            getRecordList(sedoId);
        }

        /// <summary>
        /// Runs as async void from the constructor, so nothing awaits it; all exceptions are caught
        /// inside and only toasted.
        /// </summary>
        public async void getRecordList(long sedoId)
        {

            var _approvalService = new SedoOrderService();
            DialogService.ShowLoading();
            try
            {
                var records = await _approvalService.QueryApprovalRecords(new ApprovalRecordQueryCondition()
                {
                    SedoId = sedoId
                });
                DialogService.HideLoading();
                int ind = 0;
                foreach (var record in records)
                {

                    // The first record is flagged current and the last one IsLast. With a single
                    // record, that item gets both flags.
                    ProcessInfoItemViewModel infoItem = new ProcessInfoItemViewModel()
                    {
                        IsCurrent = ind == 0? true: false,
                        IsLast = ind == (records.Count - 1) ? true : false,

                        ActionResultDesc = record.ActionResultDesc ?? "提交申请",
                        Remark = record.Content,
                        UserAccount = record.UserAccount,
                        UserName = record.UserName,
                        ActionTime = record.ActionTime
                    };

                    // Items are added to whatever the collection already holds.
                    ProcessInfoList.Add(infoItem);

                    ind++;
                }

                IsShowListView = (ProcessInfoList.Count > 0) ? true : false;
                // Allows 95 per row plus 30, capped at 500. Example: 3 rows give 315, while 5 rows
                // give 505, which is capped to 500.
                ListViewHeight = ((ProcessInfoList.Count * 95 + 30) < 500) ? (ProcessInfoList.Count * 95 + 30) : 500;

            }catch(Exception ex)
            {
                // The message comes from GetPromptMessage on the caught exception.
                DialogService.Toast(ex.GetPromptMessage());
            }
            finally
            {
                DialogService.HideLoading();
            }
        }


        public ICommand ClosePageCommand
        {
            get
            {
                return new Xamarin.Forms.Command(() =>
                {
                    CloseAction.Invoke();
                });
            }

        }

    }

    /// <summary>
    /// One timeline row. Its properties are set once at creation and raise no change notifications.
    /// </summary>
    public class ProcessInfoItemViewModel : NotificationObject
    {
        public string ActionResultDesc { get; set; }
        public string Remark { get; set; }
        public string UserName { get; set; }

        public string UserAccount { get; set; }

        public string ActionTime { get; set; }

        public bool IsCurrent { get; set; }

        public bool IsLast { get; set; }
    }


}
