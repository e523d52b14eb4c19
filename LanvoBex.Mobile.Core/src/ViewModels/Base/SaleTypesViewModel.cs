/*
 * Supplies the sale-type choices for a single-select list. Refersh queries the sale types once,
 * keeps them in _saleTypes, and maps each one to a row that is selected when its code matches
 * SelectCode. GetSelectItem reads from the same cache by position. Setting FixGifts empties the
 * cache and refreshes, which narrows the list to the two gift types or restores the full list.
 */
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.BaseData;
using LanvoBex.Mobile.Data.Request.Customer.Cp;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Base
{
    public class SaleTypesViewModel :BaseSingleSlectViewModel<SaleTypeDto>
    {
        /// <summary>
        /// Refersh and GetSelectItem share this cache. When it is null or empty, the next Refersh
        /// queries again.
        /// </summary>
        List<SaleTypeDto> _saleTypes;

        /// <summary>
        /// Refersh reads this to decide which rows are enabled. Setting it does not start a
        /// refresh.
        /// </summary>
        public string BillCode;

        public SaleTypesViewModel(string selectCode = null)
        {
            this.SelectCode = selectCode;
            _service = this.GetService<IBaseDataService>();
            // This is called after _service is assigned, because Refersh queries through it.
            this.OnRefresh();
        }
        private readonly IBaseDataService _service;
        private bool _fixGifs;
        public string SelectCode { get; set; }

        public bool FixGifts
        {
            get => _fixGifs;
            set
            {
                if (_fixGifs == value)
                    return;
                // Emptying the cache makes the next Refersh query again and apply the new gift
                // filter.
                _saleTypes?.Clear();
                _fixGifs = value;
                this.OnRefresh();
            }
        }
        public override SaleTypeDto GetSelectItem(int position)
        {
           // The position indexes the cached list, in the same order as the rows that Refersh
           // returns.
           return  _saleTypes.ElementAt(position);
        }

        public string SelectTitle { get { return "选择销售类型"; } }

        public async override Task<IEnumerable<SingleSelectItem>> Refersh()
        {
            var reqDto = new Data.Request.Customer.Cp.SaleTypeCondition
            {
                LovTypeCode = "SaleType",
                IsValid= true
            };

            
            return await Task.Run(async () =>
            {
                // The service is queried only when the cache is empty, so an empty result leads to
                // a new query on every refresh.
                if ((_saleTypes == null) || !_saleTypes.Any())
                    _saleTypes = await _service.QuerySaleTypesAsync(reqDto).ContinueWith(t =>
                     {
                         // If the query failed, Result rethrows its error to the caller of
                         // Refersh.
                         var temp = t.Result.Items;
                         if (this.FixGifts)
                             temp = temp?.Where(item => item.Code == SaleTypeCodeEnum.SalesGifts || item.Code == SaleTypeCodeEnum.WelfareGifts).ToList();
                         _saleTypes = temp;

                         return _saleTypes;
                     });
               // If the cache is still null, the result is null rather than an empty list.
               return _saleTypes?.Select(item => new SingleSelectItem
                {
                   Content = item.Name,
                   IsSelected = string.Equals(this.SelectCode, item.Code),
                   RowEnable = !(BillCode == "113" || BillCode == "114") || (item.Code == SaleTypeCodeEnum.SalesGifts || item.Code == SaleTypeCodeEnum.WelfareGifts),
                });
            });
        }
    }
}
