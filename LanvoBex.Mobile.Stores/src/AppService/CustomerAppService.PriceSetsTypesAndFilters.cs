/*
 * Answers customer lookups for the app: which price sets apply to each customer, which channel
 * types and customer types exist, and label-to-key maps for the visit-date and tag filters. Price
 * sets come from three sources merged in order: sets linked to the customer, sets linked to its
 * customer type, and one fallback set picked from public or distributor sets. All three are read
 * on one connection inside a transaction. The lookup lists filter a relation table first, then
 * page the target table by the ids found. The filter builders can append live counts to each
 * label, then return a map from label to key.
 */
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Data.Request.Customer.Common;
using LanvoBex.Mobile.Stores.Dto;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Stores.Service;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;
using LanvoBex.Mobile.Stores.Models.Excessive;

namespace LanvoBex.Mobile.Stores.AppService
{
    public partial class CustomerAppService
    {
        /// <summary>
        /// 查询客户价格集 
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="condition"></param>
        /// <returns></returns>
        private List<CustomerPriceSetDto> QueryPriceSet(SQLite.SQLiteConnection conn, List<CustomerPriceSetCondition> condition)
        {
            // Null or empty input yields an empty list without touching the database; this also
            // covers the public wrapper once it has dropped zero ids.
            if (condition == null || !condition.Any())
            {
                return new List<CustomerPriceSetDto>();
            }
            // These ids are joined straight into the IN list of the first query, so they must be
            // numeric values.
            var custIds = condition.Select(c => c.CustomerId).ToList();

            // Customer-specific links give one row per valid link whose price set is also valid;
            // CustomerId is read back so each row can be grouped under its customer.
            var rels = conn.Query<CustomerPriceSet>(@"select rel.CustomerId as CustomerId,rel.DistributorId as DistributorId,
                    price.Id as PriceSetId,price.Name as PriceSetName
                    from price_set as price 
                    inner join price_set_customer_rel as rel on rel.IsValid is 1 and rel.CustomerId in (" + string.Join(',', custIds) + @")
                    where price.IsValid is 1 and price.Id is rel.PriceSetId")
                .Where(rel => custIds.Contains(rel.CustomerId))
                .ToList();

            // Maps customer id to every price set row collected for it; all three sources append
            // here, so a customer may end with several rows.
            var priceSets = new Dictionary<long, List<CustomerPriceSet>>();
            rels.ForEach(priceSet =>
            {
                // Rows are appended, so each customer id keeps every row returned for it.
                if (priceSets.TryGetValue(priceSet.CustomerId, out List<CustomerPriceSet> ps))
                {
                    ps.Add(priceSet);
                }
                else
                {
                    priceSets[priceSet.CustomerId] = new List<CustomerPriceSet> { priceSet };
                }
            });

            // Only conditions with a positive CustomerType take part in the type lookup.
            var customerTypes = condition.Where(f => f.CustomerType > 0)
                .Select(fb => fb.CustomerType)
                .ToList();

            if (condition.Any() && customerTypes.Any())
            {
                // Type-level links select CustomerType but not CustomerId, so these rows leave
                // CustomerId unset, which later marks them as basic.
                var rel1 = conn.Query<CustomerPriceSet>(@"select rel.CustomerTypeId as CustomerType,rel.DistributorId as DistributorId,
                    price.Id as PriceSetId,price.Name as PriceSetName
                    from price_set as price 
                    inner join price_set_cust_type_rel as rel on rel.IsValid is 1 and rel.CustomerTypeId in (" + string.Join(',', customerTypes) + @")
                    where price.IsValid is 1 and price.Id is rel.PriceSetId").ToArray();
                // Each row of a matching type is appended for every condition carrying that type,
                // and the same row object is shared among customers; a customer listed twice in
                // condition gets the rows twice. Example: customers 5 and 6 of type 3, with type 3
                // linked to sets 20 and 21, each receive rows for 20 and 21.
                condition.ForEach(fb =>
                {
                    rel1?.ForEach(priceSet =>
                    {
                        if (priceSet.CustomerType == fb.CustomerType)
                        {
                            if (priceSets.TryGetValue(fb.CustomerId, out List<CustomerPriceSet> pss))
                            {
                                pss.Add(priceSet);
                            }
                            else
                            {
                                priceSets[fb.CustomerId] = new List<CustomerPriceSet> { priceSet };
                            }
                        }
                    });
                });
            }

            // A customer still needs a fallback set unless its list already holds a row with
            // CustomerId <= 0, so customer-specific rows alone don't count. Example: customer 5
            // with only direct links still gets a fallback, while customer 6, which picked up a
            // type-level row, does not.
            var basicCondition = condition.Where(fb => !priceSets.TryGetValue(fb.CustomerId, out List<CustomerPriceSet> pss) || !pss.Any(c => c.CustomerId <= 0)).ToList();
            if (basicCondition.Any())
            {
                // Distributor ids are boxed as long? so they can be passed as the ? parameters of
                // the query below.
                var disIds = basicCondition.Where(fb => fb.DistributorId != 0)
                    .Select(fb => (Nullable<long>)fb.DistributorId)
                    .ToList();
                // When every remaining customer has DistributorId 0 this list is empty and no
                // fallback query runs, so those customers get no basic set.
                if (disIds.Any())
                {
                    // Candidates are valid sets with PropertyType 1 that are either public with
                    // DistributorId <= 0 or owned by one of the listed distributors; AND binds
                    // before OR in SQL, so the public test needs both parts. A null DistributorId
                    // becomes 0 in the mapped row.
                    var priceSetArray = conn.Query<PriceSetEntity>(@"select price.* from price_set as price where price.IsValid is 1 and price.PropertyType is 1 
                        and (price.IsPublic and price.DistributorId <= 0 or price.DistributorId in (" + string.Join(',', disIds.Select(d => "?")) + @"))", disIds.Cast<object>().ToArray())
                        .Select(e => new CustomerPriceSet { DistributorId = e.DistributorId.GetValueOrDefault(), PriceSetId = e.Id, PriceSetName = e.Name })
                        .ToArray();
                    // Only the first matching candidate is taken for each customer. The query has
                    // no ORDER BY, so the winner follows the row order SQLite returns. Example:
                    // candidates [public set 30, distributor 8's set 31] give a customer of
                    // distributor 8 set 30.
                    basicCondition.ForEach(fb =>
                    {
                        foreach(var p in priceSetArray)
                        {
                            // The test is against fb.DistributorId from the basic condition list,
                            // so a customer whose DistributorId is 0 still matches public sets.
                            if (p.DistributorId <= 0 || p.DistributorId == fb.DistributorId)
                            {
                                if (priceSets.TryGetValue(fb.CustomerId, out List<CustomerPriceSet> ccpss))
                                {
                                    ccpss.Add(p);
                                }
                                else
                                {
                                    priceSets[fb.CustomerId] = new List<CustomerPriceSet> { p };
                                }
                                break;
                            }
                        }
                        
                    });
                }
            }

            // Flattens to one DTO per collected row. CustomerId comes from the dictionary key
            // because type-level and fallback rows don't carry one, and IsBasic flags those rows
            // through CustomerId <= 0.
            var customerPriceSets = priceSets.SelectMany(priceSet => 
                priceSet.Value.Select(p => new CustomerPriceSetDto
                {
                    DistributorId = p.DistributorId,
                    CustomerId = priceSet.Key,
                    CustomerType = p.CustomerType,
                    PriceSetId = p.PriceSetId,
                    PriceSetName = p.PriceSetName,
                    IsBasic = p.CustomerId <= 0
                })).ToList();

            return customerPriceSets;
        }

        /// <summary>
        /// 查询客户价格集 
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public async Task<List<CustomerPriceSetDto>> QueryPriceSetAsync(List<CustomerPriceSetCondition> condition)
        {
            if (condition == null || !condition.Any())
            {
                return new List<CustomerPriceSetDto>();

            }
            // Entries with CustomerId 0 are dropped before querying; if none remain, the inner
            // method returns an empty list.
            condition = condition.Where(c => c.CustomerId != 0).ToList();

            List<CustomerPriceSetDto> result = new List<CustomerPriceSetDto>();
            // The query runs on the connection handed to the transaction callback; result is
            // assigned there and read only after the await completes.
            await _dbContext.RunInTransactionAsync((conn) =>
            {
                result = QueryPriceSet(conn, condition);
            });
            return result;
        }
        /// <summary>
        /// Creation is passed unchanged to the customer service.
        /// </summary>
        public async Task<CreateCustomerResultDto> CreateAsync(CustomerCpCreateDto dto)
        {
            return await _customerService.CreateAsync(dto);
        }

        /// <summary>
        /// 获取渠道类型列表
        /// </summary>
        /// <param name="request"></param>
        /// <param name="pagesize"></param>
        /// <param name="pagenum"></param>
        /// <param name="sort"></param>
        /// <returns></returns>
        public async Task<List<CustomerChannelTypeLookUpDto>> GetCustomerChannelTypesAsync(CustomerChannelTypeQueryCondition request, int pagesize = 10, int pagenum = 1, string sort = "")
        {
            // Step one reads the valid channel-type relations, narrowed to the business line when
            // BussLineId is positive.
            var customerTypeChannelTypeRel = await _customerTypeChannelTypeRelService.GetEntitiesAsync(query =>
            {
                query = query.Where(r => r.IsValid == true);
                if (request.BussLineId > 0)
                {
                    query = query.Where(r => r.BussLineId == request.BussLineId);
                }
                return query;
            });
            var customerTypeChannelTypeIds = customerTypeChannelTypeRel.Select(r => r.CustChannelTypeId).ToList();
            var customerTypeChannelTypeEntities = await _customerChannelTypeService.GetEntitySetAsync(query =>
            {
                query = query.Where(r => r.IsValid == true);
                // With no relation rows this id filter is skipped, so every valid channel type
                // becomes eligible rather than none.
                if (customerTypeChannelTypeIds != null && customerTypeChannelTypeIds.Any())
                {
                    query = query.Where(r => customerTypeChannelTypeIds.Contains(r.Id));
                }
                // Sorted by newest id first, then the page given by pagenum and pagesize is taken.
                query = query.OrderByDescending(r => r.Id);
                return query;
            }, new PageQuery { PageIndex = pagenum, PageSize = pagesize });
            var result = customerTypeChannelTypeEntities.Entities.Select(r => new CustomerChannelTypeLookUpDto
            {
                Id = r.Id,
                Code = r.Code,
                IsValid = r.IsValid,
                Name = r.Name
            }).ToList();
            return result;
        }

        /// <summary>
        /// 查询所有类型
        /// </summary>
        /// <param name="request">{"BussLineId":1,"CustChannelTypeId":10}</param>
        /// <param name="pagesize"></param>
        /// <param name="pagenum"></param>
        /// <param name="sort"></param>
        /// <returns></returns>
        public async Task<List<CustomerTypeLookUpDto>> GetCustomerTypesAsync(CustomerTypeQueryCondition request, int pagesize = 10, int pagenum = 1, string sort = "")
        {
            List<CustomerTypeLookUpDto> result = new List<CustomerTypeLookUpDto>();

            // Both lookups and the optional count share one connection inside a transaction.
            await _dbContext.RunInTransactionAsync((SQLite.SQLiteConnection conn) =>
            {
                var customerTypeChannelTypeRel = conn.GetEntities<CustomerTypeChannelTypeRelEntity>(query =>
                {
                    query = query.Where(r => r.IsValid == true);
                    if (request.BussLineId > 0)
                    {
                        query = query.Where(r => r.BussLineId == request.BussLineId);
                    }
                    if (request.CustChannelTypeId > 0)
                    {
                        query = query.Where(r => r.CustChannelTypeId == request.CustChannelTypeId);
                    }
                    return query;
                });
                // The relation's CustomerTypeId values become the ids of the customer types to
                // fetch.
                var customerTypeChannelTypeIds = customerTypeChannelTypeRel.Select(r => r.CustomerTypeId).ToList();
                var customerTypeChannelTypeEntities = conn.GetEntitySet<CustomerTypeEntity>(query =>
                {
                    query = query.Where(r => r.IsValid == true);
                    // As with channel types, an empty id list removes the filter instead of
                    // returning nothing.
                    if (customerTypeChannelTypeIds != null && customerTypeChannelTypeIds.Any())
                    {
                        query = query.Where(r => customerTypeChannelTypeIds.Contains(r.Id));
                    }
                    query = query.OrderByDescending(r => r.Id);
                    return query;
                }, new PageQuery { PageIndex = pagenum, PageSize = pagesize });
                result = customerTypeChannelTypeEntities.Entities.Select(r => new CustomerTypeLookUpDto
                {
                    Id = r.Id,
                    Code = r.Code,
                    IsValid = r.IsValid,
                    Name = r.Name
                }).ToList();

                //酒类统计客户类型数量
                if (request.BussLineId == (long)BusinessLineEnum.Fb && request.ShowCount)
                {
                    // Counts customers per CustTypeId for this business line and
                    // request.CustChannelTypeId; the channel filter applies here even when
                    // CustChannelTypeId is 0, although the relation query skipped it.
                    var customerTypeDict = conn.Query<CustomerCountInfo>("select CustTypeId as FieldKey,Count(*) as Count from customer where BussLineId=? and CustChannelTypeId=? group by CustTypeId", request.BussLineId, request.CustChannelTypeId)
                        .ToDictionary(r => r.FieldKey, r => r.Count);
                    // Only the types on the current page are labelled, and a type with no
                    // customers gets zero. Example: "X" becomes "X(12)", or "X(0)" when absent
                    // from the counts.
                    result.ForEach(item => item.Name += customerTypeDict.ContainsKey(item.Id) ? $"({customerTypeDict[item.Id]})" : $"({0})");
                }
            });
            return result;
        }

        /// <summary>
        /// 客户计划-按计划拜访日期过滤
        /// </summary>
        /// <returns></returns>
        public async Task<Dictionary<string, int>> GetCustomerNextVisitFilters(long bussLineId, bool showCount = true)
        {
            // Keys 1 to 3 stand for day offsets 0 to 2 from today; the label text becomes the key
            // of the returned map.
            Dictionary<int, string> keyValuePairs = new Dictionary<int, string>()
            {
                {1,"今天" },
                {2,"明天" },
                {3,"后天" }
            };

            if (showCount)
            {
                string planCountSql = @"select count(DISTINCT(fb.Id)) from customer as fb join visitplan_schedule as plan on fb.Id=plan.CustId 
                        where fb.BussLineId=? and Date(plan.VisitDay)=Date(?)";
                await _dbContext.RunInTransactionAsync((conn) =>
                {
                    // Loops over a copied key list so the dictionary can be written inside the
                    // loop.
                    foreach (var item in keyValuePairs.Select(r => r.Key).ToList())
                    {
                        // Example: key 2 gives DateTime.Today plus one day, and key 1 gives today.
                        var day = DateTime.Today.AddDays(item - 1);
                        // Counts distinct customers of the business line with a visit plan on that
                        // calendar day, both sides compared through SQLite Date().
                        var planCount = conn.ExecuteScalar<int>(planCountSql, bussLineId, day);
                        keyValuePairs[item] = keyValuePairs[item] + $"({planCount})";
                    }
                });
            }
            // The map is inverted so callers receive label to key; with counts on, each label
            // carries its "(n)" suffix.
            Dictionary<string, int> result = new Dictionary<string, int>();
            foreach (var item in keyValuePairs)
            {
                result.Add(item.Value, item.Key);
            }
            return result;
        }

        /// <summary>
        /// 客户计划-客户标签过滤器
        /// </summary>
        /// <param name="bussLineId"></param>
        /// <returns></returns>
        public async Task<Dictionary<string, string>> GetCustomerTagFilters(long bussLineId, bool showCount = true)
        {
            // Keys are the filter codes; values are the display labels that receive counts and
            // become the returned keys.
            Dictionary<string, string> keyValuePairs = new Dictionary<string, string> {
                { "image_store", "星河形象店" },
                { "IsLocation" , "有定位" }
            };

            if (showCount)
            {
                await _dbContext.RunInTransactionAsync((conn) =>
                {
                    // The image-store count matches IsImageStore = 1; the location count treats
                    // null and empty GeoHashCode as no location.
                    var imgStoreCount = conn.ExecuteScalar<int>(@"select count(*) from customer where BussLineId=? and IsImageStore=?", bussLineId, 1);
                    var locationCount = conn.ExecuteScalar<int>(@"select count(*) from customer where BussLineId=? and GeoHashCode is not null and GeoHashCode <> ''", bussLineId);

                    keyValuePairs["image_store"] = keyValuePairs["image_store"] + $"({imgStoreCount})";
                    keyValuePairs["IsLocation"] = keyValuePairs["IsLocation"] + $"({locationCount})";
                });
            }
            // Inverted as in the visit-date filter: the label, with its count when requested, maps
            // to the filter code.
            Dictionary<string, string> result = new Dictionary<string, string>();
            foreach (var item in keyValuePairs)
            {
                result.Add(item.Value, item.Key);
            }
            return result;
        }
    }
}
