/*
 * Carries the criteria for filtering a customer list: line and channel ids, lists of type, label
 * state, next-visit type and creation type values, and three optional yes/no flags.
 */
using LanvoBex.Mobile.Data.Enums;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Core.Models
{
    public class CustomerFilterModel
    {
        public long LineId { get; set; }
        public long ChannelId { get; set; }

        public List<long> Types { get; set; }

        public List<CustomerLabelState> CustomerStatus { get; set; }

        public List<int> NextVisitTypes { get; set; }

        public bool? IsShop { get; set; }

        public bool? IsImageStore { get; set; }

        public bool? IsLocation { get; set; }

        public List<CustomerCreateType> CreateTypes { get; set; }
    }
}
