/*
 * Holds three flags that control how the salary view opens, mapped to camelCase JSON keys.
 * Required.Default lets each key be absent from the JSON, which leaves that bool at false.
 */
using Newtonsoft.Json;

namespace LanvoBex.Mobile.Data.Models.Salary
{
    public class OpenSalaryParam
    {
        /// <summary>
        /// 是否需要密码
        /// </summary>
        [JsonProperty(PropertyName = "isNeedVerifyPassword", Required = Required.Default)]
        public bool IsNeedVerifyPassword { get; set; }


        /// <summary>
        /// 是否有过密码
        /// </summary>
        [JsonProperty(PropertyName = "isHadPassword", Required = Required.Default)]
        public bool IsHadPassword { get; set; }

        /// <summary>
        /// 直接跳转到详情页面
        /// </summary>
        [JsonProperty(PropertyName = "openDetailPage", Required = Required.Default)]
        public bool OpenDetailPage { get; set; }
    }
}
