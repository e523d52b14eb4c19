/*
 * Rule check reply whose JSON Switch value maps to Result, with a Message.
 */
namespace LanvoBex.Mobile.Data.Models.Activities
{
    public class ActivityMotivationRuleCheckResultDto
    {
        /// <summary>
        /// 1 是 0 否
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "Switch")]
        public int Result { get; set; }

        public string Message { get; set; }
    }
}
