// Stand-in for Android.Webkit.WebChromeClient and the requests it is handed (geolocation, permissions, file
// choosing), with Android's defaults: a permission request is denied, no file chooser is shown.
using Android.Content.PM;
using Android.Runtime;
using Android.Views;

namespace Android.Webkit
{
    public class WebChromeClient : Java.Lang.Object
    {
        public interface ICustomViewCallback : IJavaObject
        {
            void OnCustomViewHidden();
        }

        /// <summary>What the page's file input asks for.</summary>
        public abstract class FileChooserParams : Java.Lang.Object
        {
        }

        public virtual void OnProgressChanged(WebView view, int newProgress)
        {
        }

        public virtual void OnShowCustomView(View view, ScreenOrientation requestedOrientation, ICustomViewCallback callback)
        {
        }

        public virtual void OnShowCustomView(View view, ICustomViewCallback callback)
        {
        }

        public virtual void OnHideCustomView()
        {
        }

        public virtual void OnGeolocationPermissionsShowPrompt(string origin, GeolocationPermissions.ICallback callback)
        {
        }

        public virtual void OnPermissionRequest(PermissionRequest request) => request?.Deny();

        public virtual bool OnShowFileChooser(WebView webView, IValueCallback filePathCallback, FileChooserParams fileChooserParams) => false;
    }

    public class GeolocationPermissions : Java.Lang.Object
    {
        public interface ICallback : IJavaObject
        {
            void Invoke(string origin, bool allow, bool retain);
        }
    }

    /// <summary>A page's request for device resources (microphone, camera): granted or denied once.</summary>
    public class PermissionRequest : Java.Lang.Object
    {
        public const string ResourceAudioCapture = "android.webkit.resource.AUDIO_CAPTURE";
        public const string ResourceVideoCapture = "android.webkit.resource.VIDEO_CAPTURE";

        private readonly string[] _resources;

        public PermissionRequest(Android.Net.Uri origin, string[] resources)
        {
            Origin = origin;
            _resources = resources ?? new string[0];
        }

        public Android.Net.Uri Origin { get; }

        /// <summary>The resources granted (null until granted; empty when denied).</summary>
        public string[] Granted { get; private set; }

        public string[] GetResources() => _resources;

        public void Grant(string[] resources) => Granted = resources ?? new string[0];

        public void Deny() => Granted = new string[0];
    }
}
