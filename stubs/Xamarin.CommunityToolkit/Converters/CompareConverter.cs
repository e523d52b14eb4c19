// Stand-in for Xamarin.CommunityToolkit (Converters): CompareConverter, compares the value with ComparingValue
// using ComparisonOperator and returns the result as a bool.
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.Converters
{
    public class CompareConverter : ValueConverterExtension, IValueConverter
    {
        public enum OperatorType
        {
            NotEqual,
            Smaller,
            SmallerOrEqual,
            Equal,
            Greater,
            GreaterOrEqual
        }

        public IComparable ComparingValue { get; set; }

        public OperatorType ComparisonOperator { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is IComparable comparable) || ComparingValue == null)
                return false;

            // The value to compare with is brought to the bound value's type (e.g. Int32 resource vs long property).
            object other = ComparingValue;
            if (other.GetType() != value.GetType() && other is IConvertible && value is IConvertible)
                other = System.Convert.ChangeType(other, value.GetType(), CultureInfo.InvariantCulture);

            var result = comparable.CompareTo(other);
            switch (ComparisonOperator)
            {
                case OperatorType.Smaller: return result < 0;
                case OperatorType.SmallerOrEqual: return result <= 0;
                case OperatorType.Equal: return result == 0;
                case OperatorType.NotEqual: return result != 0;
                case OperatorType.GreaterOrEqual: return result >= 0;
                case OperatorType.Greater: return result > 0;
                default: return false;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
