using Xamarin.Forms;

namespace LanvoBex.Mobile.Forms.PlatformConfiguration.iOS
{
    /// <summary>
    /// PlaceHolder of a label for iOS; on Android the Android LabelSpecific applies, so here the
    /// value is only stored.
    /// </summary>
    public static class LabelSpecific
    {
        public static readonly BindableProperty PlaceHolderProperty =
            BindableProperty.CreateAttached("PlaceHolder", typeof(string), typeof(LabelSpecific), null);

        public static string GetPlaceHolder(BindableObject element)
        {
            return (string)element.GetValue(PlaceHolderProperty);
        }

        public static void SetPlaceHolder(BindableObject element, string value)
        {
            element.SetValue(PlaceHolderProperty, value);
        }
    }
}
