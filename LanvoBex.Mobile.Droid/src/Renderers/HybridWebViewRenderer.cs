/*
 * Hosts a Xamarin.Forms web view on Android and extends it with custom headers, cookie syncing, a
 * local file scheme, full-screen video, page permissions, camera uploads and a JavaScript bridge.
 * The renderer keeps the native control and holds a disposal flag and a Container. The nested page
 * client and chrome client each keep a reference to the renderer and read that state from it.
 * Addresses using the localx scheme take two paths: LoadLocalPath maps them to bundled asset
 * pages, while ShouldInterceptRequest serves localx resource requests from files in the app's own
 * folders, with byte-range support. Container must be set before a page enters full screen,
 * because the video view is added to it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using Android.Net;
using Android.Net.Http;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using AndroidX.Core.Content;
using Java.Interop;
using Java.IO;
using Java.Util.Concurrent;
using Microsoft.Extensions.Logging;
using Plugin.Media.Abstractions;
using Xamarin.Forms;
using Task = System.Threading.Tasks.Task;

using Activity = Android.App.Activity;
using AWebView = Android.Webkit.WebView;
using EnumMessage = Xamarin.Forms.WebNavigationEvent;
using Exception = System.Exception;
using File = System.IO.File;
using Point = Xamarin.Forms.Point;
using Uri = System.Uri;
using View = Android.Views.View;
using WebView = Xamarin.Forms.WebView;
using Path = System.IO.Path;
using Stream = System.IO.Stream;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Controls.HyBrid;
using LanvoBex.Mobile.Droid;
using LanvoBex.Mobile.Droid.Extension;
using LanvoBex.Mobile.Droid.Renderers;

using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Logging;
using Android.Runtime;

namespace LanvoBex.Mobile.Droid.Renderers
{
    /// <summary>
    /// Renders HybridWebView elements and acts as the delegate for loading with headers and for
    /// loading local paths.
    /// </summary>
    public class HybridWebViewRenderer : Xamarin.Forms.Platform.Android.WebViewRenderer, IWebViewHeaderDelegate, IWebLocalDelegate
    {
        /// <summary>
        /// Set only when Dispose runs with disposing true; the page client checks it so error
        /// callbacks that arrive after the control is destroyed do nothing.
        /// </summary>
        private bool _isdisposed = false;
        public HybridWebViewRenderer(Context context) : base(context)
        {

        }

        //重写我们的加载方法，方便携带自定义header访问
        public void LoadUrl(string url, IDictionary<string, string> headers)
        {
            // SendNavigatingCanceled raises Navigating first, so a handler that cancels stops the
            // load and the headers are never sent.
            if (!SendNavigatingCanceled(url))
                Control.LoadUrl(url, headers);
        }

        /// <summary>
        /// Parent layout that receives the full-screen video view; the chrome client adds to it and
        /// removes from it without a null check.
        /// </summary>
        public FrameLayout Container { get; set; }

        /// <summary>
        /// Runs the script text of the event directly and ignores its result, since no callback is
        /// passed.
        /// </summary>
        private void HybridWebViewOnJsOnlyRequested(object sender, string e)
        {
            Control?.EvaluateJavascript(e, null);
        }

        /// <summary>
        /// Sets window.jsBridge.preventNavigation in the page; bool.ToString gives "True" or
        /// "False", and lowering it makes a valid JavaScript literal.
        /// </summary>
        internal async void InjectPreventSwitchPage()
        {
            Control?.EvaluateJavascript(
                "javascript:window.jsBridge.preventNavigation=" +
                (Element as HybridWebView)?.PreventNavigation.ToString().ToLower(), null);
        }

        /// <summary>
        /// Acts only when the cookie store already holds cookies for the target URL, so the store
        /// is written out before the page that needs it loads.
        /// </summary>
        private void Element_Navigating(object sender, WebNavigatingEventArgs e)
        {
            if (!String.IsNullOrEmpty((CookieManager.Instance.GetCookie(e.Url))))
            {
                // Lollipop and later flush the CookieManager directly, while older versions fall
                // back to CookieSyncManager.
                if (Android.OS.Build.VERSION.SdkInt >= Android.OS.BuildVersionCodes.Lollipop)
                {
                    CookieManager.Instance.Flush();
                    e.Cancel = true;
                    // Cancels the current navigation and starts the same URL again 50 ms later,
                    // after the flush.
                    Control.PostDelayed(() => { Control.LoadUrl(e.Url); }, 50);
                }
                else
                {
                    CookieSyncManager.CreateInstance(Android.App.Application.Context);
                    CookieSyncManager.Instance.Sync();
                }
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            // Only a change to WebCookies resyncs the store; every other property is left to the
            // base renderer.
            if (string.Equals(e.PropertyName, nameof(HybridWebView.WebCookies)))
            {
                SyncCookies(Element);
            }
        }

        /// <summary>
        /// Replaces the whole cookie store with the element's WebCookies, and a null list leaves
        /// the store as it is.
        /// </summary>
        private void SyncCookies(WebView Element)
        {
            if (Element is LanvoBex.Mobile.Core.Controls.HybridWebView extendWebView)
            {
                var cookies = extendWebView?.WebCookies;
                if (cookies != null)
                {
                    var domainCookies = cookies;
                    var cookieManager = CookieManager.Instance;
                    cookieManager.SetAcceptCookie(true);
                    // Clears the store first so it mirrors WebCookies exactly; an empty list
                    // therefore leaves no cookies at all.
                    cookieManager.RemoveAllCookie();
                    domainCookies.ForEach((cookie) =>
                    {
                        for (var i = 0; i < cookie.Cookies.Count; i++)
                        {
                            // Each cookie is keyed by its domain and written as its string form
                            // plus explicit domain and path attributes, for example a cookie on
                            // "a.com" with path "/" gets ";domain=a.com;path=/" appended.
                            cookieManager.SetCookie(cookie.Cookies[i].Domain,
                                cookie.Cookies[i] + ";domain=" + cookie.Cookies[i].Domain + ";path=" +
                                cookie.Cookies[i].Path);
                        }
                    });
                    cookieManager.AcceptCookie();
                    cookieManager.Flush();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The base dispose runs first; afterwards the JsOnlyRequested handler is detached and
            // the native WebView destroyed.
            base.Dispose(disposing);

            if (disposing)
            {
                if (Element is HybridWebView extendWebView)
                {
                    extendWebView.JsOnlyRequested -= HybridWebViewOnJsOnlyRequested;
                }

                Control?.Destroy();
                // Raised last so the page client ignores any late error callbacks once the control
                // is gone.
                _isdisposed = true;
            }
        }

        /// <summary>
        /// Scheme name compared case-sensitively, both in LoadLocalPath and in request
        /// interception.
        /// </summary>
        private const string LocalXScheme = "localx";

        /// <summary>
        /// Null or empty paths are ignored; any scheme other than localx goes to the one-argument
        /// LoadUrl unchanged.
        /// </summary>
        public void LoadLocalPath(string path)
        {
            if (string.IsNullOrEmpty(path))
                return;
            // new Uri needs an absolute address, so a relative path throws here.
            var uri = new Uri(path);
            if (!string.Equals(uri.Scheme, LocalXScheme))
            {
                LoadUrl(path);
                return;
            }

            string url = "file:///android_asset/web/" + uri.Host + uri.LocalPath + "index.html" + uri.Query + uri.Fragment;
            LoadUrl(url);
        }

        /// <summary>
        /// JNI peer information for the Java WebResourceResponse class, used to call its
        /// six-argument constructor directly when building a 206 response.
        /// </summary>
        private static readonly JniPeerMembers _WebRespmembers = new XAPeerMembers("android/webkit/WebResourceResponse", typeof(Android.Webkit.WebResourceResponse));

        /// <summary>
        /// Page client that reports finished pages to the element, drops error callbacks after
        /// disposal and serves localx requests from disk.
        /// </summary>
        public class WebViewClientExtension : Xamarin.Forms.Platform.Android.FormsWebViewClient
        {
            private HybridWebView _hybirdWebView;
            private HybridWebViewRenderer _renderer;

            public WebViewClientExtension(HybridWebView hybirdWebView,
                HybridWebViewRenderer render) : base(render)
            {
                _hybirdWebView = hybirdWebView;
                _renderer = render;
            }

            public override void OnPageStarted(AWebView view, string url, Bitmap favicon)
            {
                base.OnPageStarted(view, url, favicon);
            }

            /// <summary>
            /// Re-applies the preventNavigation flag on every finished page, because each page load
            /// gives the page a fresh window object.
            /// </summary>
            public override void OnPageFinished(AWebView view, string url)
            {
                _renderer.InjectPreventSwitchPage();
                // Completion is reported as a Refresh that succeeded; a null url becomes an empty
                // source URL, while the raw url is still passed as the address.
                var args = new WebNavigatedEventArgs(EnumMessage.Refresh,
                    new UrlWebViewSource
                    {
                        Url = url ?? ""
                    },
                    url,
                    WebNavigationResult.Success);
                _renderer.ElementController.SendNavigated(args);
            }

            public override void OnReceivedSslError(AWebView view, SslErrorHandler handler, SslError error)
            {
                base.OnReceivedSslError(view, handler, error);
            }

            protected override void Dispose(bool disposing)
            {
                base.Dispose(disposing);
            }

            public override void OnReceivedError(AWebView view, ClientError errorCode, string description, string failingUrl)
            {
                // Returns early after disposal so the base handler never touches a destroyed
                // control.
                if (_renderer._isdisposed)
                    return;
                base.OnReceivedError(view, errorCode, description, failingUrl);
            }

            public override void OnReceivedError(AWebView view, IWebResourceRequest request, WebResourceError error)
            {
                if (_renderer._isdisposed)
                    return;
                base.OnReceivedError(view, request, error);
            }

            /// <summary>
            /// Only localx requests are handled here; everything else, and every localx request
            /// that cannot be served, goes to the base client.
            /// </summary>
            public override unsafe WebResourceResponse ShouldInterceptRequest(AWebView view, IWebResourceRequest request)
            {
                if (request?.Url != null && string.Equals(request.Url.Scheme, LocalXScheme))
                {
                    // Only the path part of the URL is used, and it is checked against the allowed
                    // folders; a disallowed path comes back null.
                    string filePath = LocalXFilePath(request.Url.Path);
                    Logger.Debug("拦截到 localx 请求: {Path}", filePath);

                    // A null path or a missing file logs a warning and falls through to the base
                    // client.
                    if (!string.IsNullOrEmpty(filePath) && System.IO.File.Exists(filePath))
                    {
                        try
                        {
                            string contentType = filePath.MimeType();
                            long fileSize = new FileInfo(filePath).Length;

                            Logger.Debug("文件信息 - 路径: {Path}, MIME: {MimeType}, 大小: {Size}",
                                       filePath, contentType, fileSize);

                            // HTTP Range 请求处理
                            var rangeHeader = request.RequestHeaders?.ContainsKey("Range") == true
                                ? request.RequestHeaders["Range"]
                                : null;

                            // Only headers of the form "bytes=start-end" or "bytes=start-" are
                            // parsed. A suffix range such as "bytes=-500" has an empty start, so
                            // long.Parse throws and the outer catch logs it and hands the request
                            // to the base client.
                            if (!string.IsNullOrEmpty(rangeHeader) && rangeHeader.StartsWith("bytes="))
                            {
                                // "bytes=" is six characters, so Substring(6) leaves "start-end".
                                // For a 1000-byte file, "bytes=100-" gives start 100 and end 999.
                                var range = rangeHeader.Substring(6).Split('-');
                                long start = long.Parse(range[0]);
                                long end = range.Length > 1 && !string.IsNullOrEmpty(range[1])
                                    ? long.Parse(range[1])
                                    : fileSize - 1;

                                // Inclusive byte count; in the example 999 - 100 + 1 = 900. The
                                // value is only logged and is not sent as a header.
                                long contentLength = end - start + 1;

                                Logger.Debug("Range 请求 - Start: {Start}, End: {End}, ContentLength: {Length}", start, end, contentLength);

                                // 创建流
                                var fileStream = new Java.IO.FileInputStream(filePath);
                                // The Java stream is moved to the first requested byte, so the
                                // response body begins at start.
                                fileStream.Skip(start);

                                var headers = new Dictionary<string, string>
                                {
                                    { "Accept-Ranges", "bytes" },
                                    { "Content-Range", $"bytes {start}-{end}/{fileSize}" }
                                };

                                try
                                {
                                    // Uses the non-public handle constructor to create a managed
                                    // WebResourceResponse that has no Java object yet; the real
                                    // Java instance is created and attached below.
                                    var constructor = typeof(WebResourceResponse).GetConstructor(
                                        BindingFlags.NonPublic | BindingFlags.Instance,
                                        null,
                                        new Type[] { typeof(IntPtr), typeof(JniHandleOwnership) },
                                        null);

                                    if (constructor != null)
                                    {
                                        // A zero handle with DoNotTransfer gives an empty wrapper,
                                        // which SetHandle later binds to the newly created Java
                                        // object.
                                        var response = constructor.Invoke(new object[] { IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer }) as Android.Webkit.WebResourceResponse;

                                        if (response != null)
                                        {

                                            var mimeTypeJni = JNIEnv.NewString(contentType);
                                            var encodingJni = IntPtr.Zero;
                                            var reasonJni = JNIEnv.NewString("Partial Content");
                                            // Converts the managed values to JNI local references
                                            // for the constructor call; a zero pointer stands for
                                            // a null encoding.
                                            var headersJni = JavaDictionary<string, string>.ToLocalJniHandle(headers);
                                            var streamJni = JNIEnv.ToLocalJniHandle(fileStream);

                                            try
                                            {
                                                // Arguments for the Java constructor in signature
                                                // order: MIME type, encoding, status 206, reason
                                                // phrase, header map and input stream.
                                                Java.Interop.JniArgumentValue* setHandleParams = stackalloc Java.Interop.JniArgumentValue[6];
                                                setHandleParams[0] = new Java.Interop.JniArgumentValue(mimeTypeJni);
                                                setHandleParams[1] = new Java.Interop.JniArgumentValue(encodingJni);
                                                setHandleParams[2] = new Java.Interop.JniArgumentValue(206);
                                                setHandleParams[3] = new Java.Interop.JniArgumentValue(reasonJni);
                                                setHandleParams[4] = new Java.Interop.JniArgumentValue(headersJni);
                                                setHandleParams[5] = new Java.Interop.JniArgumentValue(streamJni);

                                                var setHandleMethod = response.GetType().GetMethod("SetHandle",
                                                    BindingFlags.NonPublic | BindingFlags.Instance,
                                                    null,
                                                    new Type[] { typeof(IntPtr), typeof(JniHandleOwnership) },
                                                    null);

                                                if (setHandleMethod != null)
                                                {
                                                    // StartCreateInstance allocates the Java object.
                                                    // SetHandle then binds its handle to the wrapper,
                                                    // and TransferLocalRef hands ownership of that local
                                                    // reference to the wrapper.
                                                    setHandleMethod.Invoke(response, new object[]
                                                    {
                                                    _WebRespmembers.InstanceMethods.StartCreateInstance(
                                                    "(Ljava/lang/String;Ljava/lang/String;ILjava/lang/String;Ljava/util/Map;Ljava/io/InputStream;)V",
                                                    response.GetType(),
                                                    setHandleParams).Handle,
                                                    JniHandleOwnership.TransferLocalRef
                                                    });

                                                    // Runs the constructor on the object that is now
                                                    // bound, completing the 206 response that is
                                                    // returned to the WebView.
                                                    _WebRespmembers.InstanceMethods.FinishCreateInstance(
                                                    "(Ljava/lang/String;Ljava/lang/String;ILjava/lang/String;Ljava/util/Map;Ljava/io/InputStream;)V",
                                                    response,
                                                    setHandleParams);
                                                    return response;
                                                }
                                            }
                                            finally
                                            {
                                                // Frees the local references whether or not
                                                // construction succeeded; the Java objects they
                                                // pointed to stay reachable through the response.
                                                JNIEnv.DeleteLocalRef(mimeTypeJni);
                                                JNIEnv.DeleteLocalRef(encodingJni);
                                                JNIEnv.DeleteLocalRef(reasonJni);
                                                JNIEnv.DeleteLocalRef(headersJni);
                                                JNIEnv.DeleteLocalRef(streamJni);
                                                // Keeps the managed header map and stream alive
                                                // until the JNI calls that used their handles have
                                                // finished.
                                                GC.KeepAlive(headers);
                                                GC.KeepAlive(fileStream);
                                            }
                                        }
                                    }
                                }
                                catch
                                {
                                }
                            }

                            // 普通请求，返回完整文件
                            Logger.Debug("普通请求，返回完整文件");
                            // Fallback for requests without a usable range, and for a range
                            // response that could not be built (the empty catch above ends up
                            // here), sending the whole file with status 200.
                            var normalHeaders = new Dictionary<string, string>
                {
                    { "Accept-Ranges", "bytes" },
                    { "Content-Length", fileSize.ToString() }
                };

                            // The stream opened here is handed to the response, which reads it for
                            // the WebView.
                            return new WebResourceResponse(
                                contentType,
                                null,
                                200,
                                "OK",
                                normalHeaders,
                                System.IO.File.OpenRead(filePath)
                            );
                        }
                        catch (Exception ex)
                        {
                            // Any failure while reading the file or building a response is logged,
                            // and the request then goes to the base client.
                            Logger.Error(ex, "加载本地视频文件失败: {Path}", filePath);
                        }
                    }
                    else
                    {
                        Logger.Warn("文件不存在或路径为空: {Path}", filePath);
                    }
                }

                return base.ShouldInterceptRequest(view, request);
            }

            /// <summary>
            /// localx 只打开应用自己的文件夹里的文件：外部文件目录（相机照片、所选文件）与 offline（离线图片）；
            /// 其外的路径（数据库、配置等）得到 null。
            /// </summary>
            private string LocalXFilePath(string path)
            {
                if (string.IsNullOrEmpty(path))
                    return null;
                // GetFullPath resolves ".." segments first, so "/…/files/../databases/a.db" is
                // checked by where it really points and is rejected.
                var fullPath = Path.GetFullPath(path);
                var folders = new[] { _renderer.Context?.GetExternalFilesDir(null)?.Path, LanvoBex.Mobile.Core.Constants.DownloadDataPath };
                // Each folder gets a trailing slash before the prefix test, so folder
                // "/data/files" does not match "/data/files2/a"; null or empty folders are
                // skipped, and the comparison is ordinal and case-sensitive.
                return folders.Any(f => !string.IsNullOrEmpty(f) && fullPath.StartsWith(Path.GetFullPath(f + "/"), StringComparison.Ordinal)) ? fullPath : null;
            }

            public override bool ShouldOverrideUrlLoading(AWebView view, IWebResourceRequest request)
            {
                return base.ShouldOverrideUrlLoading(view, request);
            }

            public override bool ShouldOverrideUrlLoading(AWebView view, string url)
            {
                return base.ShouldOverrideUrlLoading(view, url);
            }
        }

        /// <summary>
        /// Chrome client that forwards progress, shows full-screen video in the renderer's
        /// Container, answers location and microphone prompts, and replaces the file chooser with
        /// the camera.
        /// </summary>
        public class HybirdWebChromeClient : Xamarin.Forms.Platform.Android.FormsWebChromeClient
        {
            private HybridWebView _webView;
            private HybridWebViewRenderer _renderer;
            // Full-support for WebView full-screen

            private WebChromeClient.ICustomViewCallback _fullCallback;
            private ScreenOrientation _fullOrientation;
            /// <summary>
            /// Non-null while a full-screen view is shown; it is the guard both for showing a
            /// second view and for hiding.
            /// </summary>
            private View _fullScreenView;
            public HybirdWebChromeClient(HybridWebViewRenderer renderer, HybridWebView webView)
            {
                _webView = webView;
                _renderer = renderer;

            }

            public override void OnProgressChanged(AWebView view, int newProgress)
            {
                // Sends the 0–100 progress value to the element before the base handling.
                _webView?.SendProgress(newProgress);

                base.OnProgressChanged(view, newProgress);
            }

            public override void OnShowCustomView(View view, ScreenOrientation requestedOrientation, WebChromeClient.ICustomViewCallback callback)
            {

            }
            public override void OnShowCustomView(View view, WebChromeClient.ICustomViewCallback callback)
            {
                // If a custom view is already showing, the new one is dismissed at once through
                // its callback instead of stacking a second view.
                if (_fullScreenView != null)
                {
                    callback?.OnCustomViewHidden();
                    return;
                }

                if (view != null)
                {
                    // Hides the window's system bars, lifts any orientation lock so video can
                    // rotate, hides the WebView and adds the video view to Container filling it.
                    _fullScreenView = view;
                    // 设置为全屏显示
                    if (_renderer.Context is Activity activity)
                    {
                        activity.Window?.AddFlags(WindowManagerFlags.Fullscreen);
                        activity.RequestedOrientation = ScreenOrientation.Unspecified;
                    }
                    // 隐藏WebView
                    _renderer.Control.Visibility = ViewStates.Gone;

                    // 全屏显示video
                    _renderer.Container.AddView(view, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
                    // Tells the element that full screen began, after the view is already in
                    // place.
                    _webView.SendFullScreenChanged(true);
                }

                // Kept so OnHideCustomView can tell the page that the custom view is gone.
                _fullCallback = callback;
                base.OnShowCustomView(view, callback);
            }
            public override void OnHideCustomView()
            {
                // Undoes the full-screen steps only if a view was shown, so a second hide call
                // changes no layout.
                if (_fullScreenView != null)
                {
                    if (_renderer.Context is Activity activity)
                    {
                        activity.Window?.ClearFlags(WindowManagerFlags.Fullscreen);

                        // Orientation is set to Portrait on exit rather than to any value saved on
                        // entry.
                        activity.RequestedOrientation = ScreenOrientation.Portrait;
                    }
                    // 从视图结构中移出视频布局，并显示WebView
                    _renderer.Container.RemoveView(_fullScreenView);
                    _renderer.Control.Visibility = ViewStates.Visible;
                    _fullScreenView = null;
                    _webView.SendFullScreenChanged(false);
                }
                // The stored callback is told the view was hidden even when no full-screen view
                // was shown.
                _fullCallback?.OnCustomViewHidden();
                base.OnHideCustomView();
            }

            public override void OnGeolocationPermissionsShowPrompt(string origin, GeolocationPermissions.ICallback callback)
            {
                // Answers every location prompt with allow true and retain true, so the origin is
                // not asked again.
                if (callback != null)
                    callback.Invoke(origin, true, true);
            }
            public override async void OnPermissionRequest(PermissionRequest request)
            {
                // Only microphone requests are handled here; other resources follow the base
                // behavior.
                if (request?.GetResources()?.Contains(PermissionRequest.ResourceAudioCapture) == true)
                {
                    // If the app already holds RECORD_AUDIO, every resource in the request is
                    // granted without asking again.
                    if (ContextCompat.CheckSelfPermission(_renderer.Context, Android.Manifest.Permission.RecordAudio) == (int)Android.Content.PM.Permission.Granted)
                    {
                        request.Grant(request.GetResources());
                    }
                    else
                    {
                        // Otherwise the app asks for the permission, and the page request is
                        // granted or denied on the result.
                        var granted = await PermissionHelper.CheckAudioRecordPermission(true);
                        if (!granted)
                            request.Deny();
                        else
                            request.Grant(request.GetResources());
                    }

                }
                else
                {
                    base.OnPermissionRequest(request);
                }

            }

            public override bool OnShowFileChooser(AWebView webView, IValueCallback filePathCallback,
                FileChooserParams fileChooserParams)
            {
                // 显示自定义的上传文件界面（比如调出系统相机或相册等）
                ShowFileChooser(webView.Context, filePathCallback);
                // Returning true means this client must answer filePathCallback itself, which
                // ShowFileChooser does; fileChooserParams are not used, so the camera is always
                // opened.
                return true;
            }

            /// <summary>
            /// 打开本地文件
            /// </summary>
            /// <param name="context"></param>
            /// <param name="filePathCallback"></param>
            private async void ShowFileChooser(Context context, IValueCallback filePathCallback)
            {
                // Each outcome answers the callback: the photo URI on success, and an empty array
                // on denial, cancel or error, so the page's chooser finishes.
                try
                {
                    // Without camera permission a short toast is shown and an empty selection is
                    // returned.
                    if (!await PermissionHelper.CheckCameraPermission(true))
                    {
                        Toast.MakeText(Android.App.Application.Context, "拍照需要您开启摄像头权限",ToastLength.Short)?.Show();
                        // The empty URI array means nothing was chosen.
                        filePathCallback?.OnReceiveValue((Java.Lang.Object)new Android.Net.Uri[0]);
                        return;
                    }
                    // Takes a full-quality photo that is rotated upright and not saved to the
                    // album.
                    var photo = await MediaPicker.CapturePhotoAsync(new StoreCameraMediaOptions()
                    {
                        SaveToAlbum = false,
                        RotateImage = true,
                        CompressionQuality = 100
                    });
                    // A missing result or empty path, such as when the user cancels, becomes an
                    // empty selection.
                    if (!String.IsNullOrEmpty(photo?.Path))
                    {
                        filePathCallback?.OnReceiveValue((Java.Lang.Object)new Android.Net.Uri[] { Android.Net.Uri.FromFile(new Java.IO.File(photo.Path)) });
                    }
                    else
                    {
                        filePathCallback?.OnReceiveValue((Java.Lang.Object)new Android.Net.Uri[0]);
                    }
                }
                catch (Exception)
                {
                    filePathCallback?.OnReceiveValue((Java.Lang.Object)new Android.Net.Uri[0]);
                }
            }
        }

        /// <summary>
        /// Object exposed to page scripts; its calls are forwarded to the element's
        /// NativeEventHandler.
        /// </summary>
        public class JSBridge : Java.Lang.Object
        {
            /// <summary>
            /// A weak reference, so the Java-side bridge does not keep the Forms element alive;
            /// once the element is collected, messages are dropped.
            /// </summary>
            private readonly WeakReference<HybridWebView> extendWebView;

            public JSBridge(HybridWebView hybridWebView) =>
                extendWebView = new WeakReference<HybridWebView>(hybridWebView);

            /// <summary>
            /// Export gives the Java method name and JavascriptInterface makes it callable from
            /// page scripts.
            /// </summary>
            [Export("invokeNativeMethod"), JavascriptInterface]
            public void InvokeNativeMethod(string data, string callback)
            {
                Logger.Debug("收到JsBridge消息: {Data}", data);

                // The event is raised only while the element still exists, passing the raw data
                // and the callback name unchanged.
                if (extendWebView != null && extendWebView.TryGetTarget(out var webview))
                {
                    webview.NativeEventHandler?.Invoke(webview, new NativeProcessorEventArg(data, callback));
                }
            }
        }
    }

    /// <summary>
    /// Java InputStream over a .NET Stream that stops the buffered reads after maxLength bytes; it
    /// owns the underlying stream and disposes it.
    /// </summary>
    public class LimitedStream : Java.IO.InputStream
    {
        private readonly Stream _baseStream;
        private readonly long _maxLength;
        private long _position;

        public LimitedStream(Stream baseStream, long maxLength)
        {
            _baseStream = baseStream ?? throw new ArgumentNullException(nameof(baseStream));
            _maxLength = maxLength;
            _position = 0;
        }

        /// <summary>
        /// Reports the whole length of the underlying stream, cast to int.
        /// </summary>
        public override int Available() => (int)_baseStream.Length;

        public override int Read()
        {
            return _baseStream.ReadByte();
        }


        public override int Read(byte[] bytes)
        {
            return Read(bytes, 0, bytes.Length);
        }

        public override int Read(byte[]? buffer, int offset, int count)
        {
            // Once maxLength bytes have been read, -1 signals end of stream to Java callers.
            if (_position >= _maxLength)
                return -1;

            // Caps each read at the bytes left. With maxLength 100, position 90 and count 64, at
            // most 10 bytes are read, and the next call returns -1.
            int bytesToRead = (int)Math.Min(count, _maxLength - _position);
            if (buffer == null)
                return 0;
            // The position advances by the bytes actually read, which can be fewer than requested.
            int bytesRead = _baseStream.Read(buffer, offset, bytesToRead);
            _position += bytesRead;
            return bytesRead;
        }

        public override void Reset()
        {
            _baseStream.Seek(0, SeekOrigin.Begin); // 重置到流的起始位置
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Disposing the wrapper also disposes the wrapped stream.
                _baseStream?.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
