using System;
using System.Globalization;
using LanvoBex.Mobile.Data.Enums;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Customer.Cp
{
    /// <summary>
    /// Turns a customer's channel type into the name of its channel icon, for the relate-customer
    /// lists. Numbers and enum values are read as <see cref="CpChannelType"/>; anything else gets
    /// the special-channel icon.
    /// </summary>
    public class ChannelTypeSourceConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            CpChannelType? type = null;
            if (value is CpChannelType cp)
                type = cp;
            else if (value is Enum || value is int || value is long)
                type = (CpChannelType)System.Convert.ToInt32(value);

            string icon;
            switch (type)
            {
                case CpChannelType.Trandition: icon = "ICON_CHANNEL_TRANDITION"; break;
                case CpChannelType.Morden: icon = "ICON_CHANNEL_MORDEN"; break;
                case CpChannelType.OnLine: icon = "ICON_CHANNEL_ONLINE"; break;
                default: icon = "ICON_CHANNEL_SEPCIAL"; break;
            }
            return ImageSource.FromFile(icon);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotSupportedException();
    }
}
