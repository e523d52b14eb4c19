/*
 * Maps a JSON object with the lowercase keys name, number, bank, type, valid and address onto
 * Pascal-case string properties. Every value, valid included, is kept as a string, and a key
 * missing from the JSON leaves its property null.
 */
namespace LanvoBex.Mobile.Data.Models
{
    public class OcRUploadResultDto
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "number")]
        public string Number { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "bank")]
        public string Bank { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "type")]
        public string Type { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "valid")]
        public string Valid { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "address")]
        public string Address { get; set; }
    }
}
