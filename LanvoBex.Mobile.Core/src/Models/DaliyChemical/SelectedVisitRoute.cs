/*
 * Holds a chosen visit route's name and id together with its StdCustIds list.
 */
using System.Collections.Generic;

namespace LanvoBex.Mobile.Core.Models.DaliyChemical
{
    public class SelectedVisitRoute
    {
        public string Name { get; set; }

        public long Id { get; set; }

        public List<long> StdCustIds { get; set; }
    }
}
