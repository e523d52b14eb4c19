// Stand-in for Android.Webkit.CookieManager and CookieSyncManager: the web views' cookie store, cookies kept by the
// host of the address they were set for ("name=value; name2=value2" as GetCookie gives them back).
using System.Collections.Generic;
using System.Linq;
using Android.Content;

namespace Android.Webkit
{
    public class CookieManager : Java.Lang.Object
    {
        private readonly Dictionary<string, Dictionary<string, string>> _cookies = new Dictionary<string, Dictionary<string, string>>();
        private bool _accept = true;

        public static CookieManager Instance { get; } = new CookieManager();

        public void SetAcceptCookie(bool accept) => _accept = accept;

        public bool AcceptCookie() => _accept;

        /// <summary>Keeps the cookie ("name=value; attributes...") for the URL's host (or the domain given as URL).</summary>
        public void SetCookie(string url, string value)
        {
            if (!_accept || string.IsNullOrEmpty(value)) return;
            var pair = value.Split(';')[0];
            var equals = pair.IndexOf('=');
            var name = (equals >= 0 ? pair.Substring(0, equals) : pair).Trim();
            lock (_cookies)
            {
                var host = Host(url);
                if (!_cookies.TryGetValue(host, out var cookies)) _cookies[host] = cookies = new Dictionary<string, string>();
                cookies[name] = pair.Trim();
            }
        }

        /// <summary>The cookies for the URL's host and the domains above it, or null when there are none.</summary>
        public string GetCookie(string url)
        {
            var host = Host(url);
            lock (_cookies)
            {
                var found = _cookies.Where(c => host == c.Key || host.EndsWith("." + c.Key)).SelectMany(c => c.Value.Values).ToList();
                return found.Count > 0 ? string.Join("; ", found) : null;
            }
        }

        public void RemoveAllCookie()
        {
            lock (_cookies) _cookies.Clear();
        }

        /// <summary>The cookies are kept in memory, so there is nothing to write out.</summary>
        public void Flush()
        {
        }

        private static string Host(string url)
        {
            url ??= "";
            return (System.Uri.TryCreate(url, System.UriKind.Absolute, out var uri) && !string.IsNullOrEmpty(uri.Host) ? uri.Host : url.Trim('.', '/')).ToLowerInvariant();
        }
    }

    public sealed class CookieSyncManager : Java.Lang.Object
    {
        public static CookieSyncManager Instance { get; private set; }

        public static CookieSyncManager CreateInstance(Context context) => Instance ??= new CookieSyncManager();

        /// <summary>The cookie store lives in memory: nothing to sync.</summary>
        public void Sync()
        {
        }
    }
}
