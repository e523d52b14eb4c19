/*
 * Holds the drawing settings for the pattern lock as bindable properties, so they can be set from
 * XAML or bound to. They cover colours for borders and circles in normal, connected and error
 * variants, line colours, stroke widths, circle radius, error duration and preview visibility.
 * Each CLR property is a thin wrapper over GetValue and SetValue, and every binding defaults to
 * one-way. The class only stores these values and reads none of them itself.
 */
using System;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.LocalAuthentication.PatternLock
{
    public class PatternLockConfig : BindableObject
    {
        /// <summary>
        /// This one instance is shared, so changing a property on it changes it for every user of
        /// Default that has no config of its own.
        /// </summary>
        public static readonly PatternLockConfig Default = new PatternLockConfig();

        public static readonly BindableProperty BorderColorProperty =
            BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(PatternLockConfig), Color.LightGray,
                        BindingMode.OneWay);

        public static readonly BindableProperty BorderConnectedColorProperty =
            BindableProperty.Create(nameof(BorderConnectedColor), typeof(Color), typeof(PatternLockConfig), Color.LightGreen,
                        BindingMode.OneWay);

        public static readonly BindableProperty BorderErrorColorProperty =
            BindableProperty.Create(nameof(BorderErrorColor), typeof(Color), typeof(PatternLockConfig), Color.Red,
                        BindingMode.OneWay);

        /// <summary>
        /// The default is written 2F because the getter unboxes with a float cast; a boxed int
        /// default such as 2 would throw InvalidCastException on the first read.
        /// </summary>
        public static readonly BindableProperty BorderWidthProperty =
            BindableProperty.Create(nameof(BorderWidth), typeof(float), typeof(PatternLockConfig), 2F,
                        BindingMode.OneWay);

        public static readonly BindableProperty CircleColorProperty =
            BindableProperty.Create(nameof(CircleColor), typeof(Color), typeof(PatternLockConfig), Color.LightGray,
                        BindingMode.OneWay);

        public static readonly BindableProperty CircleConnectedColorProperty =
            BindableProperty.Create(nameof(CircleConnectedColor), typeof(Color), typeof(PatternLockConfig), Color.LightGreen, BindingMode.OneWay);

        public static readonly BindableProperty CircleErrorColorProperty =
            BindableProperty.Create(nameof(CircleErrorColor), typeof(Color), typeof(PatternLockConfig), Color.Red, BindingMode.OneWay);

        /// <summary>
        /// With the defaults, a circle spans 24 (twice the radius of 12), and a line is three times
        /// as thick as a border (6 against 2).
        /// </summary>
        public static readonly BindableProperty CircleRadiusProperty =
            BindableProperty.Create(nameof(CircleRadius), typeof(float), typeof(PatternLockConfig), 12f, BindingMode.OneWay);

        /// <summary>
        /// Lines have no connected variant, only a normal colour and an error colour.
        /// </summary>
        public static readonly BindableProperty LineColorProperty =
            BindableProperty.Create(nameof(LineColor), typeof(Color), typeof(PatternLockConfig), Color.LightBlue, BindingMode.OneWay);

        public static readonly BindableProperty LineErrorColorProperty =
            BindableProperty.Create(nameof(LineErrorColor), typeof(Color), typeof(PatternLockConfig), Color.Red, BindingMode.OneWay);

        public static readonly BindableProperty LineWidthProperty =
            BindableProperty.Create(nameof(LineWidth), typeof(float), typeof(PatternLockConfig), 6F, BindingMode.OneWay);

        /// <summary>
        /// default(bool) keeps the preview hidden unless a caller turns it on.
        /// </summary>
        public static readonly BindableProperty IsPreviewVisibleProperty =
            BindableProperty.Create(nameof(IsPreviewVisible), typeof(bool), typeof(PatternLockConfig), default(bool), BindingMode.OneWay);

        /// <summary>
        /// This defaults to two seconds, and as with the float properties, the getter's cast needs
        /// a boxed TimeSpan.
        /// </summary>
        public static readonly BindableProperty ErrorDurationProperty =
            BindableProperty.Create(nameof(ErrorDuration), typeof(TimeSpan), typeof(PatternLockConfig), TimeSpan.FromSeconds(2), BindingMode.OneWay);

        public Color BorderColor
        {
            get => (Color)GetValue(BorderColorProperty);
            set => SetValue(BorderColorProperty, value);
        }

        public Color BorderConnectedColor
        {
            get => (Color)GetValue(BorderConnectedColorProperty);
            set => SetValue(BorderConnectedColorProperty, value);
        }

        public Color BorderErrorColor
        {
            get => (Color)GetValue(BorderErrorColorProperty);
            set => SetValue(BorderErrorColorProperty, value);
        }

        /// <summary>
        /// The type is float rather than double, so C# callers that hold a double need a cast or an
        /// f-suffixed literal when they assign it.
        /// </summary>
        public float BorderWidth
        {
            get => (float)GetValue(BorderWidthProperty);
            set => SetValue(BorderWidthProperty, value);
        }

        public Color CircleColor
        {
            get => (Color)GetValue(CircleColorProperty);
            set => SetValue(CircleColorProperty, value);
        }

        public Color CircleConnectedColor
        {
            get => (Color)GetValue(CircleConnectedColorProperty);
            set => SetValue(CircleConnectedColorProperty, value);
        }

        public Color CircleErrorColor
        {
            get => (Color)GetValue(CircleErrorColorProperty);
            set => SetValue(CircleErrorColorProperty, value);
        }

        public float CircleRadius
        {
            get => (float)GetValue(CircleRadiusProperty);
            set => SetValue(CircleRadiusProperty, value);
        }

        public Color LineColor
        {
            get => (Color)GetValue(LineColorProperty);
            set => SetValue(LineColorProperty, value);
        }

        public float LineWidth
        {
            get => (float)GetValue(LineWidthProperty);
            set => SetValue(LineWidthProperty, value);
        }

        public Color LineErrorColor
        {
            get => (Color)GetValue(LineErrorColorProperty);
            set => SetValue(LineErrorColorProperty, value);
        }

        public TimeSpan ErrorDuration
        {
            get => (TimeSpan)GetValue(ErrorDurationProperty);
            set => SetValue(ErrorDurationProperty, value);
        }

        public bool IsPreviewVisible
        {
            get => (bool)GetValue(IsPreviewVisibleProperty);
            set => SetValue(IsPreviewVisibleProperty, value);
        }
    }
}
