/*
 * Password change request. Newtonsoft writes its two members as newPassword and currentPassword.
 */
using Newtonsoft.Json;

namespace LanvoBex.Mobile.Data.Request.User
{
    public class ResetPasswordRequestDto
    {
        [JsonProperty("newPassword")]
        public string NewPassword { get; set; }

        [JsonProperty("currentPassword")]
        public string CurrentPassword { get; set; }
    }
}
