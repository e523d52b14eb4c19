/*
 * A recursive menu tree node made of a MenuDto and its child nodes.
 */
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Models.Menu
{
    public class MenuViewDto
    {
        public MenuDto Menu { get; set; }
        public List<MenuViewDto> Children { get; set; }
    }
}
