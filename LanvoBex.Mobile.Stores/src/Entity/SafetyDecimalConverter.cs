/*
 * Reads JSON decimals leniently: a null token becomes 0, and any other value is parsed from its
 * string form, falling back to 0 when parsing fails.
 */
using Newtonsoft.Json;
using System;

namespace LanvoBex.Mobile.Stores.Entity
{
    internal partial class SafetyDecimalConverter : JsonConverter<decimal>
    {
        public override void WriteJson(JsonWriter writer, decimal value, JsonSerializer serializer)
        {
            writer.WriteValue(value);
        }

        public override decimal ReadJson(JsonReader reader, Type objectType, decimal existingValue, bool hasExistingValue, JsonSerializer serializer)
        {

            if (reader.TokenType == JsonToken.Null)
            {
                return 0;
            }
            // "12.5" gives 12.5; "abc" gives 0.
            decimal.TryParse(reader.Value?.ToString(), out var result);
            return result;

        }
    }
}
