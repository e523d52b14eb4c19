/*
 * Shares a web page link to WeChat and sends tracking events for shared and viewed pages.
 * SetIsShowShare stores the link, title, description and thumbnail URL from a ShareDto, and
 * ShareCommand later uses them. A share downloads the thumbnail and shrinks it to 32768 bytes or
 * less when it is larger. Product detail links are tracked with a fresh share key. The user and
 * organization parameters are appended to the URL before it goes to the WeChat service. A
 * successful share is counted through the app record service, and ShareCompleted is invoked.
 * TrackAnalysisEvent separately forwards web analytics events together with the user, the device
 * and the region.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;
using Acr.UserDialogs;
using Newtonsoft.Json;
using SkiaSharp;
using LanvoBex.Mobile.Core.ALocation;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Shared;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Data.Models.Analysis;
using LanvoBex.Mobile.Data.Models.Common;
using LanvoBex.Mobile.Data.Models.Product;
using LanvoBex.Mobile.Data.Wechat;
using LanvoBex.Mobile.Service.Apis;
using LanvoBex.Mobile.Service.Core;
using LanvoBex.Mobile.Service.Interfaces;

namespace LanvoBex.Mobile.Core.ViewModels.Common
{
    public class WebShareViewModel:ViewModelBase
    {
        private bool _isShowShare = false;
        private string _link;
        private string _title;
        private string _describe;
        private string _imageUrl;
        private Services.IWechatService _wechatService;
        private IAppRecordService _appRecordService;
        /// <summary>
        /// Lazy, so the HttpClient is created only when a thumbnail is first downloaded.
        /// </summary>
        private Lazy<HttpClient> _httpClient;

        public string Module { get; set; }

        /// <summary>
        /// Maps the Module key to a display label. Unknown or null keys get the default label.
        /// </summary>
        public string ModuleName
        {
            get
            {
                return this.Module switch
                {
                    "Home" => "首页",
                    "Content" => "内容",
                    "SaleOrder" => "销售订单",
                    "SedoOrder" => "销售提单",
                    "StockOrder" => "车销提单",
                    "StockTransfer" => "车销移库",
                    "VirtualOrder" => "虚拟订单",
                    "VanOrder" => "车销提单",
                    "VanTransfer" => "车销移库",
                    "VanTransferReturn" => "车销还货",
                    _ => "其它"
                };
            }
        }
        public WebShareViewModel()
        {
            InitHttpClient();

            _wechatService = DependencyService.Get<Services.IWechatService>();
            _appRecordService = GetService<IAppRecordService>();
        }

        /// <summary>
        /// Virtual, so subclasses can share a different URL. By default it is the link from the
        /// last ShareDto.
        /// </summary>
        protected virtual string WebUrl => this._link;
        public Action ShareCompleted { get; set; }

        public bool IsShowShare
        {
            get => this._isShowShare;
            set => SetProperty(ref _isShowShare,value);
        }

        private HttpClient HttpClient => this._httpClient.Value;

        /// <summary>
        /// ToShareAsync is not awaited, so the command returns at its first await.
        /// </summary>
        public ICommand ShareCommand => new Command<ShareType>((shareType) =>
        {
            ToShareAsync(shareType);
        });

        private void InitHttpClient()
        {
            _httpClient = new Lazy<HttpClient>(() =>
            {
                return new HttpClient(new HttpClientHandler() { }) { Timeout = TimeSpan.FromSeconds(30) };
            });
        }

        /// <summary>
        /// Must be called before sharing. Otherwise the link, title and description are still null.
        /// </summary>
        public void SetIsShowShare(ShareDto shareDto)
        {
            this.IsShowShare = shareDto.IsShareEnabled;
            this._link = shareDto.ShareLink;
            this._title = shareDto.ShareTitle;
            this._describe = shareDto.Describe;
            this._imageUrl= shareDto.ThumbnailUrl;
        }

        /// <summary>
        /// async void. The location lookup may take up to 10 seconds before the event is sent.
        /// dto.Data must be a Dictionary&lt;string, object&gt;, or the cast fails.
        /// </summary>
        public async void TrackAnalysisEvent(WebAnalysisEventDto dto)
        {
            var location = await GetLocationAsync();
            EventTrack.New(dto.Name)
                .Property("user_name", PreferenceService.UserName)
                .Property("name", PreferenceService.Name)
                .Property("uuid", DependencyService.Get<IDeviceInfoService>().DeviceUUId)
                .Property((Dictionary<string, object>)dto.Data)
                .Property("region_name", location)
                .Track();
        }


        private async Task ToShareAsync(ShareType shareType)
        {
            DialogService.ShowLoading();
            byte[] thumbData = null;
            // Without an image URL, thumbData stays null and the share goes ahead without a
            // thumbnail.
            if(!String.IsNullOrEmpty(_imageUrl))
            {
                thumbData = await GetThumbData().IgnoreExceptionAsync();
            }

            DialogService.HideLoading();

            // A new key for each share. The same key goes into the tracking event and into the
            // shared URL, so that opens of the link can be matched to this share.
            var shareKey = Guid.NewGuid().ToString();
            Track(_link, shareType, shareKey);

            Dictionary<string, string> parameters = new Dictionary<string, string>()
            {
                ["user_name"] = PreferenceService.UserName,
                ["name"] = PreferenceService.Name,
                ["distributor_id"]=PreferenceService.OrgId.ToString(),
                ["distributor_name"]=PreferenceService.OrgName,
                ["org_id"]= Xamarin.Essentials.Preferences.Get("Profile.ORG_ID", 0L).ToString(),
                ["org_name"]= Xamarin.Essentials.Preferences.Get("Profile.ORG_NAME", string.Empty),
                ["share_key"]= shareKey,
            };
            var targetUrl = WebUrl;
            // Each pair is appended with "&" and without URL encoding, so WebUrl is expected to
            // already carry a query string. For example, a link ending "?id=5" gains
            // "&user_name=…" through "&share_key=…".
            foreach (var (key, value) in parameters)
            {
                targetUrl += $"&{key}={value}";
            }
            // The callback counts the share only when WeChat reports success. A failing statistics
            // call is ignored.
            _wechatService.ShareHtmlPage(targetUrl, _title,
            _describe, thumbData, shareType, async (shareRes) =>
            {
                if (shareRes.ErrCode == WechatErrorCode.Success)
                {
                    try
                    {
                        await this._appRecordService.ShareSuccessStatisticsAsync();
                    }
                    catch { }
                }
            });

            // Invoked with no null check, so ShareCompleted must be set. It runs right after the
            // request is handed to the WeChat service, not when the callback arrives.
            ShareCompleted();
        }

        private async Task<byte[]> GetThumbData()
        {
            // The base class's request token is used, so the download is cancelled together with
            // the view model's other requests.
            var cancellationToken = this.RequestCancellationTokenSource.Token;
            Uri imageUri = new Uri(_imageUrl, UriKind.RelativeOrAbsolute);
            // Only http and https images are downloaded. Any other scheme gives no thumbnail.
            if (imageUri.Scheme != "http" && imageUri.Scheme != "https")
                return null;

            var request = new HttpRequestMessage(HttpMethod.Get, imageUri);

            return await (await this.HttpClient.SendAsync(request, cancellationToken)
                .ContinueWith(task =>
                {
                    // A response with a failure status yields an empty array, which the next step
                    // returns unchanged.
                    return task.Result.IsSuccessStatusCode
                        ? task.Result.Content.ReadAsByteArrayAsync()
                        : Task.FromResult(new byte[] { });
                }, cancellationToken))
                .ContinueWith(task =>
                {
                    // Only images larger than 32768 bytes are re-encoded. Smaller or empty data is
                    // returned as it is.
                    if (task.Result != null && task.Result.Length != 0 && task.Result.Length > 32768)
                    {
                        using var stream = new SKMemoryStream(task.Result);
                        using var codec = SKCodec.Create(stream, out SKCodecResult codecResult);
                        // Bytes that cannot be decoded give no thumbnail.
                        if (codecResult != SKCodecResult.Success)
                        {
                            return null;
                        }

                        var width = codec.Info.Width;
                        var height = codec.Info.Height;
                        float scale = 1;

                        // Halves both sides until neither is over 100, doubling the scale each
                        // time. For example, 640x480 becomes 320x240, then 160x120, then 80x60,
                        // with a scale of 8.
                        while (width > 100 || height > 100)
                        {
                            width = width / 2;
                            height = height / 2;
                            scale *= 2;
                        }

                        var source = SKBitmap.Decode(codec);
                        // The canvas is square, with the longer side as its edge, such as 80 for
                        // 80x60. The image is drawn at the top left at 1/scale size, so the
                        // shorter side leaves part of the canvas empty.
                        int value = width > height ? width : height;
                        var bitmap = new SKBitmap(width: value, height: value, colorType: SKColorType.Rgba8888, alphaType: codec.Info.AlphaType);
                        using (var canvas = new SKCanvas(bitmap))
                        {
                            canvas.Scale(1 / scale);
                            canvas.DrawBitmap(source, 0, 0, new SKPaint());
                            source.Dispose();
                        }

                        // Encoded as JPEG at quality 50.
                        var data = bitmap.Encode(SKEncodedImageFormat.Jpeg, 50);
                        while (data?.Size > 32768)
                        {
                            data?.Dispose();
                            bitmap.Dispose();
                            bitmap = SKBitmap.Decode(data);
                            data = bitmap?.Encode(SKEncodedImageFormat.Jpeg, 50);
                        }

                        // Copied into a byte array before the SKData is disposed.
                        byte[] resultData = data?.ToArray();
                        data?.Dispose();
                        return resultData;
                    }
                    else
                    {
                        return task.Result;
                    }
                }, cancellationToken)
                .IgnoreExceptionAsync();
        }
        /// <summary>
        /// Only links whose fragment starts with "#/product/detail" (ignoring case) send a
        /// ViewProductManual event. The product id is the first "id=" digit run anywhere in the
        /// URL. A bad URL, a missing id or a failed lookup is silently ignored.
        /// </summary>
        private async void Track(string url, ShareType shareType, string shareKey)
        {
            try
            {
                var uri = new Uri(url);
                if (uri.Fragment.StartsWith("#/product/detail", StringComparison.OrdinalIgnoreCase))
                {
                    var id = Regex.Match(url, @"id=(\d+)").Groups[1].Value;
                    var properties = await GetProductTrackProperties(long.Parse(id));
                    EventTrack.New("ViewProductManual")
                            .Property("share_type", (int)shareType)
                            .Property("action_type", "1")
                            .Property("share_key", shareKey)
                            .Property(properties)
                            .Track();
                };
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns null when the product cannot be loaded. Paired fields are sent as "id,name"
        /// strings, and the distributor is cleared for group users.
        /// </summary>
        protected async Task<Dictionary<string, object>> GetProductTrackProperties(long id)
        {
            var product = await GetProductAsync(id);
            if (product == null)
            {
                return null;
            }

            string location = await GetLocationAsync();
            var properties = new Dictionary<string, object>
            {
                { "user_name", PreferenceService.UserName },
                { "name", PreferenceService.Name },
                { "uuid", DependencyService.Get<IDeviceInfoService>().DeviceUUId },
                { "prod_id", id },
                { "prod_name", product.Name },
                { "module", Module },
                { "distributor", $"{PreferenceService.OrgId},{PreferenceService.OrgName}" },
                { "org", $"{Xamarin.Essentials.Preferences.Get("Profile.ORG_ID", 0L)},{Xamarin.Essentials.Preferences.Get("Profile.ORG_NAME", string.Empty)}" },
                { "prodline", $"{product.ProdLineId},{product.ProdLine}" },
                { "prod_category", $"{product.ProdCategoryId},{product.ProdCategory}" },
                { "prod_brand", $"{product.ProdBrandId},{product.ProdBrand}" },
                { "prod_min_bar_code", product.MinBarCode },
                { "region_name", location }
            };

            if (this.IsGroupUser)
            {
                properties["distributor"] = null;
            }

            return properties;
        }
        /// <summary>
        /// Any failure in the call or the response handling is tracked and gives null.
        /// </summary>
        protected static async Task<ProductDto> GetProductAsync(long id)
        {
            try
            {
                var api = RequestApiManager.Current.GetApiClient<IProductApi>();
                var result = ApiResponseHelper.HandleResponse(
                    await api.GetProductManualInfoAsync(id));
                return result.ProductInfo;
            }
            catch (Exception e)
            {
                e.Track();
                return null;
            }
        }

        /// <summary>
        /// Returns an empty string when location permission is not granted, or when the lookup
        /// fails or passes its 10-second limit. Otherwise it joins province, city and district, so
        /// "P", "C" and "D" give "PCD".
        /// </summary>
        protected static async Task<string> GetLocationAsync()
        {
            LocationClient locationClient = new LocationClient();
            // A single fix is requested with the address, because the result is built from the
            // address fields.
            locationClient.Option = new LocationOption() { IsNeedAddress =true,IsLocationOnce=true};

            if (!await PermissionHelper.CheckLocationGranted(true, false)) return string.Empty;

            CancellationTokenSource cts = new CancellationTokenSource();
            cts.CancelAfter(TimeSpan.FromSeconds(10));

            try
            {
                var result = await locationClient.StartLocationAsync(cts.Token);
                return $"{result.Province}{result.City}{result.District}";
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
    }
}
