/*
 * Holds fixed endpoints, keys and web page addresses, plus helpers that build page URLs. The three
 * gateway hosts come from a dictionary filled when the type is initialized. If LANVOBEX_GATEWAY is
 * set, it replaces the default host for all three. HOST_SSO, HOST_GARTEDOR, HOST_FILE and
 * IMAGE_HOST are then read from that dictionary. Most page URLs are HTML_PATH plus a route,
 * computed once; those that need the current token or arguments are methods instead. The field
 * initializers here call ConvertPathToLocalUri and GeneralDistributionPath, and so can outside
 * callers.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LanvoBex.Mobile.Core
{
    public class ApiConstants
    {
        //以下符用于内存缓存字典中的Key
        private const string GATEWAY_NAME_SSO = "SSO";
        private const string GATEWAY_NAME_GARTEDOR = "GARTEDOR";
        private const string GATEWAY_NAME_FILE = "FILE";

        //以下是用于直接替换包中的原值，因此一般不用于动态修改
        internal const bool EncryptPassword = true;
        public const string AppCenterKeyForIos = "<APPCENTER_KEY_IOS>";
        public const string AppCenterKeyForAndroid = "<APPCENTER_KEY_ANDROID>";
        internal const string AwsS3BucketName = "<AWS_S3_BUCKET_NAME>";
        public const string ZalnotixBaseUrl = "https://chat.salesapp.example";
        internal const string AwsS3AccessKey = "<AWS_S3_ACCESS_KEY>";
        internal const string AwsS3SecretKey = "<AWS_S3_SECRET_KEY>";
        internal const string AwsS3Region = "cn-northwest-1";

        /// <summary>
        /// Set LANVOBEX_GATEWAY to one base URL to point all three gateways at another host.
        /// </summary>
        private static readonly string GatewayOverride = System.Environment.GetEnvironmentVariable("LANVOBEX_GATEWAY");

        /// <summary>
        /// Static readonly fields initialize in textual order, so GatewayOverride must stay above
        /// this dictionary, and the dictionary above the HOST_ fields. Otherwise the override is
        /// ignored, or the lookups hit a null dictionary and type initialization fails. The
        /// variable is read only once per process, at first use of the type.
        /// </summary>
        private static readonly Dictionary<string, string> Gateways = new Dictionary<string, string>
        {
            {GATEWAY_NAME_SSO, GatewayOverride ?? "https://api.salesapp.example"},
            {GATEWAY_NAME_GARTEDOR, GatewayOverride ?? "https://api.salesapp.example"},
            {GATEWAY_NAME_FILE, GatewayOverride ?? "https://api.salesapp.example"}
        };


        private const string BASE_URL = "https://web.salesapp.example";

        public static readonly string HOST_SSO = Gateways[GATEWAY_NAME_SSO];
        public static readonly string HOST_GARTEDOR = Gateways[GATEWAY_NAME_GARTEDOR];
        public static readonly string HOST_FILE = Gateways[GATEWAY_NAME_FILE];

        /// <summary>
        /// Follows HOST_FILE, so an override base B gives B/download/, with the trailing slash left
        /// in place for callers to append a name.
        /// </summary>
        public static readonly string IMAGE_HOST = HOST_FILE + "/download/";

        private const string DISTRIBUTION_WEB_URL = "https://web.salesapp.example";

        internal const string Environment = "PRD";

        internal const int TokenRefreshInterval = 15;
        internal const int TokenRefreshThreshold = 360;

        public static readonly string DefaultAvatar = "https://web.salesapp.example/Sales/static/img/touxiang.f4a42da.png";

        //页面相关URL
        public static readonly string HomePageUrl = $"{HTML_PATH}/home";

        //离线版问卷调查
        public static readonly string QuestionnaireListUrl = $"{HTML_PATH}/questionnaire/list";
        public static readonly string LocalQuestionnaireDetailUrl = $"{ConvertPathToLocalUri("infos")}#/questionnaire/detail";
        public static readonly string RemoteQuestionnaireDetailUrl = $"{HTML_PATH}/questionnaire/detail";
        
        public static readonly string ContentPageUrl = $"{HTML_PATH}/contentManage/home";
        public static readonly string KanbanUrl = $"{HTML_PATH}/salesmanPerformanceKanban/list";
        public static readonly string PersonnelUrl = $"{HTML_PATH}/talentShow";
        public static readonly string AppEmpSalesUrl = $"{HTML_PATH}/salerReport";
        public static readonly string AppCateringFuture = $"{HTML_PATH}/future4Catering";
        public static readonly string NoticeDetail = $"{HTML_PATH}/home/noticeDetail";
        public static readonly string AppAnalysisUrl = $"{HTML_PATH}/businessAnalysis";
        public static readonly string BusinessScreenUrl = $"{HTML_PATH}/companyOperationAnalysis";
        public static readonly string ManagementReviewUrl = $"{HTML_PATH}/businessReview";
        public static readonly string CustomerSalesVolume = $"{HTML_PATH}/customerSaleAnalysis";
        public static readonly string ProductSalesVolume = $"{HTML_PATH}/productSalesAnalysis";
        public static readonly string PersonalSalesVolume = $"{HTML_PATH}/salesmanSalesAnalysis";
        public static readonly string AIOrderPageUrl = $"{HTML_PATH}/aiOrder";
        public static readonly string ProductListPageUrl = $"{HTML_PATH}/product/list";
        public static readonly string LocalProductListPageUrl = $"{ConvertPathToLocalUri("product")}#/product/list";
        /// <summary>
        /// Callers append "&Opt=" and the query as JSON.
        /// </summary>
        public static readonly string BillsStatement = $"{HTML_PATH}/billsStatement?isApp=1";
        public static readonly string CreateVisitRoute = $"{HTML_PATH}/visitRoute/create";
        public static readonly string FbStdCustListUrl = $"{HTML_PATH}/fbStdCustomer/list";
        public static readonly string ParticipateMotivationCenter = $"{HTML_PATH}/motivationCenter";
        public static readonly string ReimburseUrl = $"{HTML_PATH}/reimburse";
        /// <summary>
        /// Callers append the page, e.g. "/index?id=..." or "/edit/index?id=...".
        /// </summary>
        public static readonly string SubsidiaryPageUrl = $"{DISTRIBUTION_WEB_URL}{DISTRIBUTION_PATH}/subsidiary";
        /// <summary>
        /// This field and SubsidiaryPageUrl do not go through GeneralDistributionPath, so they
        /// carry no isMPLink=0 suffix.
        /// </summary>
        public static readonly string TRSSourcePageUrl = $"{DISTRIBUTION_WEB_URL}{DISTRIBUTION_PATH}/trsSource/index";

        /// <summary>
        /// Online customer service page for the signed-in user.
        /// </summary>
        public static string GenerateVelmevioCustServiceUrl()
        {
            // Built on each call, so it uses the token PreferenceService holds at that moment; the
            // token is inserted without URL-escaping.
            return $"{HTML_PATH}/custService?token={Services.PreferenceService.Token}";
        }

        public static string GetFbSedoDetailUrl(long sedoId, string tenantId)
        {
            return $"{HTML_PATH}/fbSedo/detail?id={sedoId}&tenantId={tenantId}";
        }
        /// <summary>
        /// Declared below the fields that use it, which works only because a const is substituted
        /// at compile time. As a static readonly field it would still be null when those
        /// initializers ran, and every such URL would lose its prefix.
        /// </summary>
        internal const string HTML_PATH = "https://web.salesapp.example/sales_mobile/#";
        internal const string DISTRIBUTION_PATH = "/DistributionMapHybridApp/appWeb/pages";
        internal const string DISTRIBUTION_SUFFIX = "isMPLink=0";
        public const string PREVIEW_PDF_URL = "https://web.salesapp.example/sales_mobile/#/showPdf";

        private static string GeneralDistributionPath(string path)
        {
            // Example: path "/distributorStdMarket/index" gives the web host, then
            // DISTRIBUTION_PATH, then "/distributorStdMarket/index?isMPLink=0". No slash is
            // inserted, so path must supply its own.
            return $"{DISTRIBUTION_WEB_URL}{DISTRIBUTION_PATH}{path}?{DISTRIBUTION_SUFFIX}";
        }

        /// <summary>
        /// The same page URL with the options added as query parameters (values URL-encoded).
        /// </summary>
        public static string GeneralDistributionPath(string path, System.Collections.Generic.IDictionary<string, object> options)
        {
            // Each option becomes key=value: the value's ToString() is escaped, a null value is
            // written as empty, and keys are left as given, in the dictionary's enumeration order.
            // Example: {id: 5, name: "a b", x: null} gives id=5&name=a%20b&x=. options must not be
            // null.
            var query = string.Join("&", System.Linq.Enumerable.Select(options, option => $"{option.Key}={System.Uri.EscapeDataString(option.Value?.ToString() ?? string.Empty)}"));
            // Joined with & because the base already ends in ?isMPLink=0; an empty dictionary
            // leaves a trailing &.
            return $"{GeneralDistributionPath(path)}&{query}";
        }

        public static readonly string DistributionMap = GeneralDistributionPath($"/distributorStdMarket/index");

        public static readonly string CustomerSkuHistoryPageUrl =
            $"{HTML_PATH}/DistributionMapHybridApp/appWeb/pages/readyStore/historyLineChart/index";

        public static readonly string CustomerSkuRealCountPageUrl = $"{BASE_URL}/DistributionMapHybridApp/appWeb/pages/readyStore/realitySkuDetail/index";
        public static readonly string CustomerSkuStdCountPageUrl = $"{BASE_URL}/DistributionMapHybridApp/appWeb/pages/readyStore/standardSkuDetail/index";

        /// <summary>
        /// 对本地文件路径进行包装，以加入自定义的协议头；服务器上的地址（在线上传的结果）不是本地路径，原样返回
        /// </summary>
        public static string ConvertPathToLocalUri(string path)
        {
            return path?.StartsWith("http", System.StringComparison.OrdinalIgnoreCase) == true ? path : $"localx://{path}";
        }
    }
}
