using Xamarin.Forms;

namespace LanvoBex.Mobile.Forms.PlatformConfiguration.iOS
{
    /// <summary>
    /// Asks iOS to wrap a label's FormattedText over several lines; Android wraps formatted text by
    /// itself, so there the value is only stored.
    /// </summary>
    public static class LabelFormatted
    {
        public static readonly BindableProperty WrapingFormattedTextProperty =
            BindableProperty.CreateAttached("WrapingFormattedText", typeof(bool), typeof(LabelFormatted), false);

        public static bool GetWrapingFormattedText(BindableObject element)
        {
            return (bool)element.GetValue(WrapingFormattedTextProperty);
        }

        public static void SetWrapingFormattedText(BindableObject element, bool value)
        {
            element.SetValue(WrapingFormattedTextProperty, value);
        }
    }
}
