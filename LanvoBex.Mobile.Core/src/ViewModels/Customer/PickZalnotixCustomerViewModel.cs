/*
 * Keeps the caller's customer list and a filtered copy that is rebuilt on every search-text
 * change. Pick positions from the view index into that filtered copy.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data.Models.Customer.Zalnotix;

namespace LanvoBex.Mobile.Core.ViewModels.Customer
{
    /// <summary>
    /// Single-select picker over a list of Zalnotix customers supplied by the caller, filtered in
    /// memory by name.
    /// </summary>
    public class PickZalnotixCustomerViewModel : BaseSingleSlectViewModel<ZalnotixCustomer>
    {
        public PickZalnotixCustomerViewModel(List<ZalnotixCustomer> zalnotixCustomers)
        {
            ShowSearchBar = true;
            SearchPlaceHolder = "输入客户名称";
            _customers = zalnotixCustomers;
        }

        public string SelectTitle => "选择丰厨客户";

        public override string SearchText
        {
            get => base.SearchText;
            set
            {
                // Setting the text reruns the filter at once, so every keystroke refreshes the
                // list.
                base.SearchText = value; 
                OnRefresh();
            }
        }

        public override ZalnotixCustomer GetSelectItem(int position)
        {
            // Positions refer to the last filtered list, so Refersh must have run before a pick.
            return _currentCustomers[position];
        }

        public override async Task<IEnumerable<SingleSelectItem>> Refersh()
        {
            return await Task.Run(() =>
            {
                // The == true test drops items with a null Name whenever search text is set. The
                // match is case-sensitive.
                _currentCustomers = _customers.Where(item => string.IsNullOrEmpty(SearchText) || item.Name?.Contains(SearchText) == true)
                    .ToList(); 
                // No row is marked selected, because this picker takes no initial selection.
                return _currentCustomers?.Select(item => new SingleSelectItem{Content = item.Name}).ToList();
            });
        }

        private List<ZalnotixCustomer> _customers;

        private List<ZalnotixCustomer> _currentCustomers;
    }
}
