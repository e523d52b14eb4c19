// Stand-in for Xamarin.CommunityToolkit (Converters): EnumToBoolConverter.
// True when the enum value is one of TrueValues; with no TrueValues, true when it equals the ConverterParameter.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.Converters
{
    public class EnumToBoolConverter : ValueConverterExtension, IValueConverter
    {
        public IList<Enum> TrueValues { get; } = new List<Enum>();

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is Enum enumValue))
                return false;

            if (TrueValues.Count > 0)
                return TrueValues.Any(trueValue => Equals(trueValue, enumValue));

            return Equals(enumValue, parameter);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
