/*
 * Holds a begin and an end DateTime, bound to the JSON keys "unsvrbegintime" and "unsvrendtime".
 */
using System;

namespace LanvoBex.Mobile.Data.Models
{
    public class SystemMaintenanceInfoDto
    {
        [Newtonsoft.Json.JsonProperty("unsvrbegintime")]
        public DateTime BeginTime { get; set; }
        [Newtonsoft.Json.JsonProperty("unsvrendtime")]
        public DateTime EndTime { get; set; }
    }
}
