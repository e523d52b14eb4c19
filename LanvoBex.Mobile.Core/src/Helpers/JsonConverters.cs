using System;
using Newtonsoft.Json;

namespace LanvoBex.Mobile.Core.Helpers
{
    /// <summary>
    /// Writes long values as strings, because JavaScript numbers lose digits beyond 2^53.
    /// </summary>
    public class LongToStringJsonConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(long) || objectType == typeof(long?);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            if (value == null)
            {
                writer.WriteNull();
                return;
            }
            writer.WriteValue(value.ToString());
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
            {
                return objectType == typeof(long?) ? null : (object)0L;
            }
            return Convert.ToInt64(reader.Value, System.Globalization.CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// Writes strings with their line breaks escaped, so the JSON can be put into a script call.
    /// </summary>
    public class ReplaceLineFeedConverter : JsonConverter
    {
        public override bool CanRead => false;

        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(string);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            if (value == null)
            {
                writer.WriteNull();
                return;
            }
            writer.WriteValue(((string)value).Replace("\r", "\\r").Replace("\n", "\\n"));
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }
    }
}
