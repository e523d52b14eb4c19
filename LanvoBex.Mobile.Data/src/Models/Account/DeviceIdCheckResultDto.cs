/*
 * Device id check result: an integer Status plus the JSON ErrMsg text.
 */
namespace LanvoBex.Mobile.Data.Models.Account
{
    public class DeviceIdCheckResultDto
    {
        public int Status { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "ErrMsg")]
        public string Message { get; set; }
    }
}
