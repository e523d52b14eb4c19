/*
 * One page of items of type T plus the overall TotalCount.
 */
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Models
{
    public class PagedResultDto<T>
    {

        public long TotalCount { get; set; }
        public List<T> Items { get; set; }
    }
}
