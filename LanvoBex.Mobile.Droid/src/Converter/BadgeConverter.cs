/*
 * Turns an integer count into a Material badge drawable for the ImageView passed as the binding
 * parameter. It reuses the view's current drawable when that drawable is already a badge. A
 * non-integer value or a non-ImageView parameter is passed back unchanged.
 */
using Android.Views;
using Android.Widget;
using MvvmCross.Converters;
using System;
using System.Globalization;

namespace LanvoBex.Mobile.Droid.Converter
{
    public class BadgeConverter : IMvxValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is int number)) return value;
            if (!(parameter is ImageView view)) return value;

            var drawable = (view.Drawable as Google.Android.Material.Badge.BadgeDrawable);

            if (drawable != null)
                drawable.Number = number;
            else
            {
                // A new badge allows at most 3 characters, uses a red background with white text,
                // and takes its bounds from the view's current width and height, which are 0
                // before layout.
                drawable = Google.Android.Material.Badge.BadgeDrawable.Create(view.Context);
                drawable.MaxCharacterCount = 3;
                drawable.BackgroundColor = (int)Android.Graphics.Color.Red;
                drawable.BadgeTextColor = (int)Android.Graphics.Color.White;
                drawable.Bounds = new Android.Graphics.Rect(0, 0, view.Width, view.Height);
            }

            drawable.Number = number;
            // The badge is hidden for a count of zero or less. For example, 0 hides it and 5 shows
            // "5".
            drawable.SetVisible(number > 0);

            return drawable;
        }

        /// <summary>
        /// Values pass back unchanged.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
