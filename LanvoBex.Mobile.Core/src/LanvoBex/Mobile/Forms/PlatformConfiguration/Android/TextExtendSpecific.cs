/*
 * Adds an Android-only Ellipsize setting to Entry controls as an attached property. Setting it on
 * an Entry removes and re-adds a named effect, and the extension methods let callers set it
 * through the Android platform configuration.
 */
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Entry = Xamarin.Forms.Entry;
using System.Linq;
namespace LanvoBex.Mobile.Forms.PlatformConfiguration.Android
{
    public static class TextExtendSpecific
    {
        /// <summary>
        /// Values meant for Ellipsize; nothing here checks that a stored value is one of them.
        /// </summary>
        public const int End = 1;
        public const int Start = 2;
        public const int Center = 3;

        const string EffectName = "LanvoBex.Mobile.TextExtend";

        public static readonly BindableProperty EllipsizeProperty =
            BindableProperty.CreateAttached("Ellipsize", typeof(int), typeof(TextExtendSpecific), null, BindingMode.OneWay, null, new BindableProperty.BindingPropertyChangedDelegate((bindable, old, neo) =>
            {
                // For a non-Entry object, "bindable as Entry" gives null and both helpers return
                // at once. Detaching first matters: AttachEffect skips an Entry that already has
                // the effect, so without it a later change would not renew the effect.
                if (neo is int)
                {
                    DetachEffect(bindable as Entry);
                    AttachEffect(bindable as Entry);
                }
            }));

        public static void SetEllipsize(BindableObject element, int value)
        {
            element.SetValue(EllipsizeProperty, value);

        }
        public static int GetEllipsize(BindableObject element)
        {
            return (int)element.GetValue(EllipsizeProperty);

        }
        public static IPlatformElementConfiguration<Xamarin.Forms.PlatformConfiguration.Android, Entry> SetEllipsize(this IPlatformElementConfiguration<Xamarin.Forms.PlatformConfiguration.Android, Entry> platformElementConfiguration, int value)
        {
            // Returns the configuration it received, so calls can be chained.
            SetEllipsize(platformElementConfiguration.Element, value);
            return platformElementConfiguration;
        }
        public static int Ellipsize(this IPlatformElementConfiguration<Xamarin.Forms.PlatformConfiguration.Android, Entry> platformElementConfiguration)
        {
            return GetEllipsize(platformElementConfiguration.Element);
        }

        #region <<AttachEffect>>
        static void AttachEffect(Entry element)
        {
            if (element == null || element.EffectIsAttached(EffectName))
                return;
            element.Effects.Add(Effect.Resolve(EffectName));
        }

        static void DetachEffect(Entry element)
        {
            if (element == null || !element.EffectIsAttached(EffectName))
                return;
            // Matches by ResolveId because the resolved effect is a new instance, not the one in
            // the list.
            var effect = element.Effects.FirstOrDefault(e => e.ResolveId == Effect.Resolve(EffectName).ResolveId);
            if (effect != null)
            {
                element.Effects.Remove(effect);
            }
        }
        #endregion
    }

}
