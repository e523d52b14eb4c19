// Stand-in for Xamarin.CommunityToolkit (Effects): StatusBarEffect attached properties and StatusBarStyle.
// A page states the colour and text style of the status bar it wants; the host reads them.
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.Effects
{
    public enum StatusBarStyle
    {
        Default,
        LightContent,
        DarkContent
    }

    public static class StatusBarEffect
    {
        public static readonly BindableProperty ColorProperty =
            BindableProperty.CreateAttached("Color", typeof(Color), typeof(StatusBarEffect), Color.Default);

        public static readonly BindableProperty StyleProperty =
            BindableProperty.CreateAttached("Style", typeof(StatusBarStyle), typeof(StatusBarEffect), StatusBarStyle.Default);

        public static Color GetColor(BindableObject bindable) => (Color)bindable.GetValue(ColorProperty);

        public static void SetColor(BindableObject bindable, Color value) => bindable.SetValue(ColorProperty, value);

        public static StatusBarStyle GetStyle(BindableObject bindable) => (StatusBarStyle)bindable.GetValue(StyleProperty);

        public static void SetStyle(BindableObject bindable, StatusBarStyle value) => bindable.SetValue(StyleProperty, value);
    }
}
