using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.DataSync.Down;
using LanvoBex.Mobile.Core.DataSync.Up;
using LanvoBex.Mobile.DataSync.Lite;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Helpers
{
    /// <summary>
    /// Uploads the data kept offline (customers, visits, orders, checks, questionnaires), one run at
    /// a time, and reports progress, results and the outcome.
    /// </summary>
    public class GlobalDataUploadHelper
    {
        private static readonly Lazy<GlobalDataUploadHelper> _instance = new Lazy<GlobalDataUploadHelper>(() => new GlobalDataUploadHelper());
        private readonly object _locker = new object();

        public static GlobalDataUploadHelper Instance => _instance.Value;

        public bool IsUploading { get; private set; }

        public event EventHandler Completed;

        public event EventHandler<SyncUploadEventArg> UploadProgressChanged;

        public event EventHandler<SyncException> Failed;

        /// <summary>What the server answered for the uploaded data, by data type.</summary>
        public event EventHandler<UploadResultEventArgs> UploadResultChanged;

        public void Run()
        {
            lock (_locker)
            {
                if (IsUploading) return;
                IsUploading = true;
            }
            // Run from the main thread: the upload steps it announces (SyncLite UploadStep) reach
            // the open lists, which refresh themselves on the thread they are told on.
            Device.BeginInvokeOnMainThread(async () => await RunAsync());
        }

        private async Task RunAsync()
        {
            // The reward entries (Wage) are the results the app reports (RedPacketHook).
            var manager = new SyncUploadAllManager { Config = new List<DataType> { DataType.Wage } };
            manager.SyncProgressChanged += OnProgressChanged;
            manager.SyncUploadResult += OnUploadResult;
            SyncException error = null;
            try
            {
                await manager.ExecuteAsync();
            }
            catch (SyncException exception)
            {
                error = exception;
            }
            catch (Exception exception)
            {
                error = new SyncException(exception.Message, exception);
            }
            finally
            {
                manager.SyncProgressChanged -= OnProgressChanged;
                manager.SyncUploadResult -= OnUploadResult;
                lock (_locker)
                {
                    IsUploading = false;
                }
            }

            if (error == null)
            {
                Completed?.Invoke(this, EventArgs.Empty);
            }
            else
            {
                error.Track();
                Failed?.Invoke(this, error);
            }
        }

        private void OnProgressChanged(object sender, ProgressEventArgs e)
        {
            UploadProgressChanged?.Invoke(this, new SyncUploadEventArg(e.Progress));
        }

        private void OnUploadResult(object sender, UploadResultEventArgs e)
        {
            UploadResultChanged?.Invoke(this, e);
        }
    }
}
