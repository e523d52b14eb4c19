/*
 * Feeds a single-select list of consumption items. Refersh filters the items by search text and
 * marks the one whose Id equals selectId. GetSelectItem maps a tapped position back to its item,
 * and setting SearchText triggers a refresh.
 */
using System.Collections.Generic;
using System.Linq;
using LanvoBex.Mobile.Data.Models.KeyAccount.Consumption;

namespace LanvoBex.Mobile.Core.ViewModels.KeyAccount
{
    public class SelectConsumptionSelectItemViewModel : BaseSingleSlectViewModel<ConsumptionSelectItem>
    {
        private long _selectId;
        private List<ConsumptionSelectItem> _consumptionSelectItems;
        private List<ConsumptionSelectItem> _showSelectItems;

        /// <summary>
        /// selectId defaults to 0, so no item is marked unless one has Id 0.
        /// </summary>
        public SelectConsumptionSelectItemViewModel(List<ConsumptionSelectItem> items, long selectId = 0)
        {
            _selectId = selectId;
            _consumptionSelectItems = items;
        }

        public string SelectTitle { get; set; }

        public override ConsumptionSelectItem GetSelectItem(int position)
        {
            // Indexes the filtered list from the last Refersh, so positions match what is shown,
            // not the full list.
            return _showSelectItems[position];
        }

        public override System.Threading.Tasks.Task<IEnumerable<SingleSelectItem>> Refersh()
        {
            if (!string.IsNullOrEmpty(SearchText))
            {
                // string.Contains is ordinal and case-sensitive; a null item list yields a null
                // result.
                _showSelectItems = _consumptionSelectItems?.Where(item => item.Name.Contains(SearchText)).ToList();
            }
            else
            {
                _showSelectItems = _consumptionSelectItems;
            }

            return System.Threading.Tasks.Task.FromResult(_showSelectItems?.Select(item => new SingleSelectItem()
            {
                Content = item.Name,
                IsSelected = item.Id == _selectId
            }));
        }

        public override string SearchText
        {
            get => base.SearchText;
            set
            {
                base.SearchText = value;
                OnRefresh();
            }
        }
    }
}
