using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace LanvoBex.Mobile.Stores.AppService
{
    /// <summary>
    /// 离线图片下载队列：同步下来的图片按 key 存到 AppDataDirectory/offline/imgs 下，已存在的不再下载
    /// </summary>
    public sealed class ImageDownloadQueue
    {
        private static readonly Lazy<ImageDownloadQueue> _instance = new Lazy<ImageDownloadQueue>(() => new ImageDownloadQueue());
        private static readonly HttpClient _httpClient = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        private readonly ConcurrentQueue<(string Url, string Key)> _queue = new ConcurrentQueue<(string, string)>();
        private readonly object _lock = new object();
        private bool _running;

        private ImageDownloadQueue()
        {
        }

        public static ImageDownloadQueue Instance => _instance.Value;

        /// <summary>
        /// 一张图片下载保存后触发，参数为（地址，key）
        /// </summary>
        public event EventHandler<Tuple<string, string>> Dequeued;

        /// <summary>
        /// 图片保存目录
        /// </summary>
        public static string ImageDirectory => Path.Combine(FileSystem.AppDataDirectory, "offline", "imgs");

        /// <summary>
        /// 加入下载队列；地址或 key 为空时忽略
        /// </summary>
        public void EnqueueUrl(string url, string key)
        {
            if (string.IsNullOrWhiteSpace(url) || string.IsNullOrWhiteSpace(key))
            {
                return;
            }
            _queue.Enqueue((url, key));
            lock (_lock)
            {
                if (_running)
                {
                    return;
                }
                _running = true;
            }
            Task.Run(DownloadAllAsync);
        }

        private async Task DownloadAllAsync()
        {
            while (true)
            {
                if (!_queue.TryDequeue(out var item))
                {
                    lock (_lock)
                    {
                        if (_queue.IsEmpty)
                        {
                            _running = false;
                            return;
                        }
                    }
                    continue;
                }
                try
                {
                    var path = Path.Combine(ImageDirectory, item.Key);
                    if (File.Exists(path))
                    {
                        continue;
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    var bytes = await _httpClient.GetByteArrayAsync(item.Url);
                    await File.WriteAllBytesAsync(path, bytes);
                    Dequeued?.Invoke(this, Tuple.Create(item.Url, item.Key));
                }
                catch (Exception)
                {
                    // 单张图片下载失败不影响队列中的其它图片，下次同步时会重新入队
                }
            }
        }
    }
}
