// Stand-in for AndroidX.WebKit.WebViewAssetLoader: maps the paths of a web view's requests to handlers that give
// their responses (the builder keeps each path prefix with its handler).
using System.Collections.Generic;
using Android.Runtime;
using Android.Webkit;

namespace AndroidX.WebKit
{
    public sealed class WebViewAssetLoader : Java.Lang.Object
    {
        private WebViewAssetLoader(IReadOnlyList<KeyValuePair<string, IPathHandler>> handlers) => Handlers = handlers;

        /// <summary>The path prefixes and their handlers, in the order they were added.</summary>
        public IReadOnlyList<KeyValuePair<string, IPathHandler>> Handlers { get; }

        public interface IPathHandler : IJavaObject
        {
            WebResourceResponse Handle(string path);
        }

        public sealed class Builder : Java.Lang.Object
        {
            private readonly List<KeyValuePair<string, IPathHandler>> _handlers = new List<KeyValuePair<string, IPathHandler>>();

            public Builder AddPathHandler(string path, IPathHandler handler)
            {
                _handlers.Add(new KeyValuePair<string, IPathHandler>(path, handler));
                return this;
            }

            public WebViewAssetLoader Build() => new WebViewAssetLoader(_handlers.ToArray());
        }
    }
}
