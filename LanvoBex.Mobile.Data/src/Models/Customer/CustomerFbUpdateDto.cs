/*
 * Adds the record Id and a disable state (flag, reason code, free-text reason, time) to the create
 * payload's fields.
 */
using System;

namespace LanvoBex.Mobile.Data.Models.Customer
{
    public class CustomerFbUpdateDto : CustomerFbCreateDto
    {
        public long Id { get; set; }

        public bool IsDisable { get; set; }

        public int? DisabledReason { get; set; }

        public string OtherReason { get; set; }

        public DateTime? DisabledTime { get; set; }
    }
}
