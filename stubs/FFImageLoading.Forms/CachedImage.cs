// Stand-in for FFImageLoading.Forms: CachedImage is a Xamarin.Forms Image, so its Source is what shows;
// the loading options are held as bindable properties, and the cache key of the shown source comes
// from CacheKeyFactory (or the source itself) and the transformations.
using System.Collections.Generic;
using System.Windows.Input;
using FFImageLoading.Cache;
using FFImageLoading.Work;
using Xamarin.Forms;

namespace FFImageLoading.Forms
{
    /// <summary>Gives the cache key of an image source; null means the default key.</summary>
    public interface ICacheKeyFactory
    {
        string GetKey(ImageSource imageSource, object bindingContext);
    }

    /// <summary>Converts "name" or "http://..." text into a file or uri image source.</summary>
    public class ImageSourceConverter : TypeConverter
    {
        public override object ConvertFromInvariantString(string value)
            => new Xamarin.Forms.ImageSourceConverter().ConvertFromInvariantString(value);
    }

    public class CachedImage : Image
    {
        public static readonly BindableProperty LoadingPlaceholderProperty =
            BindableProperty.Create(nameof(LoadingPlaceholder), typeof(ImageSource), typeof(CachedImage));

        public static readonly BindableProperty ErrorPlaceholderProperty =
            BindableProperty.Create(nameof(ErrorPlaceholder), typeof(ImageSource), typeof(CachedImage));

        public static readonly BindableProperty CacheTypeProperty =
            BindableProperty.Create(nameof(CacheType), typeof(CacheType), typeof(CachedImage), CacheType.All);

        public static readonly BindableProperty DownloadStartedCommandProperty =
            BindableProperty.Create(nameof(DownloadStartedCommand), typeof(ICommand), typeof(CachedImage), null);

        public static readonly BindableProperty FinishCommandProperty =
            BindableProperty.Create(nameof(FinishCommand), typeof(ICommand), typeof(CachedImage), null);

        public static readonly BindableProperty DownsampleToViewSizeProperty =
            BindableProperty.Create(nameof(DownsampleToViewSize), typeof(bool), typeof(CachedImage), false);

        public static readonly BindableProperty DownsampleWidthProperty =
            BindableProperty.Create(nameof(DownsampleWidth), typeof(double), typeof(CachedImage), 0d);

        public static readonly BindableProperty DownsampleHeightProperty =
            BindableProperty.Create(nameof(DownsampleHeight), typeof(double), typeof(CachedImage), 0d);

        public static readonly BindableProperty BitmapOptimizationsProperty =
            BindableProperty.Create(nameof(BitmapOptimizations), typeof(bool), typeof(CachedImage), false);

        public static readonly BindableProperty LoadingPriorityProperty =
            BindableProperty.Create(nameof(LoadingPriority), typeof(LoadingPriority), typeof(CachedImage), LoadingPriority.Normal);

        public static readonly BindableProperty RetryCountProperty =
            BindableProperty.Create(nameof(RetryCount), typeof(int), typeof(CachedImage), 3);

        public static readonly BindableProperty RetryDelayProperty =
            BindableProperty.Create(nameof(RetryDelay), typeof(int), typeof(CachedImage), 250);

        public static readonly BindableProperty CacheKeyFactoryProperty =
            BindableProperty.Create(nameof(CacheKeyFactory), typeof(ICacheKeyFactory), typeof(CachedImage));

        public static readonly BindableProperty TransformationsProperty =
            BindableProperty.Create(nameof(Transformations), typeof(List<ITransformation>), typeof(CachedImage),
                defaultValueCreator: _ => new List<ITransformation>());

        [TypeConverter(typeof(ImageSourceConverter))]
        public ImageSource LoadingPlaceholder
        {
            get => (ImageSource)GetValue(LoadingPlaceholderProperty);
            set => SetValue(LoadingPlaceholderProperty, value);
        }

        [TypeConverter(typeof(ImageSourceConverter))]
        public ImageSource ErrorPlaceholder
        {
            get => (ImageSource)GetValue(ErrorPlaceholderProperty);
            set => SetValue(ErrorPlaceholderProperty, value);
        }

        public CacheType CacheType
        {
            get => (CacheType)GetValue(CacheTypeProperty);
            set => SetValue(CacheTypeProperty, value);
        }

        /// <summary>Runs when a remote image starts to load.</summary>
        public ICommand DownloadStartedCommand
        {
            get => (ICommand)GetValue(DownloadStartedCommandProperty);
            set => SetValue(DownloadStartedCommandProperty, value);
        }

        /// <summary>Runs when loading of the current source has finished.</summary>
        public ICommand FinishCommand
        {
            get => (ICommand)GetValue(FinishCommandProperty);
            set => SetValue(FinishCommandProperty, value);
        }

        public bool DownsampleToViewSize
        {
            get => (bool)GetValue(DownsampleToViewSizeProperty);
            set => SetValue(DownsampleToViewSizeProperty, value);
        }

        public double DownsampleWidth
        {
            get => (double)GetValue(DownsampleWidthProperty);
            set => SetValue(DownsampleWidthProperty, value);
        }

        public double DownsampleHeight
        {
            get => (double)GetValue(DownsampleHeightProperty);
            set => SetValue(DownsampleHeightProperty, value);
        }

        public bool BitmapOptimizations
        {
            get => (bool)GetValue(BitmapOptimizationsProperty);
            set => SetValue(BitmapOptimizationsProperty, value);
        }

        public LoadingPriority LoadingPriority
        {
            get => (LoadingPriority)GetValue(LoadingPriorityProperty);
            set => SetValue(LoadingPriorityProperty, value);
        }

        public int RetryCount
        {
            get => (int)GetValue(RetryCountProperty);
            set => SetValue(RetryCountProperty, value);
        }

        public int RetryDelay
        {
            get => (int)GetValue(RetryDelayProperty);
            set => SetValue(RetryDelayProperty, value);
        }

        public ICacheKeyFactory CacheKeyFactory
        {
            get => (ICacheKeyFactory)GetValue(CacheKeyFactoryProperty);
            set => SetValue(CacheKeyFactoryProperty, value);
        }

        public List<ITransformation> Transformations
        {
            get => (List<ITransformation>)GetValue(TransformationsProperty);
            set => SetValue(TransformationsProperty, value);
        }

        /// <summary>The key the current source is cached under (null when nothing is cached).</summary>
        public string CacheKey { get; private set; }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == SourceProperty.PropertyName || propertyName == CacheKeyFactoryProperty.PropertyName)
                CacheCurrentSource();
            if (propertyName == SourceProperty.PropertyName && Source != null)
            {
                // The source is shown as it is, so loading finishes at once.
                if (Source is UriImageSource)
                    DownloadStartedCommand?.Execute(null);
                FinishCommand?.Execute(null);
            }
        }

        private void CacheCurrentSource()
        {
            var source = Source;
            CacheKey = null;
            if (source == null || CacheType == CacheType.None)
                return;
            var key = CacheKeyFactory?.GetKey(source, BindingContext) ?? DefaultKey(source);
            if (Transformations != null)
                foreach (var transformation in Transformations)
                    key += ";" + transformation.Key;
            CacheKey = key;
        }

        private static string DefaultKey(ImageSource source) => source switch
        {
            FileImageSource file => file.File,
            UriImageSource uri => uri.Uri?.OriginalString,
            _ => null
        };
    }
}
