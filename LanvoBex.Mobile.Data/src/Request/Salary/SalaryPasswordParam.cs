/*
 * Sends a user id and a password hash to switch commission detail visibility on or off. Newtonsoft
 * serializes Password under the name PasswordHash.
 */
using Newtonsoft.Json;

namespace LanvoBex.Mobile.Data.Request.Salary
{
    public class SalaryPasswordParam
    {
        /// <summary>
        /// 用户id
        /// </summary>
        [JsonProperty("UserId")]
        public long UserId { get; set; }

        /// <summary>
        /// hash加密的密码
        /// </summary>
        [JsonProperty("PasswordHash")]
        public string Password { get; set; }

        /// <summary>
        /// false:关闭佣金详情是否可见；true:开启佣金详情可见；
        /// </summary>
        public bool IsVisible { get; set; }
    }
}
