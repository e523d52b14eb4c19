// Stand-in for the platform services of Xamarin.Forms.Platform.Android: work goes to the main thread's looper,
// timers run there, text is measured by a rule of thumb (the screen is text), the browser prints the address.
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    internal sealed class AndroidPlatformServices : IPlatformServices
    {
        static readonly HttpClient Http = new HttpClient();

        readonly Context _context;
        Handler _handler;

        /// <summary>The main thread's handler, once the device runs its main looper.</summary>
        Handler MainHandler => _handler ??= new Handler(Looper.MainLooper);

        public AndroidPlatformServices(Context context) => _context = context;

        /// <summary>Off the main thread (before the device runs its main looper, every thread may touch the UI).</summary>
        public bool IsInvokeRequired => Looper.MainLooper != null && !Looper.MainLooper.IsCurrentThread;

        public string RuntimePlatform => Device.Android;

        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public void BeginInvokeOnMainThread(Action action) => MainHandler.Post(action);

        public Ticker CreateTicker() => new AndroidTicker(MainHandler);

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public string GetHash(string input) => GetMD5Hash(input);

        public string GetMD5Hash(string input)
        {
            var bytes = MD5.HashData(Encoding.UTF8.GetBytes(input ?? string.Empty));
            return string.Concat(bytes.Select(b => b.ToString("x2")));
        }

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 12;
                case NamedSize.Medium: return 17;
                case NamedSize.Large: return 22;
                case NamedSize.Body: return 16;
                case NamedSize.Header: return 96;
                case NamedSize.Title: return 24;
                case NamedSize.Subtitle: return 16;
                case NamedSize.Caption: return 12;
                default: return 14;
            }
        }

        public Color GetNamedColor(string name) => Color.Default;

        public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            var response = await Http.GetAsync(uri, cancellationToken).ConfigureAwait(false);
            if (!response.IsSuccessStatusCode) return null;
            return await response.Content.ReadAsStreamAsync(cancellationToken).ConfigureAwait(false);
        }

        public IIsolatedStorageFile GetUserStoreForApplication() => new AppStorage();

        public void OpenUriAction(Uri uri) => Console.WriteLine("[browser] " + uri);

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            var delay = (long)Math.Max(0, interval.TotalMilliseconds);
            void Tick()
            {
                if (callback())
                    MainHandler.PostDelayed(Tick, delay);
            }
            MainHandler.PostDelayed(Tick, delay);
        }

        public void QuitApplication() => (_context as Activity)?.Finish();

        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) =>
            TextMeasure.Measure(view, widthConstraint, heightConstraint);
    }

    /// <summary>The frame clock of animations. Animations are off on this screen (as with the animator duration
    /// scale set to off), so Xamarin.Forms jumps each animation to its end; frames still run on the main thread.</summary>
    internal sealed class AndroidTicker : Ticker
    {
        readonly Handler _handler;
        bool _running;

        public AndroidTicker(Handler handler) => _handler = handler;

        public override bool SystemEnabled => false;

        protected override void EnableTimer()
        {
            if (_running) return;
            _running = true;
            _handler.PostDelayed(Frame, 16);
        }

        protected override void DisableTimer() => _running = false;

        void Frame()
        {
            if (!_running) return;
            SendSignals();
            if (_running) _handler.PostDelayed(Frame, 16);
        }
    }

    /// <summary>The screen: a phone in portrait, 1080 x 2340 pixels at density 3.</summary>
    internal sealed class AndroidDeviceInfo : DeviceInfo
    {
        public override Size PixelScreenSize => new Size(1080, 2340);
        public override Size ScaledScreenSize => new Size(360, 780);
        public override double ScalingFactor => 3;
    }

    /// <summary>The app's files for Xamarin.Forms' own store (image cache).</summary>
    internal sealed class AppStorage : IIsolatedStorageFile
    {
        static string Root
        {
            get
            {
                var dir = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData, System.Environment.SpecialFolderOption.Create), "AndroidDevice", "files");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }

        static string Full(string path) => Path.Combine(Root, path.TrimStart('/', '\\'));

        public Task CreateDirectoryAsync(string path)
        {
            Directory.CreateDirectory(Full(path));
            return Task.CompletedTask;
        }

        public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Full(path)));

        public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Full(path)));

        public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) =>
            Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(Full(path)), TimeSpan.Zero));

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) =>
            Task.FromResult<Stream>(new FileStream(Full(path), mode, access));

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share) =>
            Task.FromResult<Stream>(new FileStream(Full(path), mode, access, share));
    }

    /// <summary>The system's text styles (Device.Styles) that Application looks up.</summary>
    internal sealed class ResourcesProvider : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources()
        {
            var resources = new ResourceDictionary();
            Style Text(NamedSize size) => new Style(typeof(Label))
            {
                Setters = { new Setter { Property = Label.FontSizeProperty, Value = Device.GetNamedSize(size, typeof(Label)) } }
            };
            resources[Device.Styles.TitleStyleKey] = Text(NamedSize.Title);
            resources[Device.Styles.SubtitleStyleKey] = Text(NamedSize.Subtitle);
            resources[Device.Styles.BodyStyleKey] = Text(NamedSize.Body);
            resources[Device.Styles.CaptionStyleKey] = Text(NamedSize.Caption);
            resources[Device.Styles.ListItemTextStyleKey] = Text(NamedSize.Default);
            resources[Device.Styles.ListItemDetailTextStyleKey] = Text(NamedSize.Small);
            return resources;
        }
    }
}
