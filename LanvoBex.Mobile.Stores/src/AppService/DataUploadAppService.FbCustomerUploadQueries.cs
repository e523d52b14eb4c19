/*
 * Gathers locally stored food-service customer details that are waiting for upload, picking them
 * by entity state. Added records feed the create queries and Modified records feed the update
 * query. The id lists are returned directly, while the detail queries pass deduplicated ids to
 * GetFbCustomerDetailDto to build the DTOs.
 */
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.SaleOrder;
using LanvoBex.Mobile.Data.Request;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Stores.Service;
using SQLite;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Stores.AppService
{
    /// <summary>
    /// 本地数据上传
    /// </summary>
    public partial class DataUploadAppService
    {

        /// <summary>
        /// 创建客户-ID
        /// </summary>
        /// <returns></returns>
        public async Task<List<long>> CreateCustomerIds()
        {
            // The food-service ids come first and the cp ids are appended after them in the same
            // list, so ids repeated across the two lists are kept.
            List<long> fbCustomerIds = await QueryCreateRestCustomerUploadIdsAsync();
            List<long> cpCustomerIds = await QueryCreateCpCustomerIdsAsync();
            fbCustomerIds.AddRange(cpCustomerIds);
            return fbCustomerIds;
        }

        /// <summary>
        /// 创建餐饮客户-ID
        /// </summary>
        /// <returns></returns>
        public async Task<List<long>> QueryCreateRestCustomerUploadIdsAsync()
        {
            List<CustomerFbDetailEntity> fbCustomerDetailList =
                await _customerFbDetailService.GetStateEntitiesAsync(EntityState.Added);
            // Ids keep the order the service returned and are not deduplicated here, unlike the
            // DTO queries.
            return fbCustomerDetailList.Select(r => r.Id).ToList();
        }

        /// <summary>
        /// 创建餐饮客户信息
        /// </summary>
        /// <returns></returns>
        public async Task<List<CustomerDetailDto>> QueryCreateFbCustomerUploadAsync()
        {
            List<CustomerFbDetailEntity> fbCustomerDetailList
                = await _customerFbDetailService.GetStateEntitiesAsync(EntityState.Added);
            // A null or empty result returns an empty list, so GetFbCustomerDetailDto is never
            // called with no ids.
            if (fbCustomerDetailList == null || fbCustomerDetailList.Count == 0)
            {
                return new List<CustomerDetailDto>();
            }
            // Distinct drops repeated ids; for example, 5, 7, 5 becomes 5, 7 before the detail
            // lookup.
            var ids = fbCustomerDetailList.Select(x => x.Id).Distinct().ToList();

            return await GetFbCustomerDetailDto(ids);
        }

        /// <summary>
        /// 更新餐饮客户
        /// </summary>
        /// <returns></returns>
        public async Task<List<CustomerDetailDto>> QueryUpdateRestCustomerUploadAsync()
        {
            // Same flow as the create query, but it selects Modified entities.
            List<CustomerFbDetailEntity> fbCustomerDetailList =
                await _customerFbDetailService.GetStateEntitiesAsync(EntityState.Modified);
            if (fbCustomerDetailList == null || fbCustomerDetailList.Count == 0)
            {
                return new List<CustomerDetailDto>();
            }
            var ids = fbCustomerDetailList.Select(x => x.Id).Distinct().ToList();
            return await GetFbCustomerDetailDto(ids);
        }
    }
}
