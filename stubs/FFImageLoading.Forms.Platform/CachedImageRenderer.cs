// Stand-in for FFImageLoading.Forms.Platform (Android): CachedImageRenderer shows a CachedImage in a CachedImageView.
// The element's source (a file, a stream, or an address) is loaded off the main thread and decoded (with Skia, as
// Android's BitmapFactory); the picture is set on the view on the main thread. An address is fetched over HTTP.
using System;
using System.ComponentModel;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Util;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace FFImageLoading.Forms.Platform
{
    public class CachedImageView : Android.Widget.ImageView
    {
        public CachedImageView(Context context) : base(context)
        {
        }

        public CachedImageView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class CachedImageRenderer : ViewRenderer<CachedImage, CachedImageView>
    {
        private static readonly HttpClient Http = new HttpClient();
        private int _loads;

        public CachedImageRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<CachedImage> e)
        {
            base.OnElementChanged(e);
            if (e.NewElement == null) return;
            if (Control == null) SetNativeControl(new CachedImageView(Context));
            LoadImage();
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            if (e.PropertyName == Image.SourceProperty.PropertyName) LoadImage();
        }

        /// <summary>Loads the element's source into the view; a newer load wins over one still running.</summary>
        private void LoadImage()
        {
            var source = Element?.Source;
            var view = Control;
            if (view == null) return;
            var load = Interlocked.Increment(ref _loads);
            var handler = new Handler(Looper.MainLooper);
            Task.Run(async () =>
            {
                Bitmap bitmap = null;
                try
                {
                    var data = await ReadAsync(source).ConfigureAwait(false);
                    if (data != null) bitmap = BitmapFactory.DecodeByteArray(data, 0, data.Length, null);
                }
                catch (Exception)
                {
                    bitmap = null;
                }
                handler.Post(() =>
                {
                    if (load == _loads) view.SetImageBitmap(bitmap);
                });
            });
        }

        private static async Task<byte[]> ReadAsync(ImageSource source)
        {
            switch (source)
            {
                case FileImageSource file when File.Exists(file.File):
                    return File.ReadAllBytes(file.File);
                case StreamImageSource stream:
                    using (var input = await stream.Stream(CancellationToken.None).ConfigureAwait(false))
                    using (var copy = new MemoryStream())
                    {
                        if (input == null) return null;
                        await input.CopyToAsync(copy).ConfigureAwait(false);
                        return copy.ToArray();
                    }
                case UriImageSource uri when uri.Uri != null:
                    return await Http.GetByteArrayAsync(uri.Uri).ConfigureAwait(false);
                default:
                    return null;
            }
        }
    }
}
