/*
 * Shows a caller-supplied list of units as a single-choice list, marking the unit whose Code
 * equals the code given at construction.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data.Models.Kv;

namespace LanvoBex.Mobile.Core.ViewModels.Customer
{
    public class SelectConsumeUnitViewModel : BaseSingleSlectViewModel<LovTypeDto>
    {
        private List<LovTypeDto> _units;
        private string _alreadySelectCode;
        public string SelectTitle => "用量单位";
        public SelectConsumeUnitViewModel(List<LovTypeDto> units,string? alreadyCode = default)
        {
            _units = units;
            _alreadySelectCode = alreadyCode;
        }
        public override LovTypeDto GetSelectItem(int position)
        {
            return _units[position];
        }

        /// <summary>
        /// Select is deferred, so IsSelected is computed when the rows are enumerated; the match is
        /// ordinal and case-sensitive, and a null list yields a null sequence.
        /// </summary>
        public override Task<IEnumerable<SingleSelectItem>> Refersh()
        {
            return Task.FromResult(_units?.Select(unit=>new SingleSelectItem
            {
                Content = unit.Name,
                IsSelected = string.Equals(unit.Code,_alreadySelectCode)
            }));
        }
    }
}
