/*
 * Holds company-level system parameters for the app: price decimal places, whether the mobile app
 * may change prices, whether prices need approval, and whether van sales settle automatically.
 * FetchParamAsync, or its fire-and-forget wrapper SyncParamFromRemote, loads them from
 * IBaseDataService, but only while a token exists. Any error is swallowed, so the previous values,
 * or the defaults on the first run, remain in force. Setting DecimalLength rebuilds the two format
 * strings used by ConvertToString, and ConvertWithDecimal also depends on it. The stock-check
 * setting is fetched separately for each company and distributor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Data.Request.BaseData;
using LanvoBex.Mobile.Service.Interfaces;
using Newtonsoft.Json.Linq;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Helpers
{
    public class SystemParamHelper
    {
        #region 进度价设置

        /// <summary>
        /// 价格小数长度，默认4位
        /// </summary>
        private const int DefaultDecimalLength = 4;

        /// <summary>
        /// 价格小数位
        /// </summary>
        private const string KeyPriceDecimalPlace = "PriceDecimalPlace";

        /// <summary>
        /// 是否允许配送前手机改价(0-不允许，非0允许)
        /// </summary>
        private const string KeyIsAllowMobileSetPrice = "IsAllowMobileSetPrice";

        /// <summary>
        /// 售价是否需要审批(0-不需要，非0需要)
        /// </summary>
        private const string KeyIsApprovalForPrice = "MobilePriceApproval";

        /// <summary>
        /// 车销是否自动结算(0-否，非0是)
        /// </summary>
        private const string keyIsVanSaleAutoAccount = "IsVanSaleAutoAccount";

        private int _decimalLength;

        private System.Threading.CancellationTokenSource _tokenSource;

        /// <summary>
        /// Passing true makes the Lazy thread-safe, so Instance is built only once; the constructor
        /// is public, however, and separately constructed objects do not share fetched values.
        /// </summary>
        private static readonly Lazy<SystemParamHelper> _instanceLazy
            = new Lazy<SystemParamHelper>(() => new SystemParamHelper(), true);

        public static SystemParamHelper Instance => _instanceLazy.Value;

        public SystemParamHelper()
        {
            // Assigned through the property rather than the field, so that Format and ForceFormat
            // are built; without this they would stay null.
            DecimalLength = DefaultDecimalLength;
        }

        /// <summary>
        /// 是否允许配送前手机改价(默认允许)
        /// </summary>
        public bool IsAllowMobileSetPrice { get; set; } = true;

        /// <summary>
        /// Resolved from DependencyService on every access instead of being cached.
        /// </summary>
        private IBaseDataService BaseDataService => DependencyService.Get<IBaseDataService>();

        /// <summary>
        /// 价格小数长度
        /// </summary>
        private int DecimalLength
        {
            get => _decimalLength;
            set
            {
                _decimalLength = value;
                var normalFormat = new StringBuilder("0");
                var forceFormat = new StringBuilder("0");
                // Example: a length of 4 gives Format "0.####" and ForceFormat "0.0000"; a length
                // of 0 or less gives "0" for both.
                if (_decimalLength > 0)
                {
                    normalFormat.Append(".");
                    forceFormat.Append(".");
                }
                for (var i = 0; i < _decimalLength; i++)
                {
                    forceFormat.Append("0");
                    normalFormat.Append("#");
                }

                ForceFormat = forceFormat.ToString();
                Format = normalFormat.ToString();
            }
        }

        /// <summary>
        /// 金额
        /// </summary>
        public static int CurrencyDecimalLength => Instance.DecimalLength;

        /// <summary>
        /// 数量
        /// </summary>
        public static int QuantityDecimalLength => 4;

        private string Format { get; set; }

        private string ForceFormat { get; set; }

        public async Task FetchParamAsync()
        {
            if (!AuthorizationServices.HadToken)
                return;
            // The catch below swallows every failure, so a failed fetch leaves all parameters
            // unchanged.
            try
            {
                if (this._tokenSource != null && !this._tokenSource.IsCancellationRequested)
                {
                    this._tokenSource.Cancel();
                }

                this._tokenSource = new System.Threading.CancellationTokenSource();
                await GetPricePrecisionAsync();
            }
            catch
            {
                // ignored
            }
        }

        public void SyncParamFromRemote()
        {
            // Runs the fetch on a thread-pool thread, blocking that thread with Wait; the caller
            // returns at once and never observes completion or errors.
            Task.Run(() => FetchParamAsync().Wait());
        }

        /// <summary>
        /// 获取价格小数长度
        /// </summary>
        private async Task GetPricePrecisionAsync()
        {
            // A single request covers all four keys; the empty object initializer sets nothing
            // extra.
            var paramList = await BaseDataService.GetSystemParametersAsync(new SysParamQueryCondition(
                PreferenceService.CompanyId,
                PreferenceService.OrgId,
                new[]
                {
                    KeyPriceDecimalPlace,
                    KeyIsAllowMobileSetPrice,
                    KeyIsApprovalForPrice,
                    keyIsVanSaleAutoAccount,
                })
            {
            });
            // The decimal length comes only from the first returned dictionary. An empty string
            // gives 4, int and long are used directly, other values are parsed from their text
            // ("2" gives 2, "abc" gives 4), and null or an empty list gives 4.
            DecimalLength = paramList.Count > 0 ? paramList[0][KeyPriceDecimalPlace] switch
            {
                {} vPriceDecimalLength when vPriceDecimalLength.ToString() == "" => DefaultDecimalLength,
                int vPriceDecimalLength => vPriceDecimalLength,
                long vPriceDecimalLength => (int)vPriceDecimalLength,
                { }vPriceDecimalLength => int.TryParse(vPriceDecimalLength.ToString(), out var i) ? i : DefaultDecimalLength,
                _ => DefaultDecimalLength
            } : DefaultDecimalLength;
            // Each flag comes from the first dictionary that contains its key. "0" means false,
            // and any other text, including an empty string, means true. A missing key keeps the
            // prior value: true for IsAllowMobileSetPrice, false for the other two.
            var dict = paramList.FirstOrDefault(c => c.ContainsKey(KeyIsAllowMobileSetPrice));
            if (dict != null)
                IsAllowMobileSetPrice = !string.Equals(dict[KeyIsAllowMobileSetPrice].ToString(), "0");
            var dict2 = paramList.FirstOrDefault(c => c.ContainsKey(KeyIsApprovalForPrice));
            if (dict2 != null)
                IsApprovalForPrice = !string.Equals(dict2[KeyIsApprovalForPrice].ToString(), "0");

            var dict3 = paramList.FirstOrDefault(c => c.ContainsKey(keyIsVanSaleAutoAccount));
            if (dict3 != null)
                IsVanSaleAutoAccount = !string.Equals(dict3[keyIsVanSaleAutoAccount].ToString(), "0");
        }

        /// <summary>
        /// 车销是否自动结算
        /// </summary>
        public bool IsVanSaleAutoAccount { get; set; }

        /// <summary>
        /// 售价是否需要审批
        /// </summary>
        public bool IsApprovalForPrice { get; set; }

        /// <summary>
        /// 从服务端返回的结果中取Type为"0"的项，
        /// 用其中的价格小数位设置更新小数长度，没有则使用默认值
        /// </summary>
        private void OnFetchResult(List<JObject> result)
        {
            // Selects the first item whose "Type" is "0"; a null list or no match leaves
            // DecimalLength unchanged, and a matching item without the decimal key resets it to
            // the default.
            var valueObj = result?.FirstOrDefault(item =>
            {
                if (item.TryGetValue("Type", out var type))
                {
                    if (string.Equals(type.Value<string>(), "0"))
                        return true;
                }
                return false;
            });
            if (valueObj != null)
            {
                DecimalLength = valueObj.TryGetValue(KeyPriceDecimalPlace, out var valueToken)
                    ? valueToken.Value<int>()
                    : DefaultDecimalLength;
            }
        }

        /// <summary>
        /// 将<paramref name="d"/>的值转换为字符串.如果有小数位，则根据保留小数设置来转换，否则不带小数
        /// </summary>
        public string ConvertToString(decimal? d, bool force = false, bool needSymbol = false)
        {
            // Formatting uses the current culture's decimal separator. With a length of 2, 3m
            // gives "3" normally and "3.00" when forced. A null value gives null without the
            // symbol and "¥" alone with it.
            if (!needSymbol)
                return (d as decimal?)?.ToString(force ? ForceFormat : Format);
            const string symbol = "¥";
            return symbol + (d as decimal?)?.ToString(force ? ForceFormat : Format);
        }

        /// <summary>
        /// 将<paramref name="d"/>的值转换为decimal类型，未设置小数位时取整
        /// </summary>
        public object ConvertWithDecimal(decimal? d)
        {
            if (!d.HasValue)
            {
                return d;
            }

            // A positive length returns the boxed decimal unchanged; otherwise decimal.ToInt32
            // truncates toward zero (2.7 gives 2) and throws OverflowException outside the int
            // range.
            return DecimalLength switch
            {
                > 0 => d,
                _ => decimal.ToInt32(d.Value)
            };
        }
        internal async Task<int> GetStockCheckConfigurationAsync(long companyId, long distributorId)
        {
            var paramList = await BaseDataService.GetSystemParametersAsync(new SysParamQueryCondition(
                companyId,
                distributorId,
                new[]
                {
                    "IsCheckUsableQty"
                })
            {
            });
            // A null or empty result means the check is off, so 0 is returned.
            if (paramList == null || paramList.Count == 0)
            {
                return 0;
            }
                
            var dynamic = paramList[0].TryGetValue("IsCheckUsableQty", 0);
            // Any value whose text is not an integer also yields 0.
            return int.TryParse(dynamic.ToString(), out int result) ? result : 0;
        }
        #endregion
    }
}
