/*
 * Colors an Entry's text by whether it is a valid number, and can strip a decimal point. On each
 * text change a regex is built from the AllowNegative and AllowDigit flags. Text that fails is
 * shown in ErrorColor, and text that passes is shown in the color the Entry had when the behavior
 * was attached. With AutoCorrect on and AllowDigit off, the text from the first point onward is
 * removed.
 */
namespace LanvoBex.Mobile.Component.Behaviors
{
    using System.Text.RegularExpressions;
    using Xamarin.Forms;

    public class NumericValidationBehavior : BindableBehavior<Entry>
    {
        /// <summary>
        /// Base pattern of one or more digits, the only part required in every variant.
        /// </summary>
        private const string DefaultPattern = "(\\d+)";

        // Color to highlight invalid input
        public static readonly BindableProperty ErrorColorProperty =
            BindableProperty.CreateAttached(nameof(ErrorColor), typeof(Color), typeof(NumericValidationBehavior), Color.Red);

        // Determine whether we allow number contains decimal point.
        public static readonly BindableProperty AllowDigitProperty =
            BindableProperty.CreateAttached(nameof(AllowDigit), typeof(bool), typeof(NumericValidationBehavior), true, BindingMode.OneWay, null, HandleAllowDigitChanged);

        // Determine whether we allow number has negative value.
        public static readonly BindableProperty AllowNegativeProperty =
            BindableProperty.CreateAttached(nameof(AllowNegative), typeof(bool), typeof(NumericValidationBehavior), false);

        // Determine whether a decimal point is removed when decimals are not allowed.
        public static readonly BindableProperty AutoCorrectProperty =
            BindableProperty.CreateAttached(nameof(AutoCorrect), typeof(bool), typeof(NumericValidationBehavior), false);

        // Text color when the input is valid
        private Color originalColor = Color.Default;

        // Error color binding property
        public Color ErrorColor
        {
            get
            {
                return (Color)this.GetValue(ErrorColorProperty);
            }
            set
            {
                this.SetValue(ErrorColorProperty, value);
            }
        }

        // Is digit allowed binding property
        public bool AllowDigit
        {
            get
            {
                return (bool)this.GetValue(AllowDigitProperty);
            }

            set
            {
                this.SetValue(AllowDigitProperty, value);
            }
        }

        // Is negative allowed binding property
        public bool AllowNegative
        {
            get
            {
                return (bool)this.GetValue(AllowNegativeProperty);
            }

            set
            {
                this.SetValue(AllowNegativeProperty, value);
            }
        }

        public bool AutoCorrect
        {
            get
            {
                return (bool)this.GetValue(AutoCorrectProperty);
            }

            set
            {
                this.SetValue(AutoCorrectProperty, value);
            }
        }

        protected override void OnAttachedTo(Entry bindable)
        {
            base.OnAttachedTo(bindable);
            // This color is saved once, here, and valid or empty text is set back to it, so a
            // TextColor set on the Entry after attaching is overwritten on the next edit.
            this.originalColor = bindable.TextColor;
            bindable.TextChanged += this.HandleTextChanged;
        }

        protected override void OnDetachingFrom(Entry bindable)
        {
            base.OnDetachingFrom(bindable);
            bindable.TextChanged -= this.HandleTextChanged;
        }

        private static void HandleAllowDigitChanged(BindableObject bindable, object oldValue, object newValue)
        {
        }

        // Perform text validation here.
        private void HandleTextChanged(object sender, TextChangedEventArgs args)
        {
            var entry = sender as Entry;

            if (entry == null)
            {
            }
            else if (string.IsNullOrEmpty(args.NewTextValue))
            {
                // Empty text is never flagged, so clearing the field restores the normal color.
                entry.TextColor = this.originalColor;
            }
            else
            {
                string pattern = DefaultPattern;

                if (this.AllowNegative)
                {
                    pattern = $"(-)?{pattern}";
                }

                // ^(-)?(\d+)(\.)?(\d+)?$
                if (this.AllowDigit)
                {
                    pattern += $"(\\.)?(\\d+)?";
                }

                // Anchoring makes the whole text match. With both flags off the pattern is
                // ^(\d+)$, so "-3" or "3.5" turns ErrorColor. A leading point, as in ".5", fails
                // even with AllowDigit, since digits must come first.
                pattern = $"^{pattern}$";

                var result = Regex.IsMatch(args.NewTextValue, pattern);

                entry.TextColor = result ? this.originalColor : this.ErrorColor;

                // Correction runs after coloring, so "12.5" is first colored as an error. When the
                // text becomes "12", the re-raised TextChanged colors it again as valid.
                if (!AllowDigit && AutoCorrect)
                {
                    var index = entry.Text.IndexOf(".");
                    if (index >= 0)
                    {
                        entry.Text = entry.Text.Remove(index);
                    }
                }
            }
        }
    }
}
