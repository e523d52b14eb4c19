/*
 * Offers a single-select list of caller-supplied customers, filtered in memory by name, and marks
 * the one whose Id equals the given selection. Each change to the search text reruns the filter,
 * and the filtered list then backs position lookups.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data.Models.Customer;

namespace LanvoBex.Mobile.Core.ViewModels.Customer
{
    public class PickDalviTorCustomerViewModel : BaseSingleSlectViewModel<DalviTorCustomerAbstractDto>
    {
        private long _selectId;

        private List<DalviTorCustomerAbstractDto> _items;

        private List<DalviTorCustomerAbstractDto> _currentItems;

        public string SelectTitle => "选择上级服务商"; 

        public override string SearchText
        {
            get => base.SearchText;
            set
            {
                base.SearchText = value; 
                OnRefresh();
            }
        }

        /// <summary>
        /// The default selectId of -1 marks nothing as selected unless an item has Id -1.
        /// </summary>
        public PickDalviTorCustomerViewModel(List<DalviTorCustomerAbstractDto> items,long selectId = -1L)
        {
            _items = items;
            _selectId = selectId;
            ShowSearchBar = true; 
        }

        public override DalviTorCustomerAbstractDto GetSelectItem(int position)
        {
            // Before the first refresh, the position indexes the full list.
            return (_currentItems ?? _items)[position];
        }

        public override Task<IEnumerable<SingleSelectItem>> Refersh()
        {
            return Task.Run(() =>
            {
                // The != false test keeps items whose Name is null, so unnamed entries stay
                // visible under any search.
                _currentItems = _items?.Where(item => string.IsNullOrEmpty(SearchText) || item.Name?.Contains(SearchText) != false)
                    .ToList();
                return _currentItems?.Select(item => new SingleSelectItem{Content = item.Name,IsSelected = item.Id == _selectId});
            });
        }
    }
}
