/*
 * Reads and writes decimals with the invariant culture, so the result doesn't depend on the
 * device's locale.
 */
using Newtonsoft.Json;
using System;
using System.Globalization;

namespace LanvoBex.Mobile.Service.Core
{
    public class DecimalConverter : JsonConverter<decimal>
    {
        /// <summary>
        /// Numbers and strings are both turned into invariant text first, so "1,234.5" parses to
        /// 1234.5. Null or text that can't be parsed keeps existingValue.
        /// </summary>
        public override decimal ReadJson(JsonReader reader, Type objectType, decimal existingValue, bool hasExistingValue, JsonSerializer serializer)
            => decimal.TryParse(Convert.ToString(reader.Value, CultureInfo.InvariantCulture), NumberStyles.Number, CultureInfo.InvariantCulture, out var output) ? output : existingValue;

        public override void WriteJson(JsonWriter writer, decimal value, JsonSerializer serializer)
        {
            // The value is written raw, so it appears as an unquoted JSON number such as 12.50.
            writer.WriteRawValue(value.ToString(CultureInfo.InvariantCulture));
        }
    }
}
