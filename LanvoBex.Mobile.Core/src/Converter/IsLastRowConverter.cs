/*
 * Reports whether the bound item is the last element of the collection supplied as the converter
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
    public class IsLastRowConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A non-enumerable parameter gives false.
            if (!(parameter is System.Collections.IEnumerable collection))
            {
                return false;
            }
            
            var index = collection.Cast<object>().IndexOf(value);
            // With three items the target index is 2. With an empty collection the target is -1,
            // which matches IndexOf's -1 for an absent item and so returns true.
            if (index == collection.Count() - 1)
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
