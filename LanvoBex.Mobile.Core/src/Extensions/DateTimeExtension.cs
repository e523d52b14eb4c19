/*
 * True only for a non-null date later than DateTime.MinValue.
 */
using System;

namespace LanvoBex.Mobile.Core.Extensions
{
    public static class DateTimeExtension
    {
        public static bool IsValid(this DateTime? dateTime)
        {
            return dateTime != null && dateTime.Value > DateTime.MinValue;
        }
    }
}
