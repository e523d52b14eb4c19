/*
 * Wraps a RegionDto tree as picker nodes, one per region, built recursively through Child. The
 * selected-id list is a path from the root: its first id picks this node's selected child and the
 * rest goes down to every child.
 */
using System.Collections.Generic;
using System.Linq;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Data.Models.BaseData;

namespace LanvoBex.Mobile.Core.ViewModels
{
    public class RegionTextSheet : RegionTextNode, RegionCascadeNode, IPicker
    {
        public RegionDto Orgional { get; set; }
        public List<RegionTextSheet> ChildList = new List<RegionTextSheet>();
        public RegionTextSheet(RegionDto origional, List<long> alreadySelectId)
        {
            Orgional = origional;
            if (alreadySelectId != null && alreadySelectId.Count > 0)
            {
                _alreadySelectId = alreadySelectId[0];
            }
            if (origional.Child != null && origional.Child.Count >0)
            {
                int selectIndex = 0;
                foreach (var child in origional.Child)
                {
                    // Children get the path minus its first id, e.g. [5, 12, 30] becomes [12, 30];
                    // a one-id path gives them null.
                    var childAlreadySelect = (alreadySelectId != null && alreadySelectId.Count > 1) ? alreadySelectId.Skip(1).ToList() : null;
                    ChildList.Add(new RegionTextSheet(child, childAlreadySelect));
                    if (_alreadySelectId == child.Id)
                    {
                        // Child ids 3, 5, 7 with a first id of 5 set this to 1; with no match it
                        // keeps its default 0.
                        SelectChildrenIndex = selectIndex;
                    }
                    else
                    {
                        selectIndex++;
                    }
                }
            }
            Children = ChildList;
        }
        private long _alreadySelectId;

        public int SelectChildrenIndex {get;set;}
        public IEnumerable<RegionTextNode> Children { get; set; }
        public string Text { get { return Orgional.Name; } }
    }
}
