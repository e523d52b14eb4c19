// Stand-in for Xamarin.CommunityToolkit (Effects): SafeAreaEffect.SafeArea attached property and the SafeArea value
// (which edges keep clear of system bars; XAML writes "True"/"False" or "left,top,right,bottom").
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
        public SafeArea(bool uniform)
            : this(uniform, uniform, uniform, uniform)
        {
        }

        public SafeArea(bool left, bool top, bool right, bool bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public bool Left { get; }

        public bool Top { get; }

        public bool Right { get; }

        public bool Bottom { get; }

        public bool IsEmpty => !Left && !Top && !Right && !Bottom;
    }

    public class SafeAreaTypeConverter : TypeConverter
    {
        public override object ConvertFromInvariantString(string value)
        {
            var parts = (value ?? string.Empty).Split(',');
            if (parts.Length == 1 && bool.TryParse(parts[0].Trim(), out var all))
                return new SafeArea(all);
            if (parts.Length == 2 && bool.TryParse(parts[0].Trim(), out var horizontal) && bool.TryParse(parts[1].Trim(), out var vertical))
                return new SafeArea(horizontal, vertical, horizontal, vertical);
            if (parts.Length == 4 && bool.TryParse(parts[0].Trim(), out var l) && bool.TryParse(parts[1].Trim(), out var t)
                && bool.TryParse(parts[2].Trim(), out var r) && bool.TryParse(parts[3].Trim(), out var b))
                return new SafeArea(l, t, r, b);
            throw new InvalidOperationException($"Cannot convert \"{value}\" into {typeof(SafeArea)}");
        }
    }
}
