using System;
using System.Globalization;
using LanvoBex.Mobile.Data.Enums;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Converter
{
    /// <summary>
    /// Picks the state badge of a CP activity entry: reached, not executed or not reached. An
    /// entry without an activity state (None or null) shows no badge.
    /// </summary>
    public class ActiveStateToImageSrcConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value as CpActiveStatus?)
            {
                case CpActiveStatus.Reached:
                    return ImageSource.FromFile("ICON_ACTIVE_REACHED");
                case CpActiveStatus.NotExecute:
                    return ImageSource.FromFile("ICON_ACTIVE_NOT_EXECUTE");
                case CpActiveStatus.NotReached:
                    return ImageSource.FromFile("ICON_ACTIVE_NOT_REACHED");
                default:
                    return null;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
