/*
 * Offers the given customer channel types as single-select items, marking the one whose Id equals
 * the preselected id; GetSelectItem returns the type at a tapped position from the same list.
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
    public class SelectChannelTypeViewModel : BaseSingleSlectViewModel<CustomerChannelTypeLookUpDto>
    {
        public string SelectTitle => Resource.Select_ChannelType;
        private List<CustomerChannelTypeLookUpDto> BusinessLines { get; set; }
        private long AlreadySelect { get; }
        public SelectChannelTypeViewModel(List<CustomerChannelTypeLookUpDto> businessLines, long businessLine)
        {
            // Falls back to an empty list so a null input shows no items instead of failing in
            // Refersh.
            BusinessLines = businessLines?? new List<CustomerChannelTypeLookUpDto>();
            AlreadySelect = businessLine;
        }

        public override CustomerChannelTypeLookUpDto GetSelectItem(int position)
        {
            return BusinessLines[position];
        }

        public override Task<IEnumerable<SingleSelectItem>> Refersh()
        {
            // Items are projected lazily in list order, which keeps item positions aligned with
            // GetSelectItem.
            return Task.FromResult<IEnumerable<SingleSelectItem>>(BusinessLines.Select(channelType =>
            {
                return new SingleSelectItem()
                {
                    Content = channelType.Name,
                    IsSelected = AlreadySelect == channelType.Id
                };
            }));
        }
    }
}
