/*
 * Loads the price sets of DistributorId from the customer service on each refresh and shows them
 * as single-select items, marking the one whose Id equals SelectId. The loaded list is kept so
 * GetSelectItem returns the set at a tapped position from the last refresh.
 */
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data.Enums;

namespace LanvoBex.Mobile.Core.ViewModels
{
    public class SelectPriceSetViewModel : BaseSingleSlectViewModel<PriceSetDto>
    {
        ICustomerService _customerService;
        public string SelectTitle => Resource.Select_PriceSet;
        private List<PriceSetDto> PriceSet { get; set; }
        public long? SelectId { get; set; }

        /// <summary>
        /// 经销商ID
        /// </summary>
        public long DistributorId { get; set; }
        public BusinessLineEnum BusinessLine { get; set; }
        public SelectPriceSetViewModel()
        {
            _customerService = GetService<ICustomerService>();
            LoadMoreEnable = false;
        }

        public override PriceSetDto GetSelectItem(int position)
        {
            // Returns null before any refresh or when the service returned null.
            return PriceSet?.ElementAt(position);
        }

        public override async Task<IEnumerable<SingleSelectItem>> Refersh()
        {
            PriceSet = await _customerService.GetPriceSetAsync(DistributorId);

            // A null service result is passed on as null; a null SelectId marks no item.
            return PriceSet?.Select(ps =>
            {
                return new SingleSelectItem()
                {
                    Content = ps.Name,
                    IsSelected = ps.Id == SelectId
                };
            });
        }
    }
}
