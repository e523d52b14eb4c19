using System;
using System.Globalization;
using LanvoBex.Mobile.Core.Helpers;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Converter
{
    /// <summary>
    /// Turns a stored photo path into the address to load. An empty path gives the
    /// ConverterParameter (the placeholder image name, e.g. IMAGE_PLACEHOLDER). Absolute http(s)
    /// paths pass through, paths under the app's API prefix get the GARTEDOR host, and any other
    /// path is resolved by ImageHelper.
    /// </summary>
    public class PhotoPathConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var path = value?.ToString();
            if (string.IsNullOrWhiteSpace(path))
            {
                return parameter;
            }

            if (path.StartsWith("http", StringComparison.OrdinalIgnoreCase))
            {
                return path;
            }

            if (path.StartsWith("/mobile/api/", StringComparison.OrdinalIgnoreCase))
            {
                return ApiConstants.HOST_GARTEDOR + path;
            }

            return ImageHelper.GetRemotePath(path);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
