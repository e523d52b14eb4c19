using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Event;
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Stores;
using LanvoBex.Mobile.Stores.Service;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Services
{
    /// <summary>
    /// 资源（照片）上传队列：入队的文件在后台逐个上传到文件服务（IFileService.UploadImages，
    /// 文件名即服务端的键），结果写回资源表（ResourceService）并通过事件和 EventBus 通知。
    /// </summary>
    public class ResourceUploadQueue
    {
        public static ResourceUploadQueue Instance { get; } = new ResourceUploadQueue();

        private readonly ConcurrentQueue<KeyValuePair<string, string>> _queue = new ConcurrentQueue<KeyValuePair<string, string>>();
        private readonly ConcurrentDictionary<string, string> _failures = new ConcurrentDictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private int _running;

        /// <summary>
        /// 文件入队（参数为文件名）
        /// </summary>
        public event EventHandler<string> Enqueued;

        /// <summary>
        /// 文件开始上传（参数为文件名）
        /// </summary>
        public event EventHandler<string> Uploading;

        /// <summary>
        /// 文件上传结束，成功或失败
        /// </summary>
        public event EventHandler<ResourceUploadCompletedEventArgs> Uploaded;

        /// <summary>
        /// 队列中没有等待或正在上传的文件
        /// </summary>
        public bool IsEmpty => _queue.IsEmpty && Volatile.Read(ref _running) == 0;

        /// <summary>
        /// 上次上传失败、尚未重新入队的文件名
        /// </summary>
        public List<string> FailureItems => _failures.Keys.ToList();

        /// <summary>
        /// 文件入队；uploadNow 为 true 时立即开始（或继续）后台上传
        /// </summary>
        public void Enqueue(string name, string path, bool uploadNow)
        {
            _failures.TryRemove(name, out _);
            _queue.Enqueue(new KeyValuePair<string, string>(name, path));
            Enqueued?.Invoke(this, name);
            if (uploadNow)
            {
                Start();
            }
        }

        private void Start()
        {
            if (Interlocked.CompareExchange(ref _running, 1, 0) != 0) return;
            Task.Run(RunAsync);
        }

        private async Task RunAsync()
        {
            try
            {
                while (_queue.TryDequeue(out var item))
                {
                    await UploadAsync(item.Key, item.Value);
                }
            }
            finally
            {
                Interlocked.Exchange(ref _running, 0);
            }

            // A file queued while the loop was ending is picked up by a new run.
            if (!_queue.IsEmpty)
            {
                Start();
            }
        }

        private async Task UploadAsync(string name, string path)
        {
            var resourceService = StoreRoom.Default.GetService<ResourceService>();
            Uploading?.Invoke(this, name);
            ResourceUploadCompletedEventArgs args;
            try
            {
                // A picture that is no file on the device was queued by its key or path on the
                // server (the online upload gave it): it is there already.
                if (File.Exists(path))
                {
                    await DependencyService.Get<IFileService>().UploadImages(path, name);
                }
                await resourceService.SetUploadStatusAsync(name, true);
                args = new ResourceUploadCompletedEventArgs(name, true);
            }
            catch (Exception exception)
            {
                exception.Track();
                var entity = await resourceService.GetResourceAsync(name);
                await resourceService.SetUploadStatusAsync(name, false, exception.Message, (int)(entity?.RetryCount ?? 0) + 1);
                _failures[name] = exception.Message;
                args = new ResourceUploadCompletedEventArgs(name, false, exception.Message);
            }

            Uploaded?.Invoke(this, args);
            EventBus.Current.SendResourceUploaded(this, args);
        }
    }
}
