/*
 * Sedo order stock check result: a success flag, IsCheckUsableQty as an int, and details bound to
 * the JSON field "Detls".
 */
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Models
{
  public class CheckSedoOrderStockResult
    {
        public bool IsSuccess { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("Detls")]
       public List<CheckSedoOrderStockResultDetail> Details { get; set; }

        public int IsCheckUsableQty { get; set; }
    }
}
