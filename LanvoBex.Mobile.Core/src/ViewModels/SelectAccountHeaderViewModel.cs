/*
 * Lists the branches of a CustomerCompBranchListDto as single-select items and marks the one whose
 * Id equals the preselected id. GetSelectItem indexes the same list, so a position in the shown
 * items maps straight back to its branch.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Data.Models.Customer;
using System.Linq;

namespace LanvoBex.Mobile.Core.ViewModels
{
    public class SelectAccountHeaderViewModel : BaseSingleSlectViewModel<CustomerCompBranch>
    {

        public string SelectTitle => Resource.Select_AccountHeader;
        public CustomerCompBranchListDto AccountHeader { get; set; }
        public List<CustomerAccountHeaderDto> Orgional { get; set; }
        public long AlreadySelect { get; set; }
        public SelectAccountHeaderViewModel(CustomerCompBranchListDto headerDtos, long alreadySelected)
        {
            AccountHeader = headerDtos;
            AlreadySelect = alreadySelected;
            // All branches are passed in up front, so paging is turned off.
            LoadMoreEnable = false;
        }
        public override Task<IEnumerable<SingleSelectItem>> Refersh()
        {
            // A null branch list yields an empty item list; otherwise items are projected lazily,
            // so IsSelected is compared when the result is enumerated.
            return AccountHeader != null ? Task.FromResult<IEnumerable<SingleSelectItem>>(AccountHeader.Select(branch =>
            {
                return new SingleSelectItem()
                {
                    Content = branch.Name,
                    IsSelected = AlreadySelect == branch.Id
                };
            })):Task.FromResult<IEnumerable<SingleSelectItem>>(new List<SingleSelectItem>());
        }

        public override CustomerCompBranch GetSelectItem(int position)
        {
            return AccountHeader[position];
        }
    }
}
