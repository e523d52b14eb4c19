using Extesion = LanvoBex.Mobile.Core.Shared.KeyboardExtesion;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Entry = Xamarin.Forms.Entry;
namespace LanvoBex.Mobile.Forms.PlatformConfiguration.Android
{
    /// <summary>
    /// KeyboardExtesion: extra keyboard behaviour of an entry (e.g. NoExtesion turns off the
    /// capitalisation of words); the platform's "entry" effect applies it.
    /// </summary>
    public static class EntrySpecific
    {
        const string EffectName = "LanvoBex.Mobile.Entry";

        public static readonly BindableProperty KeyboardExtesionProperty =
            BindableProperty.CreateAttached("KeyboardExtesion", typeof(Extesion), typeof(EntrySpecific), Extesion.Default, BindingMode.OneWay, null, new BindableProperty.BindingPropertyChangedDelegate((bindable, old, neo) =>
            {
                AttachEffect(bindable as Entry);
            }));

        public static void SetKeyboardExtesion(BindableObject element, Extesion value)
        {
            element.SetValue(KeyboardExtesionProperty, value);
        }

        public static Extesion GetKeyboardExtesion(BindableObject element)
        {
            return (Extesion)element.GetValue(KeyboardExtesionProperty);
        }

        public static IPlatformElementConfiguration<Xamarin.Forms.PlatformConfiguration.Android, Entry> SetKeyboardExtesion(this IPlatformElementConfiguration<Xamarin.Forms.PlatformConfiguration.Android, Entry> platformElementConfiguration, Extesion value)
        {
            SetKeyboardExtesion(platformElementConfiguration.Element, value);
            return platformElementConfiguration;
        }

        public static Extesion KeyboardExtesion(this IPlatformElementConfiguration<Xamarin.Forms.PlatformConfiguration.Android, Entry> platformElementConfiguration)
        {
            return GetKeyboardExtesion(platformElementConfiguration.Element);
        }

        static void AttachEffect(Entry element)
        {
            if (element == null || element.EffectIsAttached(EffectName))
                return;
            element.Effects.Add(Effect.Resolve(EffectName));
        }
    }
}
