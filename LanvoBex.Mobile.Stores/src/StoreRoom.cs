using LanvoBex.Mobile.Common.Helpers;
using LanvoBex.Mobile.Stores.DbContext;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;
using System;
using System.Collections.Concurrent;
using System.IO;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Stores
{
    public class StoreRoom
    {
        private static StoreRoom _instance;
        private readonly ConcurrentDictionary<Type, object> _services = new ConcurrentDictionary<Type, object>();
        private static readonly object _lockObj = new object();

        #region 构造
        private StoreRoom(string dataBasePath, IAppScaffold scaffold = null)
        {
            DbContext = new AppStoreContext(dataBasePath);
            AppScaffold = scaffold ?? DependencyService.Resolve<IAppScaffold>();
        }
        private StoreRoom(Configraution configuration)
        {
            DbContext = new AppStoreContext(configuration.DataBasePath);
            AppScaffold = configuration.Scaffold ?? DependencyService.Resolve<IAppScaffold>();
        }
        #endregion

        /// <summary>
        /// 初始化配置项
        /// </summary>
        /// <param name="configuration"></param>
        public static void Init(Configraution configuration)
        {
            // Re-initialising drops all cached services and closes the old database before the new
            // store opens.
            if(_instance != null)
            {
                // ClearAsync is async void, so the old connection may still be closing when the
                // new store is created.
                _instance.ClearAsync();
                _instance = null;
            }
            _instance = new StoreRoom(configuration);
        }



        /// <summary>
        /// 应用脚手架，用于获取当前登录信息
        /// </summary>
        public IAppScaffold AppScaffold { get; }

        /// <summary>
        /// 单一实例
        /// </summary>
        public static StoreRoom Default
        {
            get
            {
                // Double-checked lock: the outer test skips locking once an instance exists, the
                // inner test stops two threads that both saw null from creating two stores.
                if (_instance is null)
                {
                    // 双重检查锁定
                    lock (_lockObj)
                    {
                        if (_instance is null)
                        {
                            // Without Init, the path comes from the signed-in user, so each user
                            // gets a separate database file.
                            _instance = new StoreRoom(GetDatabasePath());
                        }
                    }
                }
                return _instance;
            }
        }

        #region 数据库
        /// <summary>
        /// 数据库会话对象
        /// </summary>
        public AppStoreContext DbContext { get; }
        #endregion

        #region Service
        /// <summary>
        /// 获取其它服务对象（类需含有AppStoreContext入参构造函数）
        /// <para>建议使用该方法，不用自己定义单一实例</para>
        /// </summary>
        /// <typeparam name="TService"></typeparam>
        /// <returns></returns>
        public TService GetService<TService>()
        {
            if (_services.TryGetValue(typeof(TService), out var obj))
                return (TService)obj;
            // The type must have a public constructor taking the store's DbContext; otherwise
            // Activator throws MissingMethodException before the null check below is reached.
            var service = (TService)Activator.CreateInstance(typeof(TService), DbContext);
            if (service == null)
            {
                throw new TypeInitializationException(typeof(TService).Name, new Exception($"the type of {typeof(TService)} must have {typeof(AppStoreContext).Name} argument constructor"));
            }
            // Two threads can race to create the same service; TryAdd keeps the first one stored,
            // but the losing caller still gets its own separate instance.
            _services.TryAdd(typeof(TService), service);
            return service;
        }
        #endregion

        #region Private Method
        /// <summary>
        /// 清理资源
        /// </summary>
        /// <returns></returns>
        private async void ClearAsync()
        {
            this._services.Clear();
            await this.DbContext.CloseAsync();
        }

        /// <summary>
        /// 从当前Token中获取用户ID，并取得路径
        /// </summary>
        /// <returns></returns>
        private static string GetDatabasePath()
        {
            // A stored profile id wins; the token's subject is read only when the profile id is 0.
            var userId = Preferences.Get("Profile.Id", 0L);
            if (userId == 0)
            {
                var token = Preferences.Get("Token", string.Empty);
                userId = TokenHelper.GetSubject(token);
            }
            return GetDatabasePath(userId.ToString());
        }

        /// <summary>
        /// 按用户ID取得路径
        /// <para>目录不存在会进行新建，并返回路径</para>
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        private static string GetDatabasePath(string userId)
        {
            // The file name is fixed, so changing it starts each user on a new empty database.
            const string dbName = "db_4.0.11.db3";

            // Example: user 42 gets AppDataDirectory/42/db_4.0.11.db3.
            var folder = Path.Combine(FileSystem.AppDataDirectory, userId);
            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }
            return Path.Combine(folder, dbName);
        }
        #endregion

    }

    /// <summary>
    /// Fallback scaffold with no signed-in user: ids are 0, names empty, and distance is delegated
    /// to DistanceHelper.
    /// </summary>
    internal class DefaultAppScaffold : IAppScaffold
    {
        public double CalculateDistance(double sourceLat, double sourceLng, double destLat, double destLng)
            => LanvoBex.Mobile.Stores.Common.DistanceHelper.GetDistance((decimal)sourceLat, (decimal)sourceLng, (decimal)destLat, (decimal)destLng);

        public long EmpId => 0;

        public string EmpName => "";

        public string UserName => "";

        public long UserId => 0;

        public int BelongType => 1;

        public long CompanyId => 0;

        public bool IsAdmin => false;
    }

    /// <summary>
    /// Fluent builder passed to StoreRoom.Init; a null Scaffold falls back to the DependencyService
    /// registration.
    /// </summary>
    public class Configraution
    {
        public string DataBasePath { get; private set; }

        public IAppScaffold Scaffold { get; private set; }

        public Configraution DBPath(string path)
        {
            this.DataBasePath = path;
            return this;
        }

        public Configraution AppScaffold(IAppScaffold scaffold)
        {
            this.Scaffold = scaffold;
            return this;
        }
    }
}
