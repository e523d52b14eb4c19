/*
 * Scales a size written in XAML by the device font scaling factor, capped at 1.5, so that large
 * system font settings cannot blow up layout sizes. The scale comes from IPlatformService, and
 * Android is left at scale 1.0 unless IncludeAndroid is set. ProvideValue picks a conversion from
 * the runtime type of Value. Numbers become doubles rounded to two places, strings ending in "gr"
 * and GridLength values become absolute GridLengths, NamedSize is looked up in a per-platform
 * table, and any other value passes through unchanged.
 */
using LanvoBex.Mobile.Core.Services;
using System;
using System.Globalization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Extensions
{
    /// <summary>
    /// 自动缩放扩展(当字体受屏幕影响大于1.5倍时，最大不超过1.5，这是为了限制自动放大，结果超级字体太大了)
    /// </summary>
	[ContentProperty(nameof(Value))]
	public class AutoZoomExtension:BindableObject, IMarkupExtension
    {
        public Object Value { get; set; }

        /// <summary>
        /// 是否包括Android(默认字体是按照ios来计算的，在Android上字体太大了)
        /// </summary>
        public Boolean IncludeAndroid
        {
            get { return (Boolean)GetValue(IncludeAndroidProperty); }
            set { SetValue(IncludeAndroidProperty, value); }
        }

        public static readonly BindableProperty IncludeAndroidProperty = BindableProperty.Create("IncludeAndroid", typeof(Boolean), typeof(AutoZoomExtension), false);
        /// <summary>
        /// Resolved once, when the extension instance is created; every scale read in ProvideValue
        /// goes through it.
        /// </summary>
        private readonly IPlatformService _service = Xamarin.Forms.DependencyService.Get<IPlatformService>();

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            var scale = 1.0;

            // Example: a factor of 1.8 gives a scale of 1.5, and a factor of 0.85 stays 0.85,
            // because only the upper bound is capped.
            if (Xamarin.Forms.Device.RuntimePlatform != "Android" || this.IncludeAndroid)
            {
                scale = (_service.FontScalingFactor > 1.5) ? 1.5 : _service.FontScalingFactor;
            }


            // 处理带单位的字符串
            if (Value is string value && value.ToLower().EndsWith("gr")  )
            {
                // The suffix test lowercases the text first, so "40GR" and "40gr" both match; with
                // scale 1.2 either one yields GridLength(48, Absolute).
                var valueString = (string)value;
                var strVal = valueString.Substring(0, (valueString.Length - 2));
                // Invariant culture keeps "1,234.5" meaning the same on every device locale; if
                // parsing fails, the value falls through to the switch, whose string case parses
                // the full text including the suffix.
                if (double.TryParse(strVal, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out var number))
                {
                    return new Xamarin.Forms.GridLength(Math.Round(number * scale, 2), Xamarin.Forms.GridUnitType.Absolute);
                }
            }

            switch (Value)
            {
                // Every numeric case returns a double, so an int 15 with scale 1.25 comes back as
                // 18.75, not as an int.
                case double number:
                    return Math.Round(number * scale, 2);
                case float number:
                    return Math.Round(number * scale, 2);
                case int number:
                    return Math.Round(number * scale, 2);
                case decimal number:
                    return Math.Round((double) number * scale, 2);
                case string number:
                    // Plain strings are parsed with double.Parse, which throws FormatException on
                    // non-numeric text.
                    return Math.Round(double.Parse(number, CultureInfo.InvariantCulture) * scale, 2);
                // The unit is always replaced by Absolute, so a Star or Auto length keeps only its
                // numeric Value, scaled.
                case Xamarin.Forms.GridLength gridLength:
                    return new Xamarin.Forms.GridLength(Math.Round(gridLength.Value * scale, 2),
                        Xamarin.Forms.GridUnitType.Absolute);
                case Xamarin.Forms.NamedSize namedSize:
                    // This result is not rounded: Title on iOS at scale 1.2 gives 28 × 1.2 = 33.6.
                    return GetNamedSize(namedSize) * scale;
                default:
                    return Value;
            }
        }

        /// <summary>
        /// Each tuple holds the iOS size first and the Android size second; a NamedSize missing
        /// from this table makes the indexer in GetNamedSize throw KeyNotFoundException.
        /// </summary>
        private static readonly System.Collections.Generic.Dictionary<Xamarin.Forms.NamedSize, System.Tuple<int, int>> _namedSize
            = new System.Collections.Generic.Dictionary<Xamarin.Forms.NamedSize, System.Tuple<int, int>>
            {
                {Xamarin.Forms.NamedSize.Default, System.Tuple.Create(17, 14)},
                {Xamarin.Forms.NamedSize.Micro, System.Tuple.Create(12, 10)},
                {Xamarin.Forms.NamedSize.Small, System.Tuple.Create(14, 14)},
                {Xamarin.Forms.NamedSize.Medium, System.Tuple.Create(17, 17)},
                {Xamarin.Forms.NamedSize.Large, System.Tuple.Create(22, 22)},

                {Xamarin.Forms.NamedSize.Body, System.Tuple.Create(17, 16)},
                {Xamarin.Forms.NamedSize.Header, System.Tuple.Create(17, 14)},
                {Xamarin.Forms.NamedSize.Title, System.Tuple.Create(28, 24)},
                {Xamarin.Forms.NamedSize.Subtitle, System.Tuple.Create(22, 16)},
                {Xamarin.Forms.NamedSize.Caption, System.Tuple.Create(12, 12)}
            };

        private static double GetNamedSize(Xamarin.Forms.NamedSize size)
        {
            var (ios, android) = _namedSize[size];
            // Platforms other than iOS and Android get 16 for every named size.
            return Xamarin.Forms.Device.RuntimePlatform switch
            {
                Xamarin.Forms.Device.iOS => ios,
                Xamarin.Forms.Device.Android => android,
                _ => 16
            };
        }
    }
}
