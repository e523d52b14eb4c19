/*
 * Keeps the device's local SQLite copy of customer data in step with the server and answers
 * lookups against it. Query methods either read through _dbContext, sometimes inside their own
 * transaction, or delegate to the region and chain-system services. CreateOrUpdate and
 * DeleteCustomers instead take the caller's SQLiteConnection and open no transaction themselves.
 * Both ClearAsync and DeleteCustomers check rows whose State is not Unchanged, so pending local
 * edits are not removed.
 */
using LanvoBex.Mobile.Stores.Service;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Data.Models.Customer.Cp;
using LanvoBex.Mobile.Data.Models.Customer.Employ;
using LanvoBex.Mobile.Data.Models.Visit;
using LanvoBex.Mobile.Data.Request.Visit;
using System.Threading;
using SQLite;
using Xamarin.Forms.Internals;

namespace LanvoBex.Mobile.Stores.AppService
{
    /// <summary>
    /// 客户领域业务聚合服务
    /// </summary>
    public partial class CustomerAppService
    {
        /// <summary>
        /// 查询CP客户区域列表
        /// </summary>
        public async Task<List<RegionDetailResultDto>> QueryRegionListAsync()
        {
            // Every business-scope row is read; only its CountryId is used below, as the region id
            // to look up.
            var companyRegionRels = await _dbContext
                    .Table<MdpCustBizScopeEntity>()
                    .ToListAsync();
            // With no scope rows the region service is not called at all and an empty list comes
            // back.
            if (companyRegionRels.Count == 0)
            {
                return new List<RegionDetailResultDto>();
            }

            // Distinct keeps a region that is shared by several scope rows from being fetched and
            // returned more than once.
            var regionIds = companyRegionRels
                .Select(o => o.CountryId)
                .Distinct()
                .ToList();

            var regions = await this._regionService.GetEntitiesByIdsAsync(regionIds);
            var result = new List<RegionDetailResultDto>();
            foreach (var region in regions)
            {
                var dto = new RegionDetailResultDto();
                // FullPath holds slash-separated ids and FullName holds slash-separated names at
                // matching positions, for example FullPath "1/20/300" with FullName "A/B/C" gives
                // province 1 "A", city 20 "B" and county 300 "C". The segment count comes from
                // names only, so ids are expected to have at least as many segments, and int.Parse
                // throws on a segment that is not numeric. Segments past the third are ignored.
                var ids = region?.FullPath?.Trim()?.Split('/');
                var names = region?.FullName?.Trim()?.Split('/');
                var length = names?.Length ?? 0;
                if (length > 0)
                {
                    dto.ProvinceName = names[0].Trim();
                    dto.ProvinceId = int.Parse(ids[0].Trim());
                }

                if (length > 1)
                {
                    dto.CityName = names[1].Trim();
                    dto.CityId = int.Parse(ids[1].Trim());
                }

                if (length > 2)
                {
                    dto.CountyName = names[2].Trim();
                    dto.CountyId = int.Parse(ids[2].Trim());
                }
                // A null region, or one without FullName, still adds a DTO with all fields left at
                // their defaults.
                result.Add(dto);
            }

            return result;
        }

        /// <summary>
        /// 获取几单动定
        /// </summary>
        public async Task<List<PriceSetDto>> GetPriceSetAsync(long distributorId)
        {
            List<PriceSetDto> result = null;
            // The query runs synchronously on the connection passed to the callback, and result is
            // assigned inside it so it can be returned once the transaction completes.
            await _dbContext.RunInTransactionAsync(conn =>
            {
                // Only valid price sets of this distributor that appear in no
                // price_set_cust_type_rel row are kept; the correlated not-in subquery drops any
                // set bound to a customer type. The single ? is bound to distributorId.
                result = conn.Query<PriceSetEntity>("select price_set.* from price_set " +
                                                    "where price_set.IsValid = 1 and price_set.Id not in (select rel.PriceSetId from price_set_cust_type_rel as rel where rel.PriceSetId = price_set.Id) " +
                                                    "and price_set.DistributorId = ?", distributorId)
                                                    .Select(o => new PriceSetDto
                                                    {
                                                        IsValid = o.IsValid,
                                                        Id = o.Id,
                                                        Name = o.Name
                                                    }).ToList();
            });
            return result;
        }

        public async Task<List<ChainStoreDto>> QueryChainStoreListAsync(ChainStoreQueryCondition condition, QueryPageParams pageParams, CancellationToken cancellationToken = default)
        {
            // IsValid must equal the condition's value exactly. The name/code filter is applied
            // only when NameOrCode is not blank, and matches it as a substring of either Code or
            // Name. PageNum is passed through unchanged as PageIndex.
            var entitySet = await _chainSystemService.GetEntitySetAsync(q => q
                .Where(o => o.IsValid == condition.IsValid)
                .WhereIf(!string.IsNullOrWhiteSpace(condition.NameOrCode),o=>o.Code.Contains(condition.NameOrCode) || o.Name.Contains(condition.NameOrCode)),
                new PageQuery
                {
                    PageIndex = pageParams.PageNum,
                    PageSize = pageParams.PageSize
                });

            var list = entitySet?.Entities;
            // When the service returns no entity set, or a set without entities, the result is
            // null rather than an empty list.
            var result = list?.Select(o => new ChainStoreDto
            {
                IsValid = o.IsValid,
                Id = o.Id,
                Name = o.Name,
                Code = o.Code,
            }).ToList();

            return result;
        }

        /// <summary>
        /// 清空客户数据及拜访计划数据
        /// </summary>
        public async Task ClearAsync()
        {
            // Any customer whose State is not Unchanged holds unsubmitted edits, so clearing is
            // refused with an exception asking the user to submit the data first.
            var modifiedCount = await _dbContext.Table<CustomerEntity>().CountAsync(t=>t.State != EntityState.Unchanged);
            if (modifiedCount > 0)
            {
                throw new InvalidOperationException("请先提交数据");
            }

            // All deletes share one transaction, so a failure part-way leaves every table as it
            // was instead of half cleared.
            await _dbContext.RunInTransactionAsync(conn =>
            {
                conn.DeleteAll<CustomerEntity>(true);
                conn.DeleteAll<CustomerCpDetailEntity>(true);
                conn.DeleteAll<CustomerFbDetailEntity>(true);

                conn.DeleteAll<VisitPlanScheduleEntity>(true);
                conn.DeleteAll<CustomerSaleProdLineEntity>(true);

                conn.DeleteAll<ZalnotixCustomerRelEntity>(true);
                conn.DeleteAll<CustomerDownloadRecordEntity>(true);
            });
        }

        /// <summary>
        /// 检测客户是否下载
        /// </summary>
        public async Task<bool> DetectIsDownloadedAsync(long id, long businessLineId)
        {
            // A customer counts as downloaded when a detail row with its Id exists in its business
            // line's table. A business line other than Cp or Fb yields 0 and so false.
            var count = businessLineId switch
            {
                (long)BusinessLineEnum.Cp => await _dbContext.Table<CustomerCpDetailEntity>().CountAsync(t => t.Id == id),
                (long)BusinessLineEnum.Fb => await _dbContext.Table<CustomerFbDetailEntity>().CountAsync(t => t.Id == id),
                _ => 0
            };

            return count > 0;
        }

        /// <summary>
        /// 创建或更新
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="customerEntities">基础客户</param>
        /// <param name="cancellationToken">取消任务令牌</param>
        public void CreateOrUpdate(SQLiteConnection conn, List<CustomerEntity> customerEntities, CancellationToken cancellationToken = default)
        {
            // Initialize receives the full list, before customers with unuploaded edits are
            // filtered out below.
            this._customerService.Initialize(conn, customerEntities, null, false, cancellationToken);

            // 过滤掉进行编辑且未上传的客户
            var customerIds = conn.GetUnUploadCustIds();
            // A null or empty set of unuploaded ids leaves the list as it is. Otherwise those
            // customers are skipped, so their locally edited detail rows are not overwritten.
            if (customerIds?.Count > 0)
            {
                customerEntities = customerEntities.Where(r => !customerIds.Contains(r.Id)).ToList();
            }

            // Customers are grouped by business line; only the Cp and Fb groups have detail rows
            // refreshed, and any other line is left untouched.
            customerEntities.GroupBy(g => g.BussLineId).ToDictionary(r => r.Key, r => r.ToList()).ForEach(item =>
            {
                // ToDictionary throws if the same Id appears twice within one business line.
                var customerDic = item.Value.ToDictionary(r => r.Id);
                var customerIds = customerDic.Select(r => r.Key).ToList();
                if (item.Key == (long)BusinessLineEnum.Cp)
                {
                    // CP
                    var cpDetails = conn.GetEntitiesByIds<CustomerCpDetailEntity>(customerIds);
                    foreach (var detail in cpDetails)
                    {
                        var customer = customerDic[detail.Id];
                        detail.Name = customer.Name;
                        detail.Code = customer.Code;
                        detail.Address = customer.Address;
                        detail.Longitude = customer.Longitude;
                        detail.Latitude = customer.Latitude;
                        detail.IsWelnoto = customer.IsWelnoto;
                        detail.BranchId = customer.BranchId;
                        detail.CustChannelTypeId = customer.CustChannelTypeId;
                        detail.CustTypeId = customer.CustTypeId;
                        detail.CustGroupId = customer.CustGroupId;
                        detail.BussLineId = customer.BussLineId;
                        detail.SourceSysType = customer.SourceSysType;
                        detail.Contactor = customer.Contactor;
                        detail.RegionId = customer.RegionId;
                        detail.RegionFullPath = customer.RegionFullPath;
                        detail.RegionFullName = customer.RegionFullName;
                        detail.CustomerSystemId = customer.CustomerSystemId;
                        detail.StdCustId = customer.StdCustId;
                        detail.CompanyId = customer.CompanyId;
                        detail.DistributorId = customer.DistributorId;
                        detail.DistributorContractId = customer.DistributorContractId;
                        detail.CustomerLevelId = customer.CustomerLevelId;
                        detail.IsGold = customer.IsGold;
                        detail.Status = customer.Status;
                        detail.GeoHashCode = customer.GeoHashCode;
                        // Each detail row is written back on its own, on the caller's connection.
                        conn.Update(detail, false);
                    }
                }
                else if (item.Key == (long)BusinessLineEnum.Fb)
                {
                    // The Fb detail copies a different field set from the Cp one, adding chain,
                    // market, label, PinCode and image-store fields but no region or contact
                    // fields.
                    var details = conn.GetEntitiesByIds<CustomerFbDetailEntity>(customerIds);
                    foreach (var detail in details)
                    {
                        var customer = customerDic[detail.Id];
                        detail.Code = customer.Code;
                        detail.Name = customer.Name;
                        detail.BussLineId = customer.BussLineId;
                        detail.CustChannelTypeId = customer.CustChannelTypeId;
                        detail.CustTypeId = customer.CustTypeId;
                        detail.Longitude = customer.Longitude;
                        detail.Latitude = customer.Latitude;
                        detail.IsWelnoto = customer.IsWelnoto;
                        detail.BranchId = customer.BranchId;
                        detail.CompanyId = customer.CompanyId;
                        detail.DistributorId = customer.DistributorId;
                        detail.DistributorContractId = customer.DistributorContractId;
                        detail.GeoHashCode = customer.GeoHashCode;
                        detail.PinCode = customer.PinCode;
                        detail.CustomerLable = customer.CustomerLable;
                        detail.CustomerLableName = customer.CustomerLableName;
                        detail.IsImageStore = customer.IsImageStore;
                        detail.IsChain = customer.IsChain;
                        detail.ChainId = customer.ChainId;
                        detail.ChainName = customer.ChainName;
                        detail.CustomerSalesLabel = customer.CustomerSalesLabel;
                        detail.MarketId = customer.MarketId;
                        detail.MarketName = customer.MarketName;
                        detail.DalviTorClass = customer.DalviTorClass;
                        detail.IsDalviTorCust = customer.IsDalviTorCust;
                        conn.Update(detail, false);
                    }
                }
            });
        }

        /// <summary>
        /// 删除客户
        /// </summary>
        /// <param name="customerIds">客户Id集合</param>
        /// <param name="cancellationToken">任务取消通知</param>
        public void DeleteCustomers(SQLiteConnection conn, List<long> customerIds, CancellationToken cancellationToken = default)
        {
            // 获取存在未提交更改的客户Id集合
            var parameters = new List<object> { EntityState.Unchanged };
            // The first ? is bound to Unchanged and the remaining ones to the ids. For ids [5, 7]
            // the placeholder list becomes "?,?" and the condition " State <> ? and Id in (?,?)"
            // with parameters [Unchanged, 5, 7]. The same parameter list serves every query below,
            // since each query has the same placeholder layout.
            parameters.AddRange(customerIds.Select(r => (object)r));
            var wilPart = string.Join(",", customerIds.Select(r => "?"));
            var primCond = @" {0} <> ? and {1} in ({2})";

            // Despite its name, this collects the ids of customers that still have pending
            // changes, either on the customer row itself or in any related table checked below.
            var unchangedIds = new List<long>(); // 存在更改
            var ids = conn.GetScalars<CustomerEntity, long>(string.Format(primCond, nameof(CustomerEntity.State), nameof(CustomerEntity.Id), wilPart), parameters, nameof(CustomerEntity.Id));
            unchangedIds.AddRange(ids);

            // Each query returns the customer-id column of rows in that table whose State is not
            // Unchanged and whose id is among the requested customers.
            ids = conn.GetScalars<SaleOrderEntity, long>(string.Format(primCond, nameof(SaleOrderEntity.State), nameof(SaleOrderEntity.CustId), wilPart), parameters, nameof(SaleOrderEntity.CustId));
            unchangedIds.AddRange(ids);

            ids = conn.GetScalars<SedoOrderEntity, long>(string.Format(primCond, nameof(SedoOrderEntity.State), nameof(SedoOrderEntity.CustId), wilPart), parameters, nameof(SedoOrderEntity.CustId));
            unchangedIds.AddRange(ids);

            ids = conn.GetScalars<ActivityCheckEntity, long>(string.Format(primCond, nameof(ActivityCheckEntity.State), nameof(ActivityCheckEntity.ShopId), wilPart), parameters, nameof(ActivityCheckEntity.ShopId));
            unchangedIds.AddRange(ids);

            ids = conn.GetScalars<VisitEntity, long>(string.Format(primCond, nameof(VisitEntity.State), nameof(VisitEntity.CustId), wilPart), parameters, nameof(VisitEntity.CustId));
            unchangedIds.AddRange(ids);

            // Questionnaires add IsDraft=0, so a pending draft does not protect a customer. The
            // check is run once against CustId and once against StandardCustId.
            ids = conn.GetScalars<QuestionnaireInfoEntity, long>(string.Format(primCond + " and IsDraft=0", nameof(QuestionnaireInfoEntity.State), nameof(QuestionnaireInfoEntity.CustId), wilPart), parameters, nameof(QuestionnaireInfoEntity.CustId));
            unchangedIds.AddRange(ids);

            ids = conn.GetScalars<QuestionnaireInfoEntity, long>(string.Format(primCond + " and IsDraft=0", nameof(QuestionnaireInfoEntity.State), nameof(QuestionnaireInfoEntity.StandardCustId), wilPart), parameters, nameof(QuestionnaireInfoEntity.StandardCustId));
            unchangedIds.AddRange(ids);

            // Sale standard records are checked on both TerminalCustomerId and StandardId, again
            // ignoring drafts.
            ids = conn.GetScalars<SaleStandardInfoEntity, long>(string.Format(primCond + " and IsDraft=0", nameof(SaleStandardInfoEntity.State), nameof(SaleStandardInfoEntity.TerminalCustomerId), wilPart), parameters, nameof(SaleStandardInfoEntity.TerminalCustomerId));
            unchangedIds.AddRange(ids);

            ids = conn.GetScalars<SaleStandardInfoEntity, long>(string.Format(primCond + " and IsDraft=0", nameof(SaleStandardInfoEntity.State), nameof(SaleStandardInfoEntity.StandardId), wilPart), parameters, nameof(SaleStandardInfoEntity.StandardId));
            unchangedIds.AddRange(ids);

            // Distinct is needed because one customer can turn up in several of the tables above.
            unchangedIds = unchangedIds.Distinct().ToList();
            if (unchangedIds.Count > 0) // 使客户失效, 不删除资料
            {
                // These customers are only marked invalid, so their unsubmitted orders, visits and
                // forms still have a customer row to refer to.
                conn.UpdateIsValidByIds<CustomerEntity>(unchangedIds, false);
            }

            // 排除存在更改的客户
            customerIds = customerIds.Except(unchangedIds).ToList();
            if (customerIds?.Count > 0) // 删除
            {
                // 删除客户
                conn.BeachDelete<CustomerEntity, long>(customerIds, nameof(CustomerEntity.Id));

                // 删除CP资料
                conn.BeachDelete<CustomerCpDetailEntity, long>(customerIds, nameof(CustomerCpDetailEntity.Id));

                // 删除FB资料
                conn.BeachDelete<CustomerFbDetailEntity, long>(customerIds, nameof(CustomerFbDetailEntity.Id));

                // 删除客户拜访信息
                conn.BeachDelete<VisitEntity, long>(customerIds, nameof(VisitEntity.CustId));

                // 删除客户扩展信息
                conn.DeleteCustExtends(customerIds);
            }
        }
    }
}
