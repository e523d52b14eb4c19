/*
 * Newtonsoft converter that writes a DateTime as "yyyy-MM-dd HH:mm:ss" text and reads it back from
 * either a string or a token the reader has already parsed as a date.
 */
using Newtonsoft.Json;
using System;

namespace LanvoBex.Mobile.Service.Core
{
    public class DateTimeFormatConverter : JsonConverter<DateTime>
    {
        public override void WriteJson(JsonWriter writer, DateTime value, JsonSerializer serializer)
            => writer.WriteValue(value.ToString("yyyy-MM-dd HH:mm:ss"));

        public override DateTime ReadJson(JsonReader reader, Type objectType, DateTime existingValue, bool hasExistingValue, JsonSerializer serializer)
        {

            if (reader.Value is string datavalue)
            {
                // Parsing uses the current culture, and a string it can't parse throws a
                // FormatException.
                return DateTime.Parse(datavalue);
            }

            if (reader.Value is DateTime dateValue)
            {
                return dateValue;

            }
            // A null or any other token, such as a number, reads as MinValue instead of failing.
            return DateTime.MinValue;
        }
    }

}
