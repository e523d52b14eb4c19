/*
 * Event arguments for uploaded customers: a business line plus their ids, copied into a new list
 * at construction. Null ids make AddRange throw.
 */
using System;
using System.Collections.Generic;
using LanvoBex.Mobile.Data.Enums;

namespace LanvoBex.Mobile.Core.Event
{
    public class CustomerUploadedEventArgs: EventArgs
    {
        public CustomerUploadedEventArgs(BusinessLineEnum businessLine, IEnumerable<long> ids)
        {
            this.BusinessLine = businessLine;
            this.CustomerIds.AddRange(ids);
        }

        public BusinessLineEnum BusinessLine { get; }

        public List<long> CustomerIds { get; } = new List<long>();

    }
}
