/*
 * Turns a bound integer step into a StepIndicatorStatus by comparing it with the step number in
 * the converter parameter: that step and earlier ones are Active, and later ones are Normal.
 */
using System;
using System.Globalization;
using LanvoBex.Mobile.Core.Views.Common;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Converter
{
    public class AddBankStepIndicatorStatusConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            int currentStep;
            // Non-integer or null values give Normal.
            if (value is int) currentStep = (int) value;
            else return StepIndicatorStatus.Normal;

            int stepParameter;
            // The parameter is parsed from its string form, so XAML text works. For example,
            // current step 3 with parameter 2 gives Active, with parameter 4 gives Normal, and a
            // missing or non-numeric parameter gives Normal.
            if (parameter != null && int.TryParse(parameter.ToString(), out stepParameter))
            {
                if (currentStep == stepParameter) return StepIndicatorStatus.Active;
                else if (currentStep < stepParameter) return StepIndicatorStatus.Normal;
                else if (currentStep > stepParameter) return StepIndicatorStatus.Active;
            }
            
            return StepIndicatorStatus.Normal;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
