// Stand-in for FFImageLoading: the image service that the app initializes with its own HttpClient, and
// its configuration.
using System.Net.Http;

namespace FFImageLoading.Config
{
    public class Configuration
    {
        /// <summary>The client that remote images are fetched with.</summary>
        public HttpClient HttpClient { get; set; }
    }
}

namespace FFImageLoading
{
    using FFImageLoading.Config;

    public class ImageService
    {
        private static readonly ImageService _instance = new ImageService();
        public static ImageService Instance => _instance;

        public Configuration Config { get; private set; } = new Configuration();

        public void Initialize(Configuration configuration)
        {
            Config = configuration ?? new Configuration();
            Config.HttpClient ??= new HttpClient();
        }
    }
}
