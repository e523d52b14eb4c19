/*
 * Wraps the sales way options as a list of BaseLovValueDto items.
 */
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Models.Customer
{
    public class SalesWayDto
    {
        public List<BaseLovValueDto> Items { get; set; }
    }
}
