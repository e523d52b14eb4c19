/*
 * Holds the signed fields of a WeChat Pay request. Newtonsoft.Json writes each property under the
 * exact key set in its JsonProperty attribute, whatever the C# property is called.
 */
using Newtonsoft.Json;

namespace LanvoBex.Mobile.Data.Wechat
{
    [JsonObject]
    public class WechatPayParams
    {
        /// <summary>
        /// This key is all lower case, unlike the camel-case keys below.
        /// </summary>
        [JsonProperty("appid")]
        public string AppId { get; set; }

        [JsonProperty("partnerId")]
        public string PartnerId { get; set; }

        [JsonProperty("prepayId")]
        public string PrepayId { get; set; }

        [JsonProperty("package")]
        public string Package { get; set; }

        [JsonProperty("nonceStr")]
        public string NonceString { get; set; }

        /// <summary>
        /// The timestamp is typed as a string, so it is serialized as a JSON string, not a number.
        /// </summary>
        [JsonProperty("timeStamp")]
        public string TimeStamp { get; set; }

        [JsonProperty("sign")]
        public string Sign { get; set; }
    }
}
