using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Label = Xamarin.Forms.Label;

namespace LanvoBex.Mobile.Forms.PlatformConfiguration.Android
{
    /// <summary>
    /// PlaceHolder: the hint a label shows while its text is empty; the platform's "label" effect
    /// applies it.
    /// </summary>
    public static class LabelSpecific
    {
        const string EffectName = "LanvoBex.Mobile.Label";

        public static readonly BindableProperty PlaceHolderProperty =
            BindableProperty.CreateAttached("PlaceHolder", typeof(string), typeof(LabelSpecific), null, BindingMode.OneWay, null, (bindable, old, neo) =>
            {
                AttachEffect(bindable as Label);
            });

        public static void SetPlaceHolder(BindableObject element, string value)
        {
            element.SetValue(PlaceHolderProperty, value);
        }

        public static string GetPlaceHolder(BindableObject element)
        {
            return (string)element.GetValue(PlaceHolderProperty);
        }

        public static string PlaceHolder(this IPlatformElementConfiguration<Xamarin.Forms.PlatformConfiguration.Android, Label> platformElementConfiguration)
        {
            return GetPlaceHolder(platformElementConfiguration.Element);
        }

        static void AttachEffect(Label element)
        {
            if (element == null || element.EffectIsAttached(EffectName))
                return;
            element.Effects.Add(Effect.Resolve(EffectName));
        }
    }
}
