using System;
using Newtonsoft.Json;

namespace LanvoBex.Mobile.Core.Controls.HyBrid
{
    /// <summary>
    /// Answer sent back to a web page's native call: a code, a message and the returned data.
    /// The old bridge protocol reads lower-case field names, the new one upper-case.
    /// </summary>
    public class HybResponse
    {
        [JsonIgnore]
        public bool OldVersion { get; private set; }

        [JsonIgnore]
        public ResponseCode Code { get; private set; }

        [JsonIgnore]
        public string Message { get; private set; }

        [JsonIgnore]
        public object Data { get; private set; }

        [JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)]
        private int? OldCode => OldVersion ? (int)Code : (int?)null;

        [JsonProperty("msg", NullValueHandling = NullValueHandling.Ignore)]
        private string OldMessage => OldVersion ? Message : null;

        [JsonProperty("data", NullValueHandling = NullValueHandling.Ignore)]
        private object OldData => OldVersion ? Data : null;

        [JsonProperty("Code", NullValueHandling = NullValueHandling.Ignore)]
        private int? NewCode => OldVersion ? (int?)null : (int)Code;

        [JsonProperty("Message", NullValueHandling = NullValueHandling.Ignore)]
        private string NewMessage => OldVersion ? null : Message;

        [JsonProperty("Data", NullValueHandling = NullValueHandling.Ignore)]
        private object NewData => OldVersion ? null : Data;

        public static HybResponse Succeed()
        {
            return Succeed(null, false);
        }

        public static HybResponse Succeed(bool oldVersion)
        {
            return Succeed(null, oldVersion);
        }

        public static HybResponse Succeed(object data, bool oldVersion = false)
        {
            return new HybResponse { Code = ResponseCode.Succeed, Message = "success", Data = data, OldVersion = oldVersion };
        }

        public static HybResponse Error(string message, bool oldVersion = false)
        {
            return new HybResponse { Code = ResponseCode.Error, Message = message, OldVersion = oldVersion };
        }

        public static HybResponse Exception(Exception exception, bool oldVersion = false)
        {
            return new HybResponse { Code = ResponseCode.Exception, Message = exception?.Message, OldVersion = oldVersion };
        }
    }
}
