/*
 * Combines two bound flags into a visibility result that is true only when neither flag is set.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Converters
{
    public class AmountVisibilityConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Fewer than two values means visible (true); any extra values are ignored.
            if (values == null || values.Length < 2)
                return true;

            bool item1 =false;
            bool item2= false;

            // Non-bool entries such as null count as false; for example, (false, null) gives true
            // and (true, false) gives false.
            if (values[0] is bool value0)
            {
                item1 = value0;
            }

            if (values[1] is bool value)
            {
                item2 = value;
              
            }

            return !(item1 || item2);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
