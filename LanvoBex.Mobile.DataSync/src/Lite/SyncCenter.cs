/*
 * Obsolete holder of the shared HttpClient used by DownloadTransaction and of a singleton that
 * keeps a transfer factory. The HttpClient is created once, on first use, through a thread-safe
 * Lazy. Current creates the default instance with double-checked locking. Init replaces the
 * instance outright, with no lock.
 */
using System;
using System.Net.Http;

namespace LanvoBex.Mobile.DataSync.Lite
{
    /// <summary>
    /// 数据传输中心
    /// </summary>
    [Obsolete("不要了，之后要删除")]
    public class SyncCenter
    {
        private static volatile SyncCenter _instance;
        private static readonly object _lockInit = new object();

        private DataTransferFactory _factory;
        private static HttpClient GenerateHttpClient()
        {
            var handler = new HttpClientHandler();
            var httpClient = new HttpClient(handler);
            return httpClient;
        }
        private static System.Lazy<HttpClient> _httpClientLazy
            = new Lazy<HttpClient>(GenerateHttpClient, true);

        internal static HttpClient GlobalHttpClient => _httpClientLazy.Value;

        private SyncCenter(SyncConfig config)
        {
            // A null config falls back to DefaultConfig, whose factory is
            // DataTransferFactory.DefaultFactory.
            var syncConfig = config ?? SyncConfig.DefaultConfig;

            _factory = syncConfig.Factory;
        }
        
        public static SyncCenter Current
        {
            get
            {
                if (_instance == null)
                {
                    lock (_lockInit)
                    {
                        if(_instance==null)
                        {
                            _instance = new SyncCenter(null);
                        }
                    }
                }
                
                return _instance;
            }
        }

        public static void Init(SyncConfig config)
        {
            _instance = new SyncCenter(config);
        }
    }

    /// <summary>
    /// 每次使用生效
    /// </summary>
    public class SyncConfig
    {
        /// <summary>
        /// Built once, and shared by every SyncCenter created without a config.
        /// </summary>
        internal static readonly SyncConfig DefaultConfig = new SyncConfig().TransferFactory(DataTransferFactory.DefaultFactory);

        public DataTransferFactory Factory { get; private set; }
        /// <summary>
        /// Returns the same config, so calls can be chained.
        /// </summary>
        public SyncConfig TransferFactory(DataTransferFactory factory)
        {
            Factory = factory;
            return this;
        }
    }
}
