using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Image = Xamarin.Forms.Image;
using System.Linq;
namespace LanvoBex.Mobile.Forms.PlatformConfiguration.Android
{
    /// <summary>
    /// AdjustBound: the native image view keeps the picture's aspect ratio when it sizes itself
    /// (the platform's "image" effect applies it).
    /// </summary>
    public static class ImageSpecific
    {
        const string EffectName = "LanvoBex.Mobile.Image";

        public static readonly BindableProperty AdjustBoundProperty =
            BindableProperty.CreateAttached("AdjustBound", typeof(bool), typeof(ImageSpecific), false, BindingMode.OneWay, null, new BindableProperty.BindingPropertyChangedDelegate((bindable, old, neo) =>
            {
                // The effect reads the current value itself, so it is attached once.
                AttachEffect(bindable as Image);
            }));

        public static void SetAdjustBound(BindableObject element, bool value)
        {
            element.SetValue(AdjustBoundProperty, value);
        }

        public static bool GetAdjustBound(BindableObject element)
        {
            return (bool)element.GetValue(AdjustBoundProperty);
        }

        public static IPlatformElementConfiguration<Xamarin.Forms.PlatformConfiguration.Android, Image> SetAdjustBound(this IPlatformElementConfiguration<Xamarin.Forms.PlatformConfiguration.Android, Image> platformElementConfiguration, bool value)
        {
            SetAdjustBound(platformElementConfiguration.Element, value);
            return platformElementConfiguration;
        }

        public static bool AdjustBound(this IPlatformElementConfiguration<Xamarin.Forms.PlatformConfiguration.Android, Image> platformElementConfiguration)
        {
            return GetAdjustBound(platformElementConfiguration.Element);
        }

        static void AttachEffect(Image element)
        {
            if (element == null || element.EffectIsAttached(EffectName))
                return;
            element.Effects.Add(Effect.Resolve(EffectName));
        }
    }
}
