using Xamarin.Forms;
using Extesion = LanvoBex.Mobile.Core.Shared.KeyboardExtesion;

namespace LanvoBex.Mobile.Forms.PlatformConfiguration.iOS
{
    /// <summary>
    /// KeyboardExtesion of an entry for iOS; on Android the Android EntrySpecific applies, so here
    /// the value is only stored.
    /// </summary>
    public static class EntrySpecific
    {
        public static readonly BindableProperty KeyboardExtesionProperty =
            BindableProperty.CreateAttached("KeyboardExtesion", typeof(Extesion), typeof(EntrySpecific), Extesion.Default);

        public static Extesion GetKeyboardExtesion(BindableObject element)
        {
            return (Extesion)element.GetValue(KeyboardExtesionProperty);
        }

        public static void SetKeyboardExtesion(BindableObject element, Extesion value)
        {
            element.SetValue(KeyboardExtesionProperty, value);
        }
    }
}
