// Stand-in for Xamarin.CommunityToolkit (Effects): SafeAreaEffect.SafeArea attached property and the SafeArea value
// (whether the content keeps clear of the system bars; XAML writes "True" or "False").
using System;
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.Effects
{
    public static class SafeAreaEffect
    {
        public static readonly BindableProperty SafeAreaProperty =
            BindableProperty.CreateAttached("SafeArea", typeof(SafeArea), typeof(SafeAreaEffect), default(SafeArea));

        public static SafeArea GetSafeArea(BindableObject element) => (SafeArea)element.GetValue(SafeAreaProperty);

        public static void SetSafeArea(BindableObject element, SafeArea value) => element.SetValue(SafeAreaProperty, value);
    }

    [TypeConverter(typeof(SafeAreaTypeConverter))]
    public struct SafeArea
    {
        public SafeArea(bool uniform) => IsEnabled = uniform;

        public bool IsEnabled { get; }
    }

    public class SafeAreaTypeConverter : TypeConverter
    {
        public override object ConvertFromInvariantString(string value) => bool.TryParse(value?.Trim(), out var enabled)
            ? new SafeArea(enabled)
            : throw new InvalidOperationException($"Cannot convert \"{value}\" into {typeof(SafeArea)}");
    }
}
