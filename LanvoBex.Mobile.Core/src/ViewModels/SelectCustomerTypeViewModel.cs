/*
 * Presents the given customer types as single-select items with the preselected id marked, and
 * hands back the type at a tapped position from the same list.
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
    public class SelectCustomerTypeViewModel : BaseSingleSlectViewModel<CustomerTypeLookUpDto>
    {
        public string SelectTitle => Resource.Select_CustomerType;
        private List<CustomerTypeLookUpDto> CustomerType { get; set; }
        private long AlreadySelect { get; }
        public SelectCustomerTypeViewModel(List<CustomerTypeLookUpDto> businessLines, long customerType)
        {
            // Null input becomes an empty list, so the picker shows nothing rather than failing.
            CustomerType = businessLines ?? new List<CustomerTypeLookUpDto>();
            AlreadySelect = customerType;
        }

        public override CustomerTypeLookUpDto GetSelectItem(int position)
        {
            return CustomerType[position];
        }

        public override Task<IEnumerable<SingleSelectItem>> Refersh()
        {
            // An id matching no entry leaves every item unselected; each item's position equals
            // its index in CustomerType, which GetSelectItem relies on.
            return Task.FromResult<IEnumerable<SingleSelectItem>>(CustomerType.Select(channelType =>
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
