// Stand-in for Xamarin.CommunityToolkit (Converters): VariableMultiValueConverter, joins the bool values of a
// MultiBinding: All = every value true, Any = at least one true, None = none true.
using System;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.Converters
{
    public enum MultiBindingCondition
    {
        None,
        All,
        Any
    }

    public class VariableMultiValueConverter : IMultiValueConverter
    {
        public MultiBindingCondition ConditionType { get; set; }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values == null || values.Length == 0)
                return false;

            var flags = values.Select(value => value is bool flag && flag).ToList();
            switch (ConditionType)
            {
                case MultiBindingCondition.All: return flags.All(flag => flag);
                case MultiBindingCondition.Any: return flags.Any(flag => flag);
                case MultiBindingCondition.None: return flags.All(flag => !flag);
                default: return false;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
