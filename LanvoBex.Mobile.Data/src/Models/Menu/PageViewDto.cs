/*
 * A recursive page tree node: a PageDto, its child nodes, and a separate flat PageDto list.
 */
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Models.Menu
{
    public class PageViewDto
    {
        public PageDto Page { get; set; }
        public List<PageViewDto> Children { get; set; }
        public List<PageDto> PagesWithChildren { get; set; }
    }
}
