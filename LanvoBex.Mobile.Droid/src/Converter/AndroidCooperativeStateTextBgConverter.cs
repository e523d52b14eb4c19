/*
 * Maps an integer state code to a background Drawable loaded from the application context. Codes
 * 1, 2, 3, 4 and 9 each get their own drawable, and any other code gives null.
 */
using AndroidX.Core.Content;
using MvvmCross.Converters;
using System;
using System.Globalization;

namespace LanvoBex.Mobile.Droid.Converter
{
    /// <summary>
    /// 异常徽标文字转背景
    /// </summary>
    public class AndroidCooperativeStateTextBgConverter : MvxValueConverter<int>
    {
        /// <summary>
        /// A new Drawable is fetched on every call. Codes such as 0 or 5 fall through to null.
        /// </summary>
        protected override object Convert(int value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case 1:
                    return ContextCompat.GetDrawable(Android.App.Application.Context, Core.Resource.Resource.Drawable.bk_exceptiontext_issuspectted);
                case 2:
                    return ContextCompat.GetDrawable(Android.App.Application.Context, Core.Resource.Resource.Drawable.bk_exceptiontext_innermove);
                case 3:
                    return ContextCompat.GetDrawable(Android.App.Application.Context, Core.Resource.Resource.Drawable.bk_exceptiontext_outermoved);
                // Case order has no effect: 9 is checked by value like the others.
                case 9:
                    return ContextCompat.GetDrawable(Android.App.Application.Context, Core.Resource.Resource.Drawable.bk_exceptiontext_nocompete);
                case 4:
                    return ContextCompat.GetDrawable(Android.App.Application.Context, Core.Resource.Resource.Drawable.bk_excetiontext_stopcooperated);
                default:
                    return null;
            }
        }
    }
}
