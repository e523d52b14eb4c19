/*
 * Reports whether the bound item is the first element of the collection supplied as the converter
 * parameter.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using MvvmCross.Binding.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace LanvoBex.Mobile.Core.Converter
{
    public class IsFirstRowConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Without an enumerable parameter there is no position to find, so the answer is
            // false.
            if (!(parameter is System.Collections.IEnumerable collection))
            {
                return false;
            }
            // IndexOf gives -1 when the item is absent, which also yields false.
            var index = collection.Cast<object>().IndexOf(value);
            if (index == 0)
            {
                return true;
            }
            
            return false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
