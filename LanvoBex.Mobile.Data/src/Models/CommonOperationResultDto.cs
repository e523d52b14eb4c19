/*
 * Generic operation outcome whose Message reads the JSON field "WarningMsg" and whose
 * AbnormalItems reads "ExcBillNos"; Code is nullable, so an absent code stays null.
 */
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Models
{
    public class CommonOperationResultDto
    {
        [Newtonsoft.Json.JsonProperty("WarningMsg")]
        public string Message { get; set; }
        public bool IsSuccess { get; set; }
        public int? Code { get; set; }

        [Newtonsoft.Json.JsonProperty("ExcBillNos")]
        public List<string> AbnormalItems { get; set; }
    }
}
