/*
 * Filter for integral history; Json.NET leaves a null IntegralOperationType out of the serialized
 * JSON.
 */
using Newtonsoft.Json;

namespace LanvoBex.Mobile.Data.Request.User
{
    public class IntegralHistoryQueryCondition
    {
        /// <summary>
        /// 积分操作类型
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int? IntegralOperationType { get; set; }
    }
}
