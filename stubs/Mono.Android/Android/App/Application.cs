// Stand-in for Android.App.Application: the app's process-wide context, which outlives its activities.
namespace Android.App
{
    public class Application : Android.Content.Context
    {
        private static readonly System.Lazy<Application> _context = new System.Lazy<Application>(() => new Application());

        /// <summary>The application context.</summary>
        public static Android.Content.Context Context => _context.Value;
    }
}
