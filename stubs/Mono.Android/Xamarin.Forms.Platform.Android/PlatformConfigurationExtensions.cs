// Stand-in for Xamarin.Forms.Platform.Android.PlatformConfigurationExtensions: an element's Android-specific
// configuration, on the platform the app runs on.
namespace Xamarin.Forms.Platform.Android
{
    public static class PlatformConfigurationExtensions
    {
        public static IPlatformElementConfiguration<Xamarin.Forms.PlatformConfiguration.Android, T> OnThisPlatform<T>(this T element)
            where T : Element, IElementConfiguration<T> => element.On<Xamarin.Forms.PlatformConfiguration.Android>();
    }
}
