/*
 * Rejects any edit that leaves an Entry holding characters other than digits, hyphens,
 * parentheses, slashes or whitespace, and puts back the previous text.
 */
namespace LanvoBex.Mobile.Component.Behaviors
{
    using System.Text.RegularExpressions;
    using Xamarin.Forms;

    public class PhoneNumberInputBehavior : BindableBehavior<Entry>
    {
        protected override void OnAttachedTo(Entry element)
        {
            base.OnAttachedTo(element);
            element.TextChanged += OnTextChanged;
        }

        protected override void OnDetachingFrom(Entry element)
        {
            base.OnDetachingFrom(element);
            element.TextChanged -= OnTextChanged;
        }

        private static void OnTextChanged(object sender, TextChangedEventArgs args)
        {
            var element = sender as Entry;
            if (element == null)
            {
            }
            else if(!string.IsNullOrEmpty(args.NewTextValue) && !Regex.IsMatch(args.NewTextValue, @"^[0-9\-\(\)\/\s]+$"))
            {
                // Putting back OldTextValue raises TextChanged once more, with the earlier text as
                // the new value.
                element.Text = args.OldTextValue;
            }
        }
    }
}
