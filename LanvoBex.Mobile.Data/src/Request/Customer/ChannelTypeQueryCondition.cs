/*
 * Wraps a nested Rootobject, a channel-type filter that carries both single and list forms of Id
 * and Name, plus business-line names. The outer class declares no members of its own.
 */
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.Customer
{
    public class ChannelTypeQueryCondition
    {
        /// <summary>
        /// Callers reach this type as ChannelTypeQueryCondition.Rootobject.
        /// </summary>
        public class Rootobject
        {
            public List<string> NameBusinessLines { get; set; }
            public List<string> Names { get; set; }
            public long Id { get; set; }
            public List<long> Ids { get; set; }
            public long BussLineId { get; set; }
            public string Name { get; set; }
            public bool IsValid { get; set; }
            public string Remark { get; set; }
            public bool IsCustomer { get; set; }
        }
    }
}
