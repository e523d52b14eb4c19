/*
 * Checks whether local data is still waiting to upload and, if so, runs the shared upload helper
 * and waits for it. ExecuteAsync queries the pending count, can show a confirmation dialog, then
 * starts GlobalDataUploadHelper and awaits a completion source. The helper's Completed and Failed
 * events settle that source, and its progress events are forwarded through this manager's
 * SyncProgressChanged. The constructor subscribes to the singleton helper's events, so the
 * handlers are attached from construction on.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.DataSync.Down;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.DataSync.Lite;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.DataSync.Up
{
    public class CheckUploadDataManager : SyncManager
    {
        private IDataUploadService _dataUploadService;
        private Action _whenDialog;
        /// <summary>
        /// Settled by Completed, Failed or cancellation; later TrySet calls are ignored, so only
        /// the first outcome counts.
        /// </summary>
        private readonly TaskCompletionSource<bool> _globalCompletedSource = new TaskCompletionSource<bool>();
        private Action _whenContinue;
        private bool _isNeedToShowDialog = true;

        /// <summary>
        /// Passing false skips the dialog; the chained constructor still fetches the service, sets
        /// Message and subscribes to the helper.
        /// </summary>
        public CheckUploadDataManager(bool isNeedToShowDialog)
            : this(null, null)
        {
            _isNeedToShowDialog = isNeedToShowDialog;
        }

        public CheckUploadDataManager(Action whenDialog = null, Action whenContinue = null)
        {
            _whenDialog = whenDialog;
            _whenContinue = whenContinue;
            _dataUploadService = DependencyService.Get<IDataUploadService>();
            Message = Resource.TextDownCustomerListBeforeUpload;

            GlobalDataUploadHelper.Instance.Completed += UploadCompleted;
            GlobalDataUploadHelper.Instance.UploadProgressChanged += UploadProgressChanged;
            GlobalDataUploadHelper.Instance.Failed += UploadFailed;
        }

        private void UploadFailed(object sender, SyncException e)
        {
            Failed(e);
        }

        private void UploadProgressChanged(object sender, SyncUploadEventArg e)
        {
            Progress(e.Progress);
        }

        private void UploadCompleted(object sender, EventArgs e)
        {
            Completed();
        }

        public string Title { get; set; }
        public string Message { get; set; }

        public override event EventHandler<ProgressEventArgs> SyncProgressChanged;
        public override event EventHandler SyncCompleted;

        public override async Task ExecuteAsync(CancellationToken cancellationToken = default(CancellationToken))
        {
            var datas = await _dataUploadService.QueryAllBeUploadCountAsync(cancellationToken);
            // With nothing to upload, Completed settles the source and raises SyncCompleted
            // without the dialog or starting the helper.
            if (datas <= 0)
            {
                Completed();
                return;
            }

            if (_isNeedToShowDialog)
            {
                var completionSource = new TaskCompletionSource<bool>();
                // Cancelling the token counts the same as pressing cancel on the dialog.
                cancellationToken.Register(() => { completionSource.TrySetResult(false); });

                _whenDialog?.Invoke();
                var page = new AlertMessagePage(Title, Message, false)
                {
                    CommitCallback = () => completionSource.TrySetResult(true),
                    
                    CancelCallback = () => completionSource.TrySetResult(false)
                };
                await page.ShowAsync(false);
                var cancel = await completionSource.Task;
                // The awaited value is true only on commit; a dialog cancel or token cancellation
                // throws a SyncException instead of uploading.
                if (!cancel)
                    throw new SyncException("下载取消", new Exception("下载取消"));
            }

            _whenContinue?.Invoke();
            // Registered before Run, so cancelling during the upload makes the awaited task throw
            // TaskCanceledException.
            cancellationToken.Register(() => _globalCompletedSource.TrySetCanceled());
            GlobalDataUploadHelper.Instance.Run();
            // Returns only after the helper's Completed event; a Failed event rethrows its
            // SyncException here.
            await _globalCompletedSource.Task;
        }

        private void Completed()
        {
            // SyncCompleted is raised on every call, even if the source was already settled.
            _globalCompletedSource.TrySetResult(true);
            SyncCompleted?.Invoke(this, EventArgs.Empty);
        }

        private void Failed(SyncException e)
        {
            _globalCompletedSource.TrySetException(e);
        }

        private void Progress(float p)
        {
            SyncProgressChanged?.Invoke(this, new ProgressEventArgs(p));
        }
    }
}
