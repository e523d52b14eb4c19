// Stand-in for Bumptech.Glide (Glide): loads a picture (a file path, a file, or encoded bytes) into an ImageView.
// The picture is decoded with SkiaSharp off the main thread, scaled as the request options say (fit-center or
// center-crop to the view), and set on the view on the main thread; the request listener hears of the load or its
// failure first (returning true keeps the view as it is). Nothing is cached.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Widget;
using Bumptech.Glide.Load;
using Bumptech.Glide.Load.Engine;
using Bumptech.Glide.Request;
using Bumptech.Glide.Request.Target;

namespace Bumptech.Glide
{
    /// <summary>How soon a load runs among others.</summary>
    public sealed class Priority : Java.Lang.Object
    {
        private readonly string _name;

        private Priority(string name) => _name = name;

        public static Priority Immediate { get; } = new Priority("IMMEDIATE");
        public static Priority High { get; } = new Priority("HIGH");
        public static Priority Normal { get; } = new Priority("NORMAL");
        public static Priority Low { get; } = new Priority("LOW");

        public override string ToString() => _name;
    }

    public static class Glide
    {
        public static RequestManager With(Context context) => new RequestManager(context);

        public static RequestManager With(AndroidX.Fragment.App.Fragment fragment) => new RequestManager(fragment.Context);

        public static RequestManager With(Android.Views.View view) => new RequestManager(view.Context);
    }

    public class RequestManager : Java.Lang.Object
    {
        internal RequestManager(Context context) => Context = context;

        public Context Context { get; }

        public RequestBuilder AsDrawable() => new RequestBuilder();

        public RequestBuilder AsBitmap() => new RequestBuilder();

        public RequestBuilder Load(string path) => AsDrawable().Load(path);

        public RequestBuilder Load(byte[] data) => AsDrawable().Load(data);
    }

    public class RequestBuilder : BaseRequestOptions
    {
        private object _model;
        private IRequestListener _listener;

        public RequestBuilder Apply(BaseRequestOptions options)
        {
            CopyFrom(options);
            return this;
        }

        public RequestBuilder Load(string path)
        {
            _model = path;
            return this;
        }

        public RequestBuilder Load(Java.IO.File file)
        {
            _model = file?.Path;
            return this;
        }

        public RequestBuilder Load(byte[] data)
        {
            _model = data;
            return this;
        }

        public new RequestBuilder CenterCrop() => (RequestBuilder)base.CenterCrop();

        public new RequestBuilder FitCenter() => (RequestBuilder)base.FitCenter();

        public RequestBuilder Listener(IRequestListener listener)
        {
            _listener = listener;
            return this;
        }

        /// <summary>Starts the load into the view; the view shows the picture on the main thread.</summary>
        public ITarget Into(ImageView view)
        {
            var target = new ImageViewTarget(view);
            var model = _model;
            var listener = _listener;
            var crop = Crop;
            var handler = new Handler(Looper.MainLooper);
            var errorId = ErrorId;
            if (PlaceholderId != 0) view?.SetImageResource(PlaceholderId);
            Task.Run(() =>
            {
                Bitmap bitmap = null;
                Exception error = null;
                try
                {
                    bitmap = Decode(model, crop ? view : null);
                    if (bitmap == null) error = new IOException("Can't decode " + Describe(model));
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                handler.Post(() =>
                {
                    var modelObject = model is string s ? (Java.Lang.Object)s : null;
                    if (bitmap == null)
                    {
                        var exception = new GlideException("Failed to load resource", error);
                        if (listener == null || !listener.OnLoadFailed(exception, modelObject, target, true))
                        {
                            if (errorId != 0) view?.SetImageResource(errorId);
                            else view?.SetImageDrawable(null);
                        }
                        return;
                    }
                    var drawable = new BitmapDrawable(view?.Context?.Resources, bitmap);
                    if (listener == null || !listener.OnResourceReady(drawable, modelObject, target, model is byte[] ? DataSource.Local : DataSource.DataDiskCache, true))
                    {
                        view?.SetScaleType(crop ? ImageView.ScaleType.CenterCrop : ImageView.ScaleType.FitCenter);
                        view?.SetImageDrawable(drawable);
                    }
                });
            });
            return target;
        }

        private static string Describe(object model) => model is byte[] bytes ? bytes.Length + " bytes" : model?.ToString() ?? "(null)";

        /// <summary>The picture, decoded (and cut to the view's shape for center-crop).</summary>
        private static Bitmap Decode(object model, ImageView cropTo)
        {
            byte[] data;
            switch (model)
            {
                case byte[] bytes: data = bytes; break;
                case string path when File.Exists(path): data = File.ReadAllBytes(path); break;
                default: return null;
            }
            var bitmap = BitmapFactory.DecodeByteArray(data, 0, data.Length, null);
            if (bitmap == null || cropTo == null || cropTo.Width <= 0 || cropTo.Height <= 0) return bitmap;
            var scale = Math.Max(cropTo.Width / (float)bitmap.Width, cropTo.Height / (float)bitmap.Height);
            var width = (int)Math.Min(bitmap.Width, Math.Round(cropTo.Width / scale));
            var height = (int)Math.Min(bitmap.Height, Math.Round(cropTo.Height / scale));
            return Bitmap.CreateBitmap(bitmap, (bitmap.Width - width) / 2, (bitmap.Height - height) / 2, width, height, null, true);
        }
    }
}

namespace Bumptech.Glide.Request
{
    public abstract class BaseRequestOptions : Java.Lang.Object
    {
        internal bool Crop { get; private set; }

        internal DiskCacheStrategy DiskCache { get; private set; } = DiskCacheStrategy.Automatic;

        public BaseRequestOptions SetDiskCacheStrategy(DiskCacheStrategy strategy)
        {
            DiskCache = strategy;
            return this;
        }

        public BaseRequestOptions CenterCrop()
        {
            Crop = true;
            return this;
        }

        public BaseRequestOptions FitCenter()
        {
            Crop = false;
            return this;
        }

        /// <summary>The picture shown while loading, and the one shown when the load fails (resource ids; 0 = none).</summary>
        internal int PlaceholderId { get; private set; }

        internal int ErrorId { get; private set; }

        internal int EncodeQualityValue { get; private set; } = 90;

        internal Priority PriorityValue { get; private set; } = Priority.Normal;

        internal int OverrideWidth { get; private set; } = -1;

        internal int OverrideHeight { get; private set; } = -1;

        internal Bumptech.Glide.Load.Resource.Bitmap.DownsampleStrategy DownsampleValue { get; private set; }

        public BaseRequestOptions Placeholder(int resourceId)
        {
            PlaceholderId = resourceId;
            return this;
        }

        public BaseRequestOptions Error(int resourceId)
        {
            ErrorId = resourceId;
            return this;
        }

        public BaseRequestOptions EncodeQuality(int quality)
        {
            EncodeQualityValue = quality;
            return this;
        }

        public BaseRequestOptions SetPriority(Priority priority)
        {
            PriorityValue = priority;
            return this;
        }

        public BaseRequestOptions Override(int size) => Override(size, size);

        public BaseRequestOptions Override(int width, int height)
        {
            OverrideWidth = width;
            OverrideHeight = height;
            return this;
        }

        public BaseRequestOptions Downsample(Bumptech.Glide.Load.Resource.Bitmap.DownsampleStrategy strategy)
        {
            DownsampleValue = strategy;
            return this;
        }

        internal void CopyFrom(BaseRequestOptions options)
        {
            if (options == null) return;
            Crop = options.Crop;
            DiskCache = options.DiskCache;
            PlaceholderId = options.PlaceholderId;
            ErrorId = options.ErrorId;
            EncodeQualityValue = options.EncodeQualityValue;
            PriorityValue = options.PriorityValue;
            OverrideWidth = options.OverrideWidth;
            OverrideHeight = options.OverrideHeight;
            DownsampleValue = options.DownsampleValue;
        }
    }

    public class RequestOptions : BaseRequestOptions
    {
        public new RequestOptions SetDiskCacheStrategy(DiskCacheStrategy strategy) => (RequestOptions)base.SetDiskCacheStrategy(strategy);

        public new RequestOptions CenterCrop() => (RequestOptions)base.CenterCrop();

        public new RequestOptions FitCenter() => (RequestOptions)base.FitCenter();

        public new RequestOptions Placeholder(int resourceId) => (RequestOptions)base.Placeholder(resourceId);

        public new RequestOptions Error(int resourceId) => (RequestOptions)base.Error(resourceId);

        public new RequestOptions EncodeQuality(int quality) => (RequestOptions)base.EncodeQuality(quality);

        public new RequestOptions SetPriority(Priority priority) => (RequestOptions)base.SetPriority(priority);

        public new RequestOptions Override(int size) => (RequestOptions)base.Override(size);

        public new RequestOptions Override(int width, int height) => (RequestOptions)base.Override(width, height);

        public new RequestOptions Downsample(Bumptech.Glide.Load.Resource.Bitmap.DownsampleStrategy strategy) => (RequestOptions)base.Downsample(strategy);
    }

    public interface IRequestListener
    {
        bool OnLoadFailed(GlideException p0, Java.Lang.Object p1, ITarget p2, bool p3);

        bool OnResourceReady(Java.Lang.Object p0, Java.Lang.Object p1, ITarget p2, DataSource p3, bool p4);
    }
}

namespace Bumptech.Glide.Request.Target
{
    public interface ITarget
    {
    }

    public class ImageViewTarget : Java.Lang.Object, ITarget
    {
        public ImageViewTarget(ImageView view) => View = view;

        public ImageView View { get; }
    }
}

namespace Bumptech.Glide.Load
{
    public sealed class DataSource : Java.Lang.Object
    {
        private DataSource(string name) => Name = name;

        public string Name { get; }

        public static DataSource Local { get; } = new DataSource("LOCAL");
        public static DataSource Remote { get; } = new DataSource("REMOTE");
        public static DataSource DataDiskCache { get; } = new DataSource("DATA_DISK_CACHE");
        public static DataSource ResourceDiskCache { get; } = new DataSource("RESOURCE_DISK_CACHE");
        public static DataSource MemoryCache { get; } = new DataSource("MEMORY_CACHE");
    }
}

namespace Bumptech.Glide.Load.Engine
{
    public sealed class DiskCacheStrategy : Java.Lang.Object
    {
        private DiskCacheStrategy(string name) => Name = name;

        public string Name { get; }

        public static DiskCacheStrategy All { get; } = new DiskCacheStrategy("ALL");
        public static DiskCacheStrategy None { get; } = new DiskCacheStrategy("NONE");
        public static DiskCacheStrategy Data { get; } = new DiskCacheStrategy("DATA");
        public static DiskCacheStrategy Resource { get; } = new DiskCacheStrategy("RESOURCE");
        public static DiskCacheStrategy Automatic { get; } = new DiskCacheStrategy("AUTOMATIC");
    }

    public class GlideException : Exception
    {
        public GlideException(string message, Exception cause = null) : base(message, cause)
        {
        }
    }
}

namespace Bumptech.Glide.Load.Resource.Bitmap
{
    /// <summary>How a picture larger than its target is scaled down when decoded.</summary>
    public class DownsampleStrategy : Java.Lang.Object
    {
        private readonly string _name;

        private DownsampleStrategy(string name) => _name = name;

        public static DownsampleStrategy FitCenter { get; } = new DownsampleStrategy("FIT_CENTER");
        public static DownsampleStrategy CenterInside { get; } = new DownsampleStrategy("CENTER_INSIDE");
        public static DownsampleStrategy CenterOutside { get; } = new DownsampleStrategy("CENTER_OUTSIDE");
        public static DownsampleStrategy AtMost { get; } = new DownsampleStrategy("AT_MOST");
        public static DownsampleStrategy AtLeast { get; } = new DownsampleStrategy("AT_LEAST");
        public static DownsampleStrategy None { get; } = new DownsampleStrategy("NONE");

        public override string ToString() => _name;
    }
}
