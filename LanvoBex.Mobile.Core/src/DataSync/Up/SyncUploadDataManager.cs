/*
 * Shared base for the upload managers: a subclass supplies UploadAsync and UploadCount, and this
 * class wraps the upload in start, completion and failure events, throttled progress and per-type
 * result collection. Config must be set before ExecuteAsync, because it creates the dictionary
 * that Completed and ExtendResult read. During UploadAsync the service calls back into Progress
 * and ExtendResult. After success, Completed raises SyncUploadResult if any string was gathered
 * and then SyncCompleted. A failure is announced through SyncLite and rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.DataSync.Lite;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.DataSync.Up
{
    /// <summary>
    /// 基础数据上传
    /// </summary>
    /// <typeparam name="U"></typeparam>
    public abstract class SyncUploadDataManager<U> : SyncManager where
        U : class, IDataUploadService
    {
        /// <summary>
        /// Resolved from DependencyService as U in the constructor; subclasses call it directly.
        /// </summary>
        internal U _dataUploadService;
        private UploadModule _uploadModule;
        /// <summary>
        /// Starts at 1 and is read and written only through Scale.
        /// </summary>
        private float _scale;
        /// <summary>
        /// Time of the last delivered progress report, used to throttle Progress.
        /// </summary>
        private DateTime _pTime = DateTime.Now;
        private Dictionary<DataType, List<string>> _dictionary;

        public SyncUploadDataManager(UploadModule uploadModule)
        {
            _uploadModule = uploadModule;
            _dataUploadService = DependencyService.Get<U>();
            _scale = 1;
        }
        
        public override event EventHandler<ProgressEventArgs> SyncProgressChanged;
        public override event EventHandler SyncCompleted;
        public override event EventHandler<UploadResultEventArgs> SyncUploadResult;

        public override async Task ExecuteAsync(CancellationToken cancellationToken = new CancellationToken())
        {
            try
            {
                SyncLite.Instance.SendEvent(UploadStep.Start(_uploadModule));
                await UploadAsync(cancellationToken);
                Completed();
                SyncLite.Instance.SendEvent(UploadStep.Completed(_uploadModule));
                // Open screens showing this data (a customer's detail page) refresh on this news.
                var uploadedType = _uploadModule switch
                {
                    UploadModule.FbUpdate => "customer_fb_update",
                    UploadModule.Sign => "visit",
                    UploadModule.Sedo => "sedo_order",
                    _ => null
                };
                if (uploadedType != null)
                {
                    EventBus.Current.SendDataUploaded(uploadedType, null);
                }
            }
            catch (Exception e)
            {
                SyncLite.Instance.SendEvent(UploadStep.Fail(_uploadModule, e));
                // Rethrown after the Fail step is sent, so the failure still reaches the caller.
                throw e;
            }
        }

        private void Completed()
        {
            if (_dictionary.Count > 0)
            {
                // Types that were configured but got no strings do not count; the event fires only
                // when at least one string was collected.
                if (_dictionary.SelectMany(r => r.Value).Any())
                {
                    SyncUploadResult?.Invoke(this, new UploadResultEventArgs(_dictionary));
                }
            }

            SyncCompleted?.Invoke(this, EventArgs.Empty);
        }

        public abstract Task UploadAsync(CancellationToken cancellationToken);
        public abstract Task<int> UploadCount(CancellationToken cancellationToken);

        protected void Progress(float progress)
        {
            var now=DateTime.Now;
            // Reports within 500 ms of the last delivered one are dropped: after a report at 0 ms,
            // a call at 300 ms is skipped and one at 600 ms is posted.
            if ((now - _pTime).TotalMilliseconds < 500)
            {
                return;
            }
            
            Device.BeginInvokeOnMainThread(() =>
            {
                SyncProgressChanged?.Invoke(this, new ProgressEventArgs(progress));
                _pTime = now;
            });
        }

        protected void ExtendResult(int type, string extend)
        {
            var key = (DataType) type;
            // Strings for types not in Config, and blank strings, are ignored.
            if (_dictionary.ContainsKey(key) && !string.IsNullOrWhiteSpace(extend))
            {
                _dictionary[key].Add(extend);
            }
        }

        public UploadModule UploadModule => _uploadModule;

        public override float Scale
        {
            get => _scale;
            set => _scale = value;
        }

        public override List<DataType> Config
        {
            get => _dictionary?.Select(r => r.Key).ToList();
            set
            {
                // Assigning Config replaces the dictionary and discards results collected before;
                // a duplicate type in the list makes Add throw.
                _dictionary = new Dictionary<DataType, List<string>>();
                value.ForEach(item =>
                {
                    _dictionary.Add(item, new List<string>());
                });
            }
        }
    }
}
