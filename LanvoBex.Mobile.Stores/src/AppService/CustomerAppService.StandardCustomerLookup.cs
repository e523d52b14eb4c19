/*
 * Returns one page of standard customers, and passes standard-customer updates on to the customer
 * service. The lookup runs inside a single database transaction. It pages the filtered customer
 * rows first. It then batch-loads the linked detail, level, channel type, customer type and
 * customer system rows by their ids into dictionaries. Finally it joins them in memory into lookup
 * DTOs. The update method adds no logic of its own.
 */
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Request.Customer;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Service;
using LanvoBex.Mobile.Stores.Extensions;

namespace LanvoBex.Mobile.Stores.AppService
{
    public partial class CustomerAppService
    {
        #region 客户管理
        /// <summary>
        /// 标准客户查询*
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="pageNum"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public async Task<List<StandardCustomerLookupDto>> LookupStandardCustomerAsync(StandardCustomerQueryDto condition, int pageNum = 1, int pageSize = 30)
        {
            // Stays an empty list unless the transaction callback finds at least one matching
            // record and replaces it.
            List<StandardCustomerLookupDto> result = new List<StandardCustomerLookupDto>();

            // All reads share the one connection passed to this callback, so the page and its
            // related lookups come from the same transaction.
            await _dbContext.RunInTransactionAsync(conn =>
            {
                var query = conn.GetEntitySet<CustomerEntity>(q =>
                {
                    // Fixed filters always apply: only rows on the Cp business line are returned,
                    // whatever the condition holds.
                    q = q.Where(x => x.BussLineId == (long)BusinessLineEnum.Cp);//客户
                    // Type 2 marks a standard customer.
                    q = q.Where(x => x.Type == 2);//标准客户
                    // Each optional filter applies only when its value is set: ids greater than
                    // zero, or a non-null name-or-code text matched as a substring of either Name
                    // or Code.
                    q = q.WhereIf(condition.BussLineId > 0, r => r.BussLineId == condition.BussLineId)
                        .WhereIf(condition.BranchId > 0, r => r.BranchId == condition.BranchId)
                        .WhereIf(condition.CustChannelTypeId > 0, r => r.CustChannelTypeId == condition.CustChannelTypeId)
                        .WhereIf(!condition.NameOrCode.IsNull(), r => r.Name.Contains(condition.NameOrCode) || r.Code.Contains(condition.NameOrCode))
                        ;
                    // Newest ids first, so paging gives a stable order.
                    q = q.OrderByDescending(r => r.Id);
                    return q;
                }, new PageQuery { PageIndex = pageNum, PageSize = pageSize });

                // Returning here leaves result as the empty list and skips every related lookup.
                if (query.TotalRecords <= 0)
                    return;

                // Detail rows share the customer's Id, so the page's own ids fetch them directly.
                var ids = query.Entities.Select(r => r.Id).ToList();
                var customerDetails = conn.GetEntitiesByIds<CustomerCpDetailEntity>(ids).ToDictionary(r => r.Id);

                var custLevelIds = query.Entities.Select(r => r.CustomerLevelId).ToList();
                // Only the level name is kept, keyed by level id.
                var custLevelInfo = conn.GetEntitiesByIds<CustomerLevelEntity>(custLevelIds).ToDictionary(r => r.Id, r => r.Name);

                // Distinct keeps each id once, even when many customers on the page share the same
                // channel or customer type.
                List<long> custChannelTypeIds = query.Entities.Select(r => r.CustChannelTypeId).Distinct().ToList();
                List<long> custTypeIds = query.Entities.Select(r => r.CustTypeId).Distinct().ToList();

                var custChannelTypeDictory = conn.GetEntitiesByIds<CustomerChannelTypeEntity>(custChannelTypeIds).ToDictionary(r => r.Id, r => r.Name);

                var custTypeDictory = conn.GetEntitiesByIds<CustomerTypeEntity>(custTypeIds).ToDictionary(r => r.Id, r => r.Name);

                // Customer system names are loaded the same way, keyed by customer system id.
                var customerSystemIds = query.Entities.Select(r => r.CustomerSystemId).ToList();
                var customerSystem = conn.GetEntitiesByIds<CustomerSystemEntity>(customerSystemIds)
                    .ToDictionary(r => r.Id, r => r.Name);

                // Built after all lookups are loaded, so every row is resolved from the in-memory
                // dictionaries without further queries.
                result = query.Entities.Select(item =>
                {
                    // A missing related row yields null instead of an exception. With no detail
                    // row, IsBelongLocal falls back to its default, OilShelfNum to 0 and Remark to
                    // null.
                    var cpDetail = customerDetails.ContainsKey(item.Id) ? customerDetails[item.Id] : null;
                    var custChannelTypeName = custChannelTypeDictory.ContainsKey(item.CustChannelTypeId) ? custChannelTypeDictory[item.CustChannelTypeId] : null;
                    var custTypeName = custTypeDictory.ContainsKey(item.CustTypeId) ? custTypeDictory[item.CustTypeId] : null;
                    var cusSysName = customerSystem.ContainsKey(item.CustomerSystemId) ? customerSystem[item.CustomerSystemId] : null;
                    var customerLevelName = custLevelInfo.ContainsKey(item.CustomerLevelId) ? custLevelInfo[item.CustomerLevelId] : null;

                    return new StandardCustomerLookupDto
                    {
                        Address = item.Address,
                        BussLineId = item.BussLineId,
                        ClientStdId = item.Id,
                        Code = item.Code,
                        CusSysId = item.CustomerSystemId,
                        CusSysName = cusSysName,
                        CustChannelTypeId = item.CustChannelTypeId,
                        CustChannelTypeName = custChannelTypeName,
                        CustomerLevelId = item.CustomerLevelId,
                        CustomerLevelName = customerLevelName,
                        CustTypeId = item.CustTypeId,
                        CustTypeName = custTypeName,
                        Id = item.Id,
                        IsBelongLocal = cpDetail?.IsBelongLocal ?? default,
                        IsValid = item.IsValid,
                        Latitude = item.Latitude.ToString(),
                        Longitude = item.Longitude.ToString(),
                        Name = item.Name,
                        OilShelfNum = cpDetail?.OilShelfNum ?? 0,
                        RegionFullName = item.RegionFullName,
                        RegionId = item.RegionId,
                        Remark = cpDetail?.Remark,
                        SimpleName = item.SimpleName
                    };
                }).ToList();
            });

            // Holds the list assigned inside the transaction callback, or the initial empty list
            // when nothing matched.
            return result;
        }
        /// <summary>
        /// 更新标准客户
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        public async Task<bool> UpdateStandardCustomerAsync(UpdateMobileStdCustDto dto)
        {
            // Returns whatever result the customer service reports for the update.
            return await _customerService.UpdateStandardCustomerAsync(dto);
        }
        #endregion
    }
}
