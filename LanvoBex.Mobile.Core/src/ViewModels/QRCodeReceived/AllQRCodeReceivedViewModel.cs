/*
 * Collects the received-payment QR codes of every branch for display. The constructor starts an
 * async void load that lists all branches in one page and queries each branch's QR code
 * concurrently. Results that resolve to a non-blank FullCollectionCodePath are added to
 * QrCodePaths. IsLoading is true while the load runs, and any failure is shown as a toast. Setting
 * CurrentItem copies its Name into BranchName.
 */
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Data.Models.BaseData;
using LanvoBex.Mobile.Data.Models.Receive;
using LanvoBex.Mobile.Data.Request.BaseData;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.QRCodeReceived
{

    public class AllQRCodeReceivedViewModel : ViewModelBase
    {
        #region Fields

        IBaseDataService _baseDataService;

        string _branchName;
        ReceivedQRCodeDto _currentItem;
        bool _isloading = false;

        #endregion

        #region Properties

        public ObservableRangeCollection<ReceivedQRCodeDto> QrCodePaths { get; } = new ObservableRangeCollection<ReceivedQRCodeDto>();

        #endregion



        public AllQRCodeReceivedViewModel()
        {
            _baseDataService = this.GetService<IBaseDataService>();
            // Fire-and-forget: the constructor returns before the data arrives, and errors are
            // handled inside the method.
            RequestAllQrCodePathsAsync();
        }

        public string BranchName
        {
            get => _branchName;
            set => SetProperty(ref _branchName, value);
        }



        public bool IsLoading
        {
            get => _isloading;
            set => SetProperty(ref _isloading, value);
        }
        public ReceivedQRCodeDto CurrentItem
        {
            get => _currentItem;
            // Only BranchName raises change notification here. CurrentItem itself does not.
            set
            {
                _currentItem = value;
                BranchName = value?.Name;
            }
        }


        private async void RequestAllQrCodePathsAsync()
        {
            IsLoading = true;
            try
            {
                // A page size of int.MaxValue asks for every branch at once. If the lookup faults,
                // task.Result throws inside the continuation, and the catch below shows a toast.
                var idListResult = await _baseDataService.LookupBranchAsync(new BranchQueryDto(), 1, int.MaxValue)
                      .ContinueWith(task => task.Result?.Select(item => item.Id));
                if (idListResult == null || !idListResult.Any())
                {
                    IsLoading = false;
                    return;
                }
                List<Task<ReceivedQRCodeDto>> taskList = new List<Task<ReceivedQRCodeDto>>();
                foreach (var requestId in idListResult)
                {
                    // Each request starts right away, so the requests for all branch ids run
                    // concurrently.
                    taskList.Add(_baseDataService.QueryReceivedQRCodeAsync(requestId).IgnoreExceptionAsync());
                }

                // Blocks a pool thread rather than the caller while the requests finish. The query
                // returned is lazy, so the null check, GetPath and the path filter run when Any
                // and AddRange enumerate it after the await.
                var datas = await Task.Run(() =>
                {
                    Task[] parallelTasks = taskList.ToArray();
                    Task.WaitAll(parallelTasks);

                    return taskList.Where(item => item.Result != null)?.Select(item =>
                    {
                        var model = item.Result;
                        // A result without a PhotoKey keeps whatever path it came with and is
                        // dropped if that path is blank.
                        if (!string.IsNullOrWhiteSpace(model.PhotoKey))
                        {
                            model.FullCollectionCodePath = model.GetPath();
                        }
                        return model;
                    }).Where(t => !string.IsNullOrWhiteSpace(t.FullCollectionCodePath));
                });

                if (datas.Any())
                {
                    QrCodePaths.AddRange(datas, NotifyCollectionChangedAction.Add);
                }
                // Raised even when nothing was added.
                RaisePropertyChanged(nameof(QrCodePaths));
            }
            catch (Exception ex)
            {
                DialogService.Toast(GetMessageForHttpException(ex));
            }
            IsLoading = false;
        }
    }
}
