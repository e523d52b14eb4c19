/*
 * Supplies a single-select list of bill types for one order type and marks the entry whose code
 * matches SelectCode. The first Refersh fetches sub types from LovHelper, drops codes 111 and 112,
 * and caches the rest in _billTypes. Later refreshes reuse that cache while it is non-empty, so
 * GetSelectItem positions match the rows of the last refresh.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.BaseData;

namespace LanvoBex.Mobile.Core.ViewModels.Base
{
    public class BillTypesViewModel : BaseSingleSlectViewModel<BillTypeDto>
    {
        /// <summary>
        /// Null until the first refresh fills it; GetSelectItem indexes into it by row position.
        /// </summary>
        private IEnumerable<BillTypeDto>? _billTypes;

        public BillTypesViewModel(OrderTypeEnum orderType, string selectCode = null)
        {
            SelectCode = selectCode;
            OrderType = orderType;
        }

        private OrderTypeEnum OrderType { get; }

        public string SelectCode { get; set; }

        public override BillTypeDto GetSelectItem(int position)
        {
            return _billTypes!.ElementAt(position);
        }

        public override async Task<IEnumerable<SingleSelectItem>> Refersh()
        {
            return await Task.Run(async () =>
            {
                // A null or empty cache triggers a fetch and filter; a non-empty cache is returned
                // as it is.
                var types = _billTypes == null || !_billTypes.Any() ? await LovHelper.Instance.GetSubTypesAsync(OrderType).ContinueWith(task =>
                {
                    var newTypes = new List<BillTypeDto>();
                    foreach (var dto in task.Result)
                    {
                        if (dto.Code != "111" && dto.Code != "112")
                        {
                            newTypes.Add(dto);
                        }
                    }
                    _billTypes = newTypes;
                    return _billTypes;
                }) : _billTypes;
                // Each type becomes a row showing its Name; string.Equals compares ordinally and
                // accepts nulls, so a null SelectCode marks only rows whose Code is also null.
                return types?.Select(item =>
                {
                    return new SingleSelectItem()
                    {
                        Content = item.Name,
                        IsSelected = string.Equals(SelectCode, item.Code)
                    };
                });
            });
        }

        public string SelectTitle => "选择单据类型";
    }
}
