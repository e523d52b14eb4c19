/*
 * Keeps an Entry's text a plain unsigned number with at most DecimalLength digits after the point.
 * Each text change is checked against IntegerComplie, and text that fails clears the field. Text
 * that passes is split by DecimalComplie into integer part, point and fraction, so the fraction
 * can be cut.
 */
using System.Text.RegularExpressions;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Component.Behaviors
{
    /// <summary>
    /// 输入小数点后的值的界面效验类
    /// </summary>
    public class NumberDecimalLengthLimitBehavior : BindableBehavior<Entry>
    {
        /// <summary>
        /// No default value is given, so DecimalLength starts at 0, which strips the point and any
        /// fraction, e.g. "12." becomes "12".
        /// </summary>
        public static readonly BindableProperty DecimalLengthProperty =
            BindableProperty.Create("DecimalLength", typeof(int), typeof(NumberDecimalLengthLimitBehavior));


        /// <summary>
        /// 匹配整数和小数
        /// </summary>
        public const string IntegerComplie = @"^(\d+\.|\d+|\.|\.\d+|\d+\.\d+)$";


        /// <summary>
        /// 匹配小数
        /// </summary>
        public const string DecimalComplie = @"^(\d*)(\.)(\d*)$";

        public virtual int DecimalLength
        {
            get
            {
                return (int)GetValue(DecimalLengthProperty);
            }
            set
            {
                SetValue(DecimalLengthProperty, value);
            }
        }

        protected override void OnAttachedTo(Entry visualElement)
        {
            base.OnAttachedTo(visualElement);
            visualElement.TextChanged += Entry_TextChanged;
        }

        private void Entry_TextChanged(object sender, TextChangedEventArgs e)
        {
            var entry = sender as Entry;
            if (entry != null)
            {
                // A negative DecimalLength turns the limit off, and empty text is left alone so
                // the field can be cleared.
                if (string.IsNullOrEmpty(e.NewTextValue) || DecimalLength < 0)
                {
                    return;
                }
                if (Regex.Match(e.NewTextValue, IntegerComplie).Success)
                {
                    Match match = Regex.Match(e.NewTextValue, DecimalComplie);
                    // Text without a point, such as "12", already obeys any limit and stays as is.
                    if (!match.Success)
                    {
                        return;
                    }

                    var decimalPoints = match.Groups[3].Value;
                    if (DecimalLength == 0)
                    {
                        entry.Text = match.Groups[1].Value;
                    }
                    else if (decimalPoints.Length > DecimalLength)
                    {
                        // Example with DecimalLength 2: "12.345" gives groups "12", "." and "345",
                        // so the text becomes "12.34". Setting Text raises TextChanged again, and
                        // that pass finds nothing to cut.
                        decimalPoints = decimalPoints.Substring(0, DecimalLength);
                        entry.Text = $"{match.Groups[1].Value}{match.Groups[2]}{decimalPoints}";
                    }
                }
                else
                {
                    entry.Text = "";
                }
            }
        }

        protected override void OnDetachingFrom(Entry view)
        {
            base.OnDetachingFrom(view);
            view.TextChanged -= Entry_TextChanged;
        }
    }
}
