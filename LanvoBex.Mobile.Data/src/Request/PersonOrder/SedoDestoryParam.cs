/*
 * Lists the ids to void, with Action preset to a fixed text that a caller may overwrite.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LanvoBex.Mobile.Data.Request.PersonOrder
{
    public class SedoDestoryParam
    {
        public string Action { get; set; } = "益分销作废";
        public List<long> Ids { get; set; }
    }
}
