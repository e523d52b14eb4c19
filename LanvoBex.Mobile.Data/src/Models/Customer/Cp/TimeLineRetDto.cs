/*
 * Groups timeline entries under one date and merges new entries in without adding duplicates.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanvoBex.Mobile.Data.Models.Customer.Cp
{
    public class TimeLineRetDto
    {
        public DateTime Date { get; set; }

        public List<TimeLineItemDto> Items { get; set; }

        /// <summary>
        /// Creates Items on first use, then appends each incoming entry that TimeLineItemComparer
        /// does not match to one already present. Entries added earlier in the same call count too,
        /// so a batch holding two equal entries adds only one. The items argument must not be null.
        /// </summary>
        public void AddItems(IEnumerable<TimeLineItemDto> items)
        {
            if (Items == null)
                Items = new List<TimeLineItemDto>();

            foreach (var item in items)
            {
                if (Items.Contains(item, new TimeLineItemComparer()))
                    continue;
                else
                    Items.Add(item);
            }
        }
    }
}
