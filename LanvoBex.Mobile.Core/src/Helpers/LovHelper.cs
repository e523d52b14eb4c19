/*
 * Caches bill subtypes per order class and looks up sale-type names through the base data service.
 * One shared instance, created on first access to Instance, holds the service and a cache keyed by
 * the two seeded classes. GetSubTypesAsync fills a class's list on first use, and FindById and
 * FindByCode search that list.
 */
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.BaseData;
using LanvoBex.Mobile.Data.Request.Customer.Cp;
using LanvoBex.Mobile.Data.Request.Kv;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Helpers
{
    public class LovHelper
    {
        /// <summary>
        /// Built with the public parameterless constructor on first access.
        /// </summary>
        private static readonly Lazy<LovHelper> _instance = new Lazy<LovHelper>();
        private readonly IBaseDataService _service;
        /// <summary>
        /// Only these two keys exist; passing any other class makes the indexer throw
        /// KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<OrderTypeEnum, List<BillTypeDto>> _caches = new Dictionary<OrderTypeEnum, List<BillTypeDto>>()
        {
            [OrderTypeEnum.销售订单] = new List<BillTypeDto>(),
            [OrderTypeEnum.退单] = new List<BillTypeDto>()
        };

        public LovHelper()
        {
            _service = DependencyService.Get<IBaseDataService>();
        }

        public static LovHelper Instance => _instance.Value;

        public async Task<List<BillTypeDto>> GetSubTypesAsync(OrderTypeEnum billClazz)
        {
            // An empty list counts as not loaded, so a class whose query returned nothing is
            // queried again on the next call.
            if (_caches[billClazz].Any()) return _caches[billClazz];
            // The key is a bill class seeded in _caches, 销售订单 or 退单 (the sale bills' order
            // type names have 销售订单's value); it is also the server's BillType id.
            var result = await _service.QueryBillTypesAsync(new BillTypeCondition { BillTypeIds = new[] { (long)billClazz } }).IgnoreExceptionAsync();
            // A null result adds nothing, and the empty list is returned.
            if (result != null)
                _caches[billClazz].AddRange(result);
            return _caches[billClazz];
        }

        public async Task<BillTypeDto> FindById(OrderTypeEnum billClass, long id)
        {
            // A missing id falls back to BillTypeDto.EMPTY rather than null.
            return await GetSubTypesAsync(billClass).ContinueWith(task => task.Result.FirstOrDefault(item => item.Id == id) ?? BillTypeDto.EMPTY);
        }

        public async Task<BillTypeDto> FindByCode(OrderTypeEnum billClass, string code)
        {
            return await GetSubTypesAsync(billClass).ContinueWith(task => task.Result.FirstOrDefault(item => string.Equals(item.Code, code)) ?? BillTypeDto.EMPTY);
        }

        public async Task<string> GetLovNamAsync(string code)
        {
            // Queries the sale-type values on every call with no caching. Returns null when no
            // item matches the code or when Items is null.
            var response = await _service.QueryLovValuesAsync(new LovValuesQueryCondition()
            {
                LovTypeCodes = new List<string> { LovTypeCode.SaleTypeCode }
            });
            return response.Items?.FirstOrDefault(t => t.Code == code)?.Name;
        }
    }
}
