/*
 * Feeds a single-select list of chain-store brands. It uses the list passed to the constructor, or
 * fetches valid chain stores in one page if that list is null or empty. The list is kept so a
 * selected position maps back to the same DTO, and the entry whose Id equals the given id starts
 * selected.
 */
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Core.ViewModels.Customer
{
    /// <summary>
    /// 加盟品牌
    /// </summary>
    public class ChainStoreSelectViewModel : BaseSingleSlectViewModel<ChainStoreDto>
    {
        public string SelectTitle { get; set; }

        long _alreadSelectId;

        ICustomerService _customerService;

        List<ChainStoreDto> _chainStoreDtos;

        public ChainStoreSelectViewModel(long alreadySelectId, List<ChainStoreDto> chainStoreDtos = null)
        {
            _alreadSelectId = alreadySelectId;
            _customerService = GetService<ICustomerService>();
            _chainStoreDtos = chainStoreDtos;
        }

        /// <summary>
        /// The fetched list is stored in _chainStoreDtos, so later refreshes reuse it; if the
        /// service returns null, this returns null.
        /// </summary>
        public async override Task<IEnumerable<SingleSelectItem>> Refersh()
        {
            ChainStoreQueryCondition condition = new ChainStoreQueryCondition()
            {
                IsValid = true,
            };
            if(_chainStoreDtos == null || _chainStoreDtos.Count == 0)
            {
                _chainStoreDtos = await _customerService.QueryChainStoreListAsync(condition, QueryPageParams.SingleonePage);
            }
            return _chainStoreDtos?.Select(chainStore =>
            {
                return new SingleSelectItem()
                {
                    Content = chainStore.Name,
                    IsSelected = chainStore.Id == _alreadSelectId,
                };
            });
        }

        /// <summary>
        /// The position indexes _chainStoreDtos directly, which works because Refersh builds its
        /// items in the same order.
        /// </summary>
        public override ChainStoreDto GetSelectItem(int position)
        {
            return _chainStoreDtos[position];
        }
    }
}
