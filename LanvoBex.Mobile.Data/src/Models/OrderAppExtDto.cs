/*
 * Extra order metadata: the bill id, a unique id, an action string, the app version and platform,
 * and local create and modify times.
 */
using System;

namespace LanvoBex.Mobile.Data.Models
{
    public class OrderAppExtDto
    {
        public long BillId { get; set; }
        public string UniqueId { get; set; }
        public string Action { get; set; }
        public string AppVersion { get; set; }
        public string AppPlatform { get; set; }
        public DateTime LocalCreateTime { get; set; }
        public DateTime LocalModifyTime { get; set; }
    }
     
}
