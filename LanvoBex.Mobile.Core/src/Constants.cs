/*
 * Collects app-wide settings: fixed keys and formats, version info from Xamarin.Essentials, and
 * offline storage paths under the cache and app data directories. It also holds a lookup from
 * order-source codes to localized names and refresh intervals for offline data. Static readonly
 * values are computed once, when the class is first used. VersionCode, VersionName, UnZipPath,
 * DownloadDataPath and LocalImagesPath are evaluated again on every read.
 */
using System.Collections.Generic;
using System.IO;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Services;
using Xamarin.Essentials;

namespace LanvoBex.Mobile.Core
{
    public static class Constants
    {
        public const string WechatAppId = "<WECHAT_APP_ID>";
        public const string WechatSecretKey = "<WECHAT_SECRET_KEY>";
        public const string DatabaseVersion = "4.0.15";

        public const string iOSAppStoreId =
            "";

        public const string DES_KEY = "<DESKEY>";
        public const string CameraAbsloutePhotoPath = "temp";

        /// <summary>
        /// 人民币符号，金额文字前用
        /// </summary>
        public const string RMB = "￥";

        public const string StockFormatter = "#0.####";
        public const int PhotoCompressionQuality = 50;

        /// <summary>
        /// int.Parse throws if the current build string is not a plain integer.
        /// </summary>
        public static int VersionCode => int.Parse(VersionTracking.CurrentBuild);
        public static string VersionName => VersionTracking.CurrentVersion;

        public const int PAGE_SIZE = 10;
        public const int VisitRangeRadiusInMeter = 500;
        internal static int NewVersionCode { get; set; } = 0;
        public const string DefaultImagePlaceholder = "IMAGE_PLACEHOLDER";
        public const string PRIMARY_COLOR = "#1B766C";
        public const string DEFAULT_COLOR = "#333333";
        public const string CACHE_KEY_WAREHOUSE = "CACHE_KEY_WAREHOUSE";
        public const string CACHE_KEY_PRODUCT_BRAND = "CACHE_KEY_PRODUCT_BRAND";
        public const string CACHE_KEY_RECENTLY_PURCHASED = "CACHE_KEY_RECENTLY_PURCHASED";
        public const string CACHE_KEY_DEFAULT_WAREHOUSE = "CACHE_KEY_DEFAULT_WAREHOUSE";

        public static string UnZipPath => $"{FileSystem.CacheDirectory}/offline/unzip";
        public static string DownloadDataPath => $"{FileSystem.AppDataDirectory}/offline";

        public static string LocalImagesPath
        {
            get
            {
                // Creates the directory on the first read if it is missing. The check is repeated
                // inside the lock so concurrent first readers do not both create it, and later
                // reads skip the lock.
                if (!Directory.Exists(_localImagesPath))
                    lock (_localImagesPath)
                    {
                        if (!Directory.Exists(_localImagesPath)) Directory.CreateDirectory(_localImagesPath);
                    }


                return _localImagesPath;
            }
        }

        /// <summary>
        /// 订单类型创建方式
        /// </summary>
        public static readonly Dictionary<long, string> SystemSourceCollection = new Dictionary<long, string>
        {
            {1, Resource.OrderKDSX}, // Web端KDS-X
            {2, Resource.GARTEDOR2}, // 手机端KDS2.0
            {4, Resource.GARTEDOR3}, // 手机端KDS3.0
            {32, Resource.OrderKdsxMobile}, //KDSX 手机端
            {16, Resource.DistributionYi}, //运往他地区-一级分销商
        };

        /// <summary>
        /// FFImageLoading 的磁盘缓存目录:存放离线图片信息
        /// </summary>
        public static string FFSimpleDiskCacheDirectory = $"{FileSystem.CacheDirectory}/FFSimpleDiskCache";

        /// <summary>
        /// The LocalImagesPath getter reads this field only at run time, after static
        /// initialization, so its place below the property does not matter.
        /// </summary>
        private static readonly string _localImagesPath = $"{FileSystem.AppDataDirectory}/offline/imgs";

        /// <summary>
        /// PreferenceService.UserId is read once, at class initialization, so this path stays tied
        /// to the user id stored at that moment; FixImagePath has the same layout with user id 0.
        /// </summary>
        public static readonly string OldImagePath =
            $"{FileSystem.AppDataDirectory}/offline/{PreferenceService.UserId}/imgs";

        public static readonly string FixImagePath = $"{FileSystem.AppDataDirectory}/offline/0/imgs";

        internal const int DefaultBillDateRange = 60;

        /// <summary>
        /// All three offline data kinds, looked up by these exact names, map to 60 minutes.
        /// </summary>
        internal static readonly Dictionary<string, System.TimeSpan> DataUpdateInterval =
            new Dictionary<string, System.TimeSpan>
            {
                {"BaseData", System.TimeSpan.FromMinutes(60)},
                {"Product", System.TimeSpan.FromMinutes(60)},
                {"CustomerList", System.TimeSpan.FromMinutes(60)}
            };
    }
}
