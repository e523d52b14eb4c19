/*
 * Pairs an ID with a next visit date.
 */
using System;

namespace LanvoBex.Mobile.Stores.Dto
{
    public class CustomerVisitDate
    {
        public long Id { get; set; }

        public DateTime NextVisitDate { get; set; }
    }
}
