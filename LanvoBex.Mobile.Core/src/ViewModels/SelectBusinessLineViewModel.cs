/*
 * Shows a given list of business lines as single-select items, marking the one whose Id matches
 * the preselected id, and returns the entry at a tapped position from the same list.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Service.Interfaces;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Core.ViewModels
{
    public class SelectBusinessLineViewModel : BaseSingleSlectViewModel<BusinessLineLookUpDto>
    {
        public string SelectTitle => Resource.Select_BusinessLine;
        private List<BusinessLineLookUpDto> BusinessLines { get; set; }
        private long AlreadySelect { get; }
        public SelectBusinessLineViewModel(List<BusinessLineLookUpDto> businessLines, long businessLine)
        {
            // A null list is replaced by an empty one so Refersh and GetSelectItem never see null;
            // Refersh then yields no items.
            BusinessLines = businessLines ?? new List<BusinessLineLookUpDto>();
            AlreadySelect = businessLine;
        }

        public override BusinessLineLookUpDto GetSelectItem(int position)
        {
            // Positions follow the list order Refersh enumerates, so no mapping is needed.
            return BusinessLines[position];
        }

        public override Task<IEnumerable<SingleSelectItem>> Refersh()
        {
            return Task.FromResult<IEnumerable<SingleSelectItem>>(BusinessLines.Select(businessLine =>
            {
                return new SingleSelectItem()
                {
                    Content = businessLine.Name,
                    IsSelected = AlreadySelect == businessLine.Id
                };
            }));
        }
    }
}
