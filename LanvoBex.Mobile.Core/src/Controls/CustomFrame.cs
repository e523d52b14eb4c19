/*
 * Extends the Xamarin.Forms Frame with seven bindable shadow settings: six floats for offsets,
 * size, spread and corners, plus one Color. Each public property is a thin wrapper that reads and
 * writes its static BindableProperty through GetValue and SetValue, so values can come from XAML,
 * styles or data bindings. The class only stores these values; nothing in it draws a shadow, so
 * whatever renders the frame has to read them.
 */
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Controls
{
    public class CustomFrame : Frame
    {

        /// <summary>
        /// Registered under nameof(HorizontalShadow), so a binding path matches the wrapper's name,
        /// and renaming the property renames the key too. No default value is passed, so the float
        /// reads as 0 until something sets it; the same holds for the other float properties below.
        /// </summary>
        public static readonly BindableProperty HorizontalShadowProperty = BindableProperty.Create(nameof(HorizontalShadow), typeof(float), typeof(CustomFrame));
        /// <summary>
        /// Horizontal offset of shadow color
        /// </summary>
        public float HorizontalShadow
        {
            // The cast to float matches the typeof(float) the property was created with.
            get => (float)GetValue(HorizontalShadowProperty);
            set => SetValue(HorizontalShadowProperty, value);
        }

        public static readonly BindableProperty VerticalShadowProperty = BindableProperty.Create(nameof(VerticalShadow), typeof(float), typeof(CustomFrame));
        /// <summary>
        /// Vertical offset of shadow color
        /// </summary>
        public float VerticalShadow
        {
            get => (float)GetValue(VerticalShadowProperty);
            set => SetValue(VerticalShadowProperty, value);
        }

        public static readonly BindableProperty ShadowSizeProperty = BindableProperty.Create(nameof(ShadowSize), typeof(float), typeof(CustomFrame));
        /// <summary>
        /// Maximum size of shadow.
        /// </summary>
        public float ShadowSize
        {
            get => (float)GetValue(ShadowSizeProperty);
            set => SetValue(ShadowSizeProperty, value);
        }

        public static readonly BindableProperty ShadowSpreadProperty = BindableProperty.Create(nameof(ShadowSpread), typeof(float), typeof(CustomFrame));
        /// <summary>
        /// Spread factor of shadow
        /// </summary>
        public float ShadowSpread
        {
            get => (float)GetValue(ShadowSpreadProperty);
            set => SetValue(ShadowSpreadProperty, value);
        }

        public static readonly BindableProperty ShadowColorProperty = BindableProperty.Create(nameof(ShadowColor), typeof(Color), typeof(CustomFrame));
        /// <summary>
        /// Shadow color
        /// </summary>
        public Color ShadowColor
        {
            get => (Color)GetValue(ShadowColorProperty);
            set => SetValue(ShadowColorProperty, value);
        }

        public static readonly BindableProperty ShadowDxProperty = BindableProperty.Create(nameof(ShadowDx), typeof(float), typeof(CustomFrame));
        /// <summary>
        /// Horizontal of shadow corners
        /// </summary>
        public float ShadowDx
        {
            get => (float)GetValue(ShadowDxProperty);
            set => SetValue(ShadowDxProperty, value);
        }

        public static readonly BindableProperty ShadowDyProperty = BindableProperty.Create(nameof(ShadowDy), typeof(float), typeof(CustomFrame));
        /// <summary>
        /// Vertical of shadow corners
        /// </summary>
        public float ShadowDy
        {
            get => (float)GetValue(ShadowDyProperty);
            set => SetValue(ShadowDyProperty, value);
        }

        /// <summary>
        /// Only forwards to the base, which raises PropertyChanged for bindings; dropping the base
        /// call would silence every change notification from this frame.
        /// </summary>
        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
        }
    }
}
