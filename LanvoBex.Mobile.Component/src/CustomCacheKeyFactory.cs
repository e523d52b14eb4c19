/*
 * Builds FFImageLoading cache keys from an image source. A file image is keyed by its file path
 * and a URI image by its address with any query string cut off, while stream images and other
 * sources get null.
 */
using System;

using FFImageLoading.Forms;

using Xamarin.Forms;

namespace LanvoBex.Mobile.Component
{
    public class CustomCacheKeyFactory : ICacheKeyFactory
    {
        public string GetKey(ImageSource imageSource, object bindingContext)
        {
            switch (imageSource)
            {
                // The bindingContext argument can be used to check some other property of the viewmodel.
                case FileImageSource fileImage:
                    return fileImage.File;

                case StreamImageSource streamImage:
                    return null;

                case UriImageSource uriImage:
                    return GetKey(uriImage.Uri?.OriginalString);
            }
            return null;
        }

        private static string GetKey(string url)
        {
            if (string.IsNullOrEmpty(url))
                return string.Empty;

            // A '?' at index 0 leaves the string whole; otherwise the query is dropped, so
            // 'img/a.png?v=3' becomes 'img/a.png' and every query variant of one address shares a
            // cache key.
            int pos = url.IndexOf("?", StringComparison.InvariantCulture);
            return pos > 0 ? url.Remove(pos) : url;
        }
    }
}
