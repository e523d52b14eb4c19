/*
 * Serves as the base model for web pages and provides the native functions their scripts call:
 * running script, locating, opening URLs, picking products, scanning, taking photos and saving
 * media. The view supplies JsFunc and can supply GoBackFunc. Methods that wait on another page
 * (product picking, scanning) complete a TaskCompletionSource when that page reports back. Closing
 * and going back share one chain. HookClose runs first, then GoBackFunc (on the back path only),
 * then SendDetailPagePoped, and only then the page is popped. Derived pages override UseCache,
 * PhotoWatermark, HookClose and Goback.
 */
using LanvoBex.Mobile.Core.ALocation;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.Views;
using LanvoBex.Mobile.Core.Views.Bills;
using LanvoBex.Mobile.Core.Views.Common;
using LanvoBex.Mobile.Core.Views.InformationCollection;
using LanvoBex.Mobile.Data.Models.File;
using LanvoBex.Mobile.Data.Models.Product;
using LanvoBex.Mobile.Data.Request;
using LanvoBex.Mobile.Data.Request.JsBridge;
using LanvoBex.Mobile.Data.Request.Product;
using LanvoBex.Mobile.Data.Web;
using Microsoft.IdentityModel.Tokens;
using Newtonsoft.Json;
using NativeMedia;
using Plugin.Media;
using Plugin.Media.Abstractions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;
using ZXing;
using ZXing.Net.Mobile.Forms;
using Permissions = Xamarin.Essentials.Permissions;
using LanvoBex.Mobile.Core.Seedwork;

namespace LanvoBex.Mobile.Core.ViewModels
{
    public class WebContentViewModel : Common.WebShareViewModel
    {


        public WebContentViewModel()
        {
            // The close button is shown by default.
            IsShowCloseButton = true;
        }

        private string _pageTitle;
        private bool _isShowShare;

        private bool _isShowCloseButton;
        private bool _isShowHistroy;

        /// <summary>
        /// Derived pages can override this. ManagementAnalysisViewModel returns false.
        /// </summary>
        public virtual bool UseCache { get; set; } = true;


        /// <summary>
        /// The location client is built on the first Location call and reused after that.
        /// </summary>
        private System.Lazy<LocationClient> _locationClientLazy = new(() => new LocationClient());

        private string _link, _title, _describe, _imageUrl;
        private WebViewSource _source;

        /// <summary>
        /// 网页显示的地址
        /// </summary>
        public WebViewSource Source
        {
            get => _source;
            set => SetProperty(ref _source, value);
        }

        /// <summary>
        /// 页面标题
        /// </summary>
        public string PageTitle
        {
            get => _pageTitle;
            set => SetProperty(ref _pageTitle, value);
        }

        /// <summary>
        /// 是否显示历史记录按钮
        /// </summary>
        public bool IsShowHistroy
        {
            get => _isShowHistroy;
            set => SetProperty(ref _isShowHistroy, value);
        }

        /// <summary>
        /// 是否显示关闭按钮
        /// </summary>
        public bool IsShowCloseButton
        {
            get => _isShowCloseButton;
            set => SetProperty(ref _isShowCloseButton, value);
        }

        /// <summary>
        /// 切换显示分享对话框
        /// </summary>
        public ICommand ToggleShowShareDialogCommand => new Command(() =>
        {
            // Each run pushes a new share popup bound to this view model.
            NavigationHelper.PushPopupAsync(new WebSharePopup(this));
        });

        /// <summary>
        /// Runs the back chain with HookClose first. The task is discarded, so its exceptions are
        /// not observed here.
        /// </summary>
        public override ICommand GobackCommand => new Command(async () =>
        {
            _ = ToGoBack(true);
        });

        /// <summary>
        /// 关闭
        /// </summary>
        public ICommand ClosePageCommand => new Command(async () =>
        {
            await HookClose();

            if (SendDetailPagePoped()) return;

            await NavigationHelper.PopPageAsync(true, this);


        });

        /// <summary>
        /// Returning true means the view handled the back action itself, so ToGoBack stops before
        /// any pop.
        /// </summary>
        public Func<bool> GoBackFunc;

        /// <summary>
        /// js执行方法
        /// </summary>

        public Func<string, Task> JsFunc;
        public ICommand HistroyRecordCommand => new Command(async () =>
        {
            await NavigationHelper.PushPageAsync<HistoryQuestionnaireListPage>(new HistoryQuestionnaireListPage());

        });

        /// <summary>
        /// 执行js方法
        /// </summary>
        /// <param name="js"></param>
        /// <returns></returns>
        public Task ExecuteJsAsync(string js)
        {
            // Calls JsFunc without a null check, so the view must assign it before script is
            // executed.
            return JsFunc.Invoke(js);
        }
        /// <summary>
        /// 定位
        /// </summary>
        /// <returns></returns>
        public Task<AMapLocationInfo> Location(LocationCondition condition)
        {
            // The option is overwritten on every call, so each request uses only its own
            // condition.
            _locationClientLazy.Value.Option = condition.ToOption();
            return _locationClientLazy.Value.StartLocationAsync();
        }
        /// <summary>
        /// 打开一个新窗口
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public Task OpenUrl(string url)
        {
            return NavigationHelper.PushPageAsync<WebContentPage>(new WebContentPage(url));
        }
        public Task OpenUrlWithParam(OpenUrlParam param)
        {
            // Same as OpenUrl, but also passes the caller's TokenBearer to the new page.
            return NavigationHelper.PushPageAsync<WebContentPage>(new WebContentPage(param.Url,tokenBearer:param.TokenBearer));
        }

        public void OnNoticeRead()
        {
            // Broadcast under the key "Msg.NoticeRead". Any subscriber registered for that key and
            // message type receives it.
            MessagingCenter.Instance.Send(new Msg.NoticeRead(), "Msg.NoticeRead");
        }
        /// <summary>
        /// 打开商品选择页面
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <returns></returns>
        public async Task<List<PickProductDto>> OpenPickProductPage(PickProductCondition condition)
        {

            // Awaiting OpenWithPickOnly only opens the picker. The list comes later through the
            // callback, which completes this source. TrySetResult ignores any second callback. If
            // the callback never runs, the returned task stays pending.
            TaskCompletionSource<List<PickProductDto>> resultSource = new TaskCompletionSource<List<PickProductDto>>();
            await PickOnlyProductListPage.OpenWithPickOnly(result =>
            {
                resultSource.TrySetResult(result);
            }, condition);

            return await resultSource.Task;
        }
        /// <summary>
        /// 后退
        /// </summary>
        /// <returns></returns>
        public virtual Task Goback()
        {
            // Goes through GoBack to ToGoBack without the hook, so HookClose does not run on this
            // path.
            return GoBack();
        }
        /// <summary>
        /// 后退
        /// </summary>
        /// <returns></returns>
        public Task GoBack()
        {
            return ToGoBack();
        }

        /// <summary>
        /// Order matters. HookClose runs first, then GoBackFunc and SendDetailPagePoped can each
        /// take over. The page is popped only when neither one does.
        /// </summary>
        protected async Task ToGoBack(bool hook = false)
        {

            if (hook)
            {
                await HookClose();
            }


            if (GoBackFunc != null && GoBackFunc.Invoke()) return;
            if (SendDetailPagePoped()) return;

            await NavigationHelper.PopPageAsync(true, this);
        }


        /// <summary>
        /// 拍照
        /// </summary>
        /// <returns></returns>
        public async Task<FileDto> TakePhoto()
        {
            // Throws with a user-facing message instead of opening the camera when camera
            // permission is missing.
            if (!await PermissionHelper.CheckCameraPermission())
            {
                throw new CaltaRo1Exception("请开启拍照权限");
            }


            // Takes a medium-size photo at compression quality 50 without metadata, with the
            // watermark lines produced by PhotoWatermark.
            var photo = await LanvoBex.Mobile.Core.Helpers.MediaPicker.CapturePhotoAsync(new StoreCameraMediaOptions()
            {
                PhotoSize = PhotoSize.Medium,
                CompressionQuality = 50,
                SaveMetaData = false,
            }, PhotoWatermark);
            // Returns null when no photo comes back or its file doesn't exist, for example when
            // the capture was cancelled.
            if (photo is not null && File.Exists(photo.Path))
            {
                return new FileDto
                {
                    Url = ApiConstants.ConvertPathToLocalUri(photo.Path)
                };
            }
            return null;
        }
        /// <summary>
        /// 初始化Source地址
        /// </summary>
        /// <param name="source"></param>
        /// <param name="appendToken"></param>
        /// <param name="appendBearer"></param>
        public void InitSource(WebViewSource source, bool appendToken = true, bool appendBearer = true)
        {
            // Only absolute URL sources get the token. Other sources are assigned unchanged. The
            // token is skipped when the URL text already contains "token" anywhere.
            if (source is UrlWebViewSource  wSource && Uri.TryCreate(wSource.Url, UriKind.Absolute, out var result))
            {
                if (appendToken)
                {
                    if (AuthorizationServices.HadToken && !result.ToString().Contains("token"))
                    {
                        if (result.Query.IsNullOrEmpty() && !result.Fragment.Contains('?'))
                        {
                            // The string converts implicitly to a URL source. %20 is the encoded
                            // space after Bearer.
                            source = $"{result}?{(appendBearer ? "token=Bearer%20" : "token=")}{PreferenceService.Token}";
                        }
                        else
                        {
                            source = $"{result}&{(appendBearer ? "token=Bearer%20" : "token=")}{PreferenceService.Token}";
                        }

                    }
                }
            }

            this.Source = source;

        }

        /// <summary>
        /// 打开一个扫码界面
        /// </summary>
        /// <returns></returns>
        public async Task<string> OpenScanner()
        {
            var _resultSource = new TaskCompletionSource<string>();
            var page = new ProductScanPage();

            // Unsubscribes first so that a second scan result can't pop the page again. A call off
            // the main thread posts itself to the main thread, where the repeated unsubscribe does
            // nothing.
            async void OnScanResult(Result result)
            {
                page.OnScanResult -= OnScanResult;
                if (!MainThread.IsMainThread)
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        OnScanResult(result);
                    });
                    return;
                }

                // Removed before the pop so that the page's Disappearing event can't complete the
                // task with null before the scanned text is set.
                page.Disappearing -= OnDisappearing;
                await NavigationHelper.PopPageAsync(true);
                _resultSource.TrySetResult(result.Text);
            }

            // Runs when the scanner leaves without a result. It detaches both handlers so a later
            // scan event can't fire.
            void OnDisappearing(object sender, EventArgs e)
            {
                page.OnScanResult -= OnScanResult;
                page.Disappearing -= OnDisappearing;
                _resultSource.TrySetResult(null);
            }

            page.OnScanResult += OnScanResult;
            page.Disappearing += OnDisappearing;
            await NavigationHelper.PushPageAsync<ProductScanPage>(page);

            // Completes after a scan; if the user leaves the scanner another way this completes
            // with null.
            return await _resultSource.Task;
        }

        /// <summary>
        /// 拍照水印
        /// </summary>
        /// <returns></returns>
        public virtual string[] PhotoWatermark()
        {
            // By default no watermark lines are added. Derived pages override this to stamp
            // photos.
            return Array.Empty<string>();
        }
        /// <summary>
        /// 关闭之前执行
        /// </summary>
        /// <returns></returns>
        protected virtual Task HookClose()
        {
            // Runs before closing or going back through the hooked path. The default does nothing.
            return Task.CompletedTask;

        }

        /// <summary>
        /// 设置页面标题
        /// </summary>
        /// <param name="parmUrl">用户参数</param>
        public void SetPageTitle(string  parmUrl)
        {
            // Parses the parameter string into entries and uses the "title" entry as the page
            // title.
            var dictionary = NativeUrlHelper.GetParmDictionary(parmUrl);

            this.PageTitle = dictionary["title"];
        }
        /// <summary>
        /// 设置页面标题
        /// </summary>
        /// <param name="title">页面标题</param>
        public void NewPageTitle(string  title)
        {
            this.PageTitle = title;
        }

        public async Task SaveImageToGallery(string url)
        {
           // If permission is refused, the user sees an alert and nothing is downloaded.
           var saveImagePermission= await Permissions.RequestAsync<SaveMediaPermission>();
          if(saveImagePermission != PermissionStatus.Granted)
            {
                await DialogService.AlertAsync("请先开启相册访问权限");
                return;
            }

            // SaveToGallery only starts the download, so this method returns before the media is
            // saved.
            SaveToGallery(MediaFileType.Image, url);
        }
        public async Task SaveVideoToGallery(string url)
        {
          var saveImagePermission= await Permissions.RequestAsync<SaveMediaPermission>();
          if(saveImagePermission != PermissionStatus.Granted)
           {
                await DialogService.AlertAsync("请先开启相册访问权限");
               return;
           }
            SaveToGallery(MediaFileType.Video, url);
        }

        void SaveToGallery(MediaFileType type,string url)
        {
            // Records a product-manual view event when the current page is a product detail route.
            Track(WebUrl);
            Uri uri = new Uri(url);
            // A local file is saved only from the app's picture folders (e.g. a camera photo).
            if (uri.IsFile && !InformationCollection.QuestionnaireDetailViewModel.IsAppImagePath(uri.LocalPath))
            {
                DialogService.Toast("图片/视频下载失败");
                return;
            }
            // The file is named after the URL's last path segment, inside a download folder under
            // the app's cache directory.
            var fileName = uri.Segments.Last();
            string fileUri = Path.Combine(FileSystem.CacheDirectory,"download");
            if (!Directory.Exists(fileUri))
            {
                Directory.CreateDirectory(fileUri );

            }
            var file = Path.Combine(fileUri, fileName);
            using (var client = new WebClient())
            {
                // On a download error, the error is tracked and the user gets a toast. This path
                // returns before the delete at the end, so the delete does not run.
                client.DownloadFileCompleted += async (object sender, AsyncCompletedEventArgs args) =>
                {
                    if (args.Error != null)
                    {
                        args.Error.Track();
                       DialogService.Toast("图片/视频下载失败");            
                        return;
                    }

                    try
                    {
                        // Waits 500 ms after the download finishes before handing the file to the
                        // gallery.
                        await  Task.Delay(500);
                        await MediaGallery.SaveAsync(type, file);
                        DialogService.Toast("保存成功");
                    }
                    catch (Exception ex)
                    {
                        ex.Track();
                        DialogService.Toast("保存失败");
                    }
                    try
                    {
                        // The temporary copy is deleted whether or not the gallery save succeeded.
                        // Delete failures are ignored.
                        File.Delete(file);
                    }
                    catch
                    {
                    }                 
                };
                client.DownloadFileAsync(uri, file);
                
        
            }
        }


        /// <summary>
        /// Runs in the background. Every failure is swallowed so that tracking can never interrupt
        /// saving.
        /// </summary>
        async void Track(string url)
        {
            try
            {
                var uri = new Uri(url);
                if (uri.Fragment.StartsWith("#/product/detail", StringComparison.OrdinalIgnoreCase))
                {
                    // Takes the first id=digits in the whole URL, so .../#/product/detail?id=42
                    // gives 42. With no match, Value is empty, long.Parse throws, and the catch
                    // ends tracking silently.
                    var productId = Regex.Match(url, @"id=(\d+)").Groups[1].Value;
                    var props = await GetProductTrackProperties(long.Parse(productId));

                    // Sends the event with action_type "3" plus the properties looked up for that
                    // product.
                    EventTrack.New("ViewProductManual")
                        .Property("action_type", "3")
                        .Property(props)
                        .Track();
                }
            }
            catch
            {
            }
        }
    }
}
