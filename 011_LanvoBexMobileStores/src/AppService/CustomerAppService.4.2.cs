using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Customer.Common;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Data.Request.Customer.Common;
using LanvoBex.Mobile.Stores.Dto;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.Models.Excessive;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Stores.QueryDto;
using LanvoBex.Mobile.Stores.Query;
using LanvoBex.Mobile.Stores.Service;
using SQLite;
using Xamarin.Forms.Internals;

namespace LanvoBex.Mobile.Stores.AppService
{
    public class CustomerAppService
    {
        private readonly CustomerService _customerService;
        private readonly ICustomerChannelTypeService _customerChannelTypeService;
        private readonly ICustomerTypeChannelTypeRelService _customerTypeChannelTypeRelService;
        private readonly ICustomerTimelineService _customerTimelineService;
        private readonly DbContextBase _dbContext;

        private List<CustomerPriceSetDto> QueryPriceSet(SQLiteConnection conn, List<CustomerPriceSetCondition> condition)
        {
            // Empty or null input returns an empty list without touching the database.
            if (condition == null || !condition.Any()) return new List<CustomerPriceSetDto>();
            var custIds = condition.Select(c => c.CustomerId).ToList();
            // Customer ids are joined straight into the IN list. The result is also filtered in
            // memory to the requested ids.
            var priceSets = conn
                .Query<CustomerPriceSet>("select rel.CustomerId as CustomerId,rel.DistributorId as DistributorId,price.Id as PriceSetId,price.Name as PriceSetName from price_set as price inner join price_set_customer_rel as rel on rel.IsValid is 1 and rel.CustomerId in (" + string.Join(',', custIds) + ") where price.IsValid is 1 and price.Id is rel.PriceSetId")
                .Where(rel => custIds.Contains(rel.CustomerId))
                .ToList();
            var priceSetDict = new Dictionary<long, List<CustomerPriceSet>>();
            priceSets.ForEach(priceSet => { priceSetDict[priceSet.CustomerId] = new List<CustomerPriceSet> { priceSet }; });
            //需继续查询的客户类型Id集合
            var customerTypeBaseIds = condition.Where(f => f.CustomerType > 0).Select(fb => fb.CustomerType).ToList();

            if (condition.Any() && customerTypeBaseIds.Any())
            {
                // Type-level sets are only looked up for customers whose CustomerType is positive.
                // Each customer gets every set of its type appended after its own sets.
                var priceSetBases = conn
                    .Query<CustomerPriceSet>("select rel.CustomerTypeId as CustomerType,rel.DistributorId as DistributorId,price.Id as PriceSetId,price.Name as PriceSetName from price_set as price inner join price_set_cust_type_rel as rel on rel.IsValid is 1 and rel.CustomerTypeId in (" + string.Join(',', customerTypeBaseIds) + ") where price.IsValid is 1 and price.Id is rel.PriceSetId")
                    .ToArray();
                condition.ForEach(fb =>
                {
                    priceSetBases?.ForEach(priceSet =>
                    {
                        if (priceSet.CustomerType == fb.CustomerType)
                        {
                            if (priceSetDict.TryGetValue(fb.CustomerId, out var have))
                            {
                                have.Add(priceSet);
                            }
                            else
                            {
                                priceSetDict[fb.CustomerId] = new List<CustomerPriceSet> { priceSet };
                            }
                        }
                    });
                });
            }

            // Customers left here have no row with CustomerId <= 0, i.e. no type-level or default
            // set yet. Rows from the type query carry no CustomerId, so they count as that kind.
            var norelCus = condition.Where(fb => !priceSetDict.TryGetValue(fb.CustomerId, out var have) || !have.Any(c => c.CustomerId <= 0)).ToList();

            if (norelCus.Any())
            {
                // Distributor 0 means the customer has no distributor. If every remaining customer
                // has 0, the default lookup is skipped.
                var norelCusDistributorIds = norelCus.Where(fb => fb.DistributorId != 0).Select(fb => (long?)fb.DistributorId).ToList();
                if (norelCusDistributorIds.Any())
                {
                    // Distributor ids go in as "?" parameters, one per id. The filter keeps sets
                    // with PropertyType 1 that are public with no distributor, or that belong to
                    // one of the listed distributors.
                    var priceSetBasics = conn
                        .Query<PriceSetEntity>("select price.* from price_set as price where price.IsValid is 1 and price.PropertyType is 1 and (price.IsPublic and price.DistributorId <= 0 or price.DistributorId in (" + string.Join(',', norelCusDistributorIds.Select(c => "?")) + "))", norelCusDistributorIds.Cast<object>().ToArray())
                        .Select(e => new CustomerPriceSet { DistributorId = e.DistributorId.GetValueOrDefault(), PriceSetId = e.Id, PriceSetName = e.Name }).ToArray();
                    condition.ForEach(fb =>
                    {
                        foreach (var priceSet in priceSetBasics)
                        {
                            // A set applies when it is public with no distributor, or when it
                            // belongs to this customer's own distributor.
                            if (priceSet.DistributorId <= 0 || priceSet.DistributorId == fb.DistributorId)
                            {
                                if (priceSetDict.TryGetValue(fb.CustomerId, out var have))
                                {
                                    have.Add(priceSet);
                                }
                                else
                                {
                                    priceSetDict[fb.CustomerId] = new List<CustomerPriceSet> { priceSet };
                                }
                                // Only the first matching default set is added per customer, in
                                // the order the query returns them. Public sets (DistributorId <=
                                // 0) match every customer.
                                break;
                            }
                        }
                    });
                }
            }
            // The result is flattened to one row per customer and price set. IsBasic is true for
            // every row that did not come from a customer-level relation, meaning type-level and
            // default sets.
            return priceSetDict.SelectMany(priceSet => priceSet.Value.Select(p => new CustomerPriceSetDto
            {
                DistributorId = p.DistributorId,
                CustomerId = priceSet.Key,
                CustomerType = p.CustomerType,
                PriceSetId = p.PriceSetId,
                PriceSetName = p.PriceSetName,
                IsBasic = p.CustomerId <= 0
            })).ToList();
        }

        public async Task<List<CustomerPriceSetDto>> QueryPriceSetAsync(List<CustomerPriceSetCondition> condition)
        {
            if (condition == null || !condition.Any()) return new List<CustomerPriceSetDto>();
            // Customers with id 0 are dropped before querying. If all are dropped, QueryPriceSet
            // returns an empty list.
            condition = condition.Where(c => c.CustomerId != 0).ToList();
            var result = new List<CustomerPriceSetDto>();
            // The result is assigned inside the transaction callback and read only after it has
            // been awaited.
            await _dbContext.RunInTransactionAsync(conn => result = QueryPriceSet(conn, condition));
            return result;
        }

        public async Task<CreateCustomerResultDto> CreateAsync(CustomerCpCreateDto dto)
        {
            return await _customerService.CreateAsync(dto);
        }

        public async Task<CreateCustomerResultDto> UpdateAsync(CustomerCpUpdateDto dto)
        {
            var result = await _customerService.UpdateAsync(dto);
            // The timeline entry is written only after the update call returns. If the update
            // throws, no entry is logged.
            await _customerTimelineService.CreateTimelineAsync(new CustomerTimelineCreateDto() { ActionName = "客户信息更新", ActionTime = DateTime.Now, CustId = dto.Id });
            return result;
        }

        public async Task<List<CustomerChannelTypeLookUpDto>> GetCustomerChannelTypesAsync(CustomerChannelTypeQueryCondition request, int pagesize = 10, int pagenum = 1, string sort = "")
        {
            var relEntities = (await _customerTypeChannelTypeRelService.GetEntitiesAsync(query =>
            {
                query = query.Where(r => r.IsValid == true);
                // A BussLineId of 0 or less means no business-line filter is applied.
                if (request.BussLineId > 0)
                {
                    query = query.Where(r => r.BussLineId == request.BussLineId);
                }
                return query;
            })).ToList();
            var customerTypeChannelTypeIds = relEntities.Select(r => r.CustChannelTypeId).ToList();
            //前台特殊处理客户类型中渠道类型的排序为自上而下，而设置中为自下而上
            var entitySet = await _customerChannelTypeService.GetEntitySetAsync(query =>
            {
                query = query.Where(r => customerTypeChannelTypeIds.Contains(r.Id));
                // Descending Id order is applied before paging, so page 1 holds the highest ids.
                query = query.OrderByDescending(r => r.Id);
                return query;
            }, new PageQuery() { PageIndex = pagenum, PageSize = pagesize });
            var entities = entitySet.Entities;
            return entities.Select(r => new CustomerChannelTypeLookUpDto() { Id = r.Id, Code = r.Code, IsValid = r.IsValid, Name = r.Name }).ToList();
        }

        public async Task<List<CustomerTypeLookUpDto>> GetCustomerTypesAsync(CustomerTypeQueryCondition request, int pagesize = 10, int pagenum = 1, string sort = "")
        {
            var result = new List<CustomerTypeLookUpDto>();
            await _dbContext.RunInTransactionAsync(conn =>
            {
                var relEntities = conn.GetEntities<CustomerTypeChannelTypeRelEntity>(query =>
                {
                    query = query.Where(r => r.IsValid == true);
                    if (request.BussLineId > 0)
                    {
                        query = query.Where(r => r.BussLineId == request.BussLineId);
                    }
                    // A channel type of 0 or less leaves customer types of every channel type in
                    // the list.
                    if (request.CustChannelTypeId > 0)
                    {
                        query = query.Where(r => r.CustChannelTypeId == request.CustChannelTypeId);
                    }
                    return query;
                }).ToList();

                var customerTypeIds = relEntities.Select(r => r.CustomerTypeId).ToList();
                //前台特殊处理客户类型中渠道类型的排序为自上而下，而设置中为自下而上
                var entitySet = conn.GetEntitySet<CustomerTypeEntity>(query =>
                {
                    query = query.Where(r => customerTypeIds.Contains(r.Id));
                    query = query.OrderByDescending(r => r.Id);
                    return query;
                }, new PageQuery() { PageIndex = pagenum, PageSize = pagesize });

                result = entitySet.Entities.Select(r => new CustomerTypeLookUpDto() { Id = r.Id, Code = r.Code, IsValid = r.IsValid, Name = r.Name }).ToList();
                // Counts are appended only for this one business line, and only when requested.
                if (request.BussLineId == 100000042 && request.ShowCount)
                {
                    // Customers are counted per CustTypeId within the requested business line and
                    // channel type.
                    var customerTypeDict = conn.Query<CustomerCountInfo>("select CustTypeId as FieldKey,Count(*) as Count from customer where BussLineId=? and CustChannelTypeId=? group by CustTypeId", request.BussLineId, request.CustChannelTypeId).ToDictionary(r => r.FieldKey, r => r.Count);
                    // Each name gets its count in brackets. For example, a type with 3 customers
                    // becomes "Name(3)", and a type with none gets "(0)".
                    result.ForEach(item => item.Name += customerTypeDict.ContainsKey(item.Id) ? $"({customerTypeDict[item.Id]})" : "(0)");
                }


            });
            return result;
        }

        public async Task<Dictionary<string, CustomerLabelState>> GetCustomerStatus(long bussLineId, bool showCount = true)
        {
            var keyValuePairs = new Dictionary<CustomerLabelState, string>
            {
                {CustomerLabelState.Active , "活跃"},
                {CustomerLabelState.Churn , "流失"},
                {CustomerLabelState.Customer , "合作"},
                {CustomerLabelState.Norelated , "未合作"}
            };
            if (showCount)
            {
                await _dbContext.RunInTransactionAsync(conn =>
                {
                    foreach (var key in keyValuePairs.Keys.ToList())
                    {
                        // Each state has its own count query, run with the business line as its
                        // only parameter.
                        var sql = QueryCustomerCountSqlHelper.GetStatusCountSql(key);
                        var count = conn.ExecuteScalar<int>(sql, bussLineId);
                        // The count becomes part of the display text, for example "活跃(12)". That
                        // text is then used as the result key.
                        keyValuePairs[key] = keyValuePairs[key] + $"({count})";
                    }
                });
            }

            var result = new Dictionary<string, CustomerLabelState>();
            foreach (var keyValuePair in keyValuePairs)
            {
                // The result is keyed by display text, so callers look up the state by the label
                // they show. Two equal labels would make Add throw.
                result.Add(keyValuePair.Value, keyValuePair.Key);
            }

            return result;
        }

        public async Task<Dictionary<string, int>> GetCustomerNextVisitFilters(long bussLineId, bool showCount = true)
        {
            var keyValuePairs = new Dictionary<int, string>
            {
                { 1,"今天"},
                { 2,"明天"},
                { 3,"后天"}
            };
            if (showCount)
            {

                // Each customer is counted once per day, even if it has several plans that day.
                // Dates are compared with Date() on both sides, so the time of day is ignored.
                var planCountSql = @"select count(DISTINCT(fb.Id)) from customer as fb join visitplan_schedule as plan on fb.Id=plan.CustId 
                        where fb.BussLineId=? and Date(plan.VisitDay)=Date(?)";
                await _dbContext.RunInTransactionAsync(conn =>
                {
                    foreach (var key in keyValuePairs.Keys.ToList())
                    {
                        // Key 1 maps to today, 2 to tomorrow and 3 to the day after. For example,
                        // key 3 gives DateTime.Today.AddDays(2).
                        var date = DateTime.Today.AddDays(key - 1);
                        var count = conn.ExecuteScalar<int>(planCountSql, bussLineId, date);
                        keyValuePairs[key] = keyValuePairs[key] + $"({count})";
                    }
                });
            }

            var result = new Dictionary<string, int>();
            foreach (var keyValuePair in keyValuePairs)
            {
                // The display text, with its count when requested, maps back to the day offset
                // key.
                result.Add(keyValuePair.Value, keyValuePair.Key);
            }

            return result;
        }
    }
}
