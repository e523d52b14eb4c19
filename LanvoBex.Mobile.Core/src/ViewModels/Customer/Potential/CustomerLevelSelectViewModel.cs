/*
 * Single-select list of customer levels, backed by the fixed list passed in. Refersh turns each
 * level into a row showing its Name and marks the row selected when its LovTypeCode equals the
 * preselected code. GetSelectItem maps a row position back to the level at the same index. If the
 * list is null, Refersh yields a null result.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using LanvoBex.Mobile.Data.Models.Kv;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Potential
{
    public class CustomerLevelSelectViewModel : BaseSingleSlectViewModel<LovTypeDto>
    {
        private List<LovTypeDto> _customerLevels;
        private string _selectCode;

        public CustomerLevelSelectViewModel(List<LovTypeDto> customerLevels, string selectCode = null)
        {
            _customerLevels = customerLevels;
            _selectCode = selectCode;
        }


        public string SelectTitle { get; set; }

        public override LovTypeDto GetSelectItem(int position)
        {
            return _customerLevels[position];
        }

        public override Task<IEnumerable<SingleSelectItem>> Refersh()
        {
            return Task.FromResult(_customerLevels?.Select(customerLevel => new SingleSelectItem()
                {Content = customerLevel.Name, IsSelected = string.Equals(_selectCode, customerLevel.LovTypeCode)}));
        }
    }
}
