/*
 * Builds customer-facing read models for the mobile store app from the local SQLite store and
 * in-memory caches. GetDetail loads one customer, adds price-set attributes and employee details,
 * and maps everything into a detail DTO. Its classification fields become a nested chain of
 * single-element lists. The lookup methods build the business line → channel type → customer type
 * → small type → tiny type tree, both per branch and overall, and keep it in the MonkeyCache
 * Barrel. GetCustomerAllLookUps(false) writes that cache entry, which later calls with cache set
 * to true read back. Smaller helpers read visits, filtered type lists and default-contact checks.
 */
using CommonServiceLocator;
using FluentValidation;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Request;
using LanvoBex.Mobile.Data.Request.Customer;

using LanvoBex.Mobile.Stores.Dto;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Helpers;
using MonkeyCache.SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using SQLite;
using EzPinyin;

namespace LanvoBex.Mobile.Stores.AppService
{
    public partial class CustomerAppService
    {
        #region 客户资料


        /// <summary>
        /// Builds the full detail DTO for one customer in three stages: load the repository record,
        /// fill the flat and nested fields, then attach employee relations with details from the
        /// employee table.
        /// </summary>
        public async Task<CustomerCpDetailDto> GetDetail(long customerId)
        {
            var customerDetail = await CustomerRepository.Instance.GetDetail(customerId);

            var attribute1 = string.Empty;
            var attribute2 = string.Empty;

            // Price-set attributes are looked up only when the customer has a positive PriceSetId;
            // otherwise both attributes stay as empty strings.
            if (customerDetail.PriceSetId > 0)
            {
                // The cached price-set entry must match both the price set and this customer's Id,
                // so a price set shared by other customers never supplies this customer's
                // attributes.
                var customerPrice = BasicDataHelper.Instance.GetPriceSetsCache().FirstOrDefault(p => p.PriceSetId == customerDetail.PriceSetId && p.CustomerId == customerDetail.Id);

                // Attribute1 and Attribute2 are copied separately, so an entry with only
                // Attribute2 filled still leaves Attribute1 as an empty string instead of null.
                if (customerPrice != null && !string.IsNullOrEmpty(customerPrice.Attribute1))
                {
                    attribute1 = customerPrice.Attribute1;
                }

                if (customerPrice != null && !string.IsNullOrEmpty(customerPrice.Attribute2))
                {
                    attribute2 = customerPrice.Attribute2;
                }
            }

            // Every list below is built with exactly one element, even when the customer has no
            // matching info object.
            CustomerCpDetailDto customerCpDetailDto = new CustomerCpDetailDto
            {
                ArchiveCity = customerDetail.ArchiveCity,
                ArchiveProvince = customerDetail.ArchiveProvince,
                ArchiveCounty = customerDetail.ArchiveCounty,
                Address = customerDetail.Address,
                CorporateName = customerDetail.CorporateName,
                ByManagerId = customerDetail.EmployeeId,
                ByManagerName = customerDetail.EmployeeName,
                Panel = customerDetail.Panel,
                DefaultPriceSetId = customerDetail.PriceSetId,
                CustomerName = customerDetail.Name,
                CustomerCode = customerDetail.Code,
                DistributeId = customerDetail.ByOrgId,
                DistributeName = customerDetail.ByOrgName,
                Id = customerDetail.Id,
                PayType = customerDetail.PayType,
                BillType = customerDetail.BillType,
                CurrencyId = customerDetail.CurrencyId ?? 0,
                MustCarried = customerDetail.MustCarried,
                CarriedName = customerDetail.Carried_Name,
                CarriedId = customerDetail.CarriedId,
                PayFormId = customerDetail.PayFormId,
                PayFormName = customerDetail.PayForm,
                AdvanceAPRule = customerDetail.AdvanceAPRule,
                CustomerType = customerDetail.CustomerType,
                IsBefValid = customerDetail.IsBefValid,
                CustomerLabels = customerDetail.CustomerLable.GetFlags<CustomerLabelState>().Select(r => new CustomerLabelLookUp
                {
                    CustomerLabelState = r
                }).ToList(),
                BussLineInfo = new System.Collections.Generic.List<BusinessLineLookUpDto>
                {
                    new BusinessLineLookUpDto()
                    {
                        // When BussLineInfo is null, the single element still exists with Id 0,
                        // IsValid false and null Code and Name. The same defaults apply at each
                        // nested level below.
                        Id = customerDetail.BussLineInfo?.Id??0,
                        IsValid = customerDetail.BussLineInfo?.IsValid??false,
                        Code = customerDetail.BussLineInfo?.Code,
                        Name = customerDetail.BussLineInfo?.Name,
                        ChannelTypeInfos = new System.Collections.Generic.List<CustomerChannelTypeLookUpDto>()
                        {
                            new CustomerChannelTypeLookUpDto()
                            {
                                // The channel type is nested under the business line even though
                                // both are read independently from the customer record; the
                                // nesting mirrors the lookup tree built in GetCustomerAllLookUps.
                                Id = customerDetail.ChannelTypeInfo?.Id??0,
                                IsValid = customerDetail.ChannelTypeInfo?.IsValid??false,
                                Name = customerDetail.ChannelTypeInfo?.Name,
                                Code = customerDetail.ChannelTypeInfo?.Code,
                                CustomerTypeInfos = new System.Collections.Generic.List<CustomerTypeLookUpDto>(){
                                new CustomerTypeLookUpDto(){
                                    // The customer type sits at the third level of the chain; a
                                    // null CustomerTypeInfo gives Id 0 and IsValid false as above.
                                    Id = customerDetail.CustomerTypeInfo?.Id??0,
                                    IsValid = customerDetail.CustomerTypeInfo?.IsValid??false,
                                    Code = customerDetail.CustomerTypeInfo?.Code,
                                    Name = customerDetail.CustomerTypeInfo?.Name,
                                    CustomerSmallTypeInfos = new System.Collections.Generic.List<CustomerChildTypeDto>(){
                                        new CustomerChildTypeDto(){
                                            // Small and tiny types share CustomerChildTypeDto,
                                            // which carries no Code, so only Id, IsValid and Name
                                            // are copied.
                                            Id = customerDetail.CustomerSmallTypeInfo?.Id??0,
                                            IsValid = customerDetail.CustomerSmallTypeInfo?.IsValid??false,
                                            Name = customerDetail.CustomerSmallTypeInfo?.Name,
                                            CustomerTinyTypeInfo = new System.Collections.Generic.List<CustomerChildTypeDto>(){
                                                new CustomerChildTypeDto(){
                                                    Id = customerDetail.CustomerTinyTypeInfo?.Id??0,
                                                    IsValid = customerDetail.CustomerTinyTypeInfo?.IsValid??false,
                                                    Name = customerDetail.CustomerTinyTypeInfo?.Name
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        }
                    }
                },
                ProductLineInfo = new System.Collections.Generic.List<BusinessLineLookUpDto>
                {
                    new BusinessLineLookUpDto{
                        // Product line reuses the business line DTO shape but carries no channel
                        // types.
                        Id = customerDetail.ProductLineInfo?.Id??0,
                        IsValid = customerDetail.ProductLineInfo?.IsValid??false,
                        Code = customerDetail.ProductLineInfo?.Code,
                        Name = customerDetail.ProductLineInfo?.Name
                    }
                },
                OrgToKaInfos = new System.Collections.Generic.List<CustomerKeyAccountLookUpDto> {
                    new CustomerKeyAccountLookUpDto{
                        // Key-account info follows the same null-to-default pattern, giving Id 0
                        // and IsValid false when OrgToKaInfo is null.
                        Id = customerDetail.OrgToKaInfo?.Id??0,
                        IsValid =  customerDetail.OrgToKaInfo?.IsValid??false,
                        Code =  customerDetail.OrgToKaInfo?.Code,
                        Name = customerDetail.OrgToKaInfo?.Name
                    }
                },
                GovBannerId = customerDetail.GovBannerId ?? 0,
                DelStoreToGovBannerId = customerDetail.DelStoreToGovBannerId ?? 0,
                GovmentBannerId = customerDetail.GovmentBannerId ?? 0,
                GovmentBannerName = customerDetail.GovmentBannerName,
                DelStoreToGovBannerName = customerDetail.DelStoreToGovBannerName,
                GovBannerName = customerDetail.GovBannerName,
                BillType2 = customerDetail.BillType2,
                FinanceClassId = customerDetail.FinanceClassId,
                FinanceClassName = customerDetail.FinanceClassName,
                UsSettleTypeId = customerDetail.UsSettleTypeId ?? 0,
                UsSettleTypeName = customerDetail.UsSettleTypeName,
                CusProName = customerDetail.CusProName,
                CusProProvince = customerDetail.CusProProvince,
                CusProCity = customerDetail.CusProCity,
                CusProCounty = customerDetail.CusProCounty,
                CusProAddress = customerDetail.CusProAddress,
                Notes = customerDetail.Notes,
                VipCardNo = customerDetail.VipCardNo,
                VipCardId = customerDetail.VipCardId,
                CusKingdee = customerDetail.CusKingdee,
                Attribute1 = attribute1,
                Attribute2 = attribute2,
                CusProCityArea = customerDetail.CusProCityArea,
                ArchiveCityArea = customerDetail.ArchiveCityArea,
            };

            // These start empty, so with no relations both lookups below simply miss and the
            // mapping yields nulls instead of failing.
            var empIds = new List<long>();
            var empDictory = new Dictionary<long, EmployeeEntity>();
            var productLineNameDict = new Dictionary<long, string>();
            if (customerDetail.CustomerEmployeeRelList != null)
            {
                // One EmpId is collected per relation row; an employee linked on several product
                // lines appears more than once in this list.
                empIds = customerDetail.CustomerEmployeeRelList.Select(r => r.EmpId).ToList();
            }

            // The employee query and the product-line map are skipped when there are no relations,
            // so no query is sent with an empty id list.
            if (empIds.Count > 0)
            {
                // Employees are indexed by Id so each relation row below resolves its employee in
                // one dictionary lookup.
                empDictory = (await CommonInfoRepository.Instance.GetEmployeeByIds(empIds)).ToDictionary(k => k.Id, v => v);
                // DistinctBy keeps the first row per ProductLineId before ToDictionary, so rows
                // repeating a product line do not raise a duplicate-key error; the first row's
                // name wins.
                productLineNameDict = customerDetail.CustomerEmployeeRelList.DistinctBy(r => r.ProductLineId).ToDictionary(k => k.ProductLineId, v => v.ProductLineName);
            }

            // With a null relation list, the DTO's CustomerEmployeeRelList is left unset.
            if (customerDetail.CustomerEmployeeRelList != null)
            {
                // One DTO is produced per relation row, in the record's order.
                customerCpDetailDto.CustomerEmployeeRelList = customerDetail.CustomerEmployeeRelList.Select(r =>
                {
                    // A relation whose employee was not returned still appears, with null code,
                    // email, phone and name and an Id of 0.
                    var emp = empDictory.TryGetValue(r.EmpId, out var e) ? e : null;
                    var productLineName = productLineNameDict.TryGetValue(r.ProductLineId, out var pln) ? pln : null;
                    // Id is filled from the employee's Id, not from the relation row; CustId,
                    // EmpId, flags and Remark come from the relation itself.
                    return new CustomerEmployeeRelDto
                    {
                        CustId = r.CustId,
                        EmpCode = emp?.Code,
                        EmpId = r.EmpId,
                        EmpEmail = emp?.EMail,
                        EmpMobilePhone = emp?.MobilePhone,
                        EmpName = emp?.Name,
                        Id = emp?.Id ?? 0,
                        IsDefault = r.IsDefault,
                        IsValid = r.IsValid,
                        ProductLineId = r.ProductLineId,
                        ProductLineName = productLineName,
                        Remark = r.Remark,
                    };
                }).ToList();
            }
            // The DTO carries the raw fields plus the resolved price attributes and the enriched
            // employee relations.
            return customerCpDetailDto;
        }



        /// <summary>
        /// Hands the attachment ids straight to the repository and returns its success flag
        /// unchanged.
        /// </summary>
        public async Task<bool> DeleteCustomerAttachFileInfo(long[] attachId)
        {
            return await CustomerRepository.Instance.DeleteCustomerAttachFileInfo(attachId);
        }

        /// <summary>
        /// Same pass-through, but deletes by customer id instead of by attachment ids.
        /// </summary>
        public async Task<bool> DeleteCustomerAttachFileInfoByCustId(long custid)
        {
            return await CustomerRepository.Instance.DeleteCustomerAttachFileInfoByCustId(custid);
        }

        /// <summary>
        /// Appends a customer count to each label text in the caller's dictionary, for customers in
        /// the given business line. The dictionary is changed in place and nothing is returned.
        /// </summary>
        private void AllocCustomerLable(long bussLineId, Dictionary<CustomerLabelState, string> keyValuePairs)
        {
            // The count query runs inside the connection's Txn callback, so the dictionary is
            // updated before this method returns.
            ServiceLocator.Current.GetInstance<ISqliteConnection>().Txn(conn =>
            {
                // Groups customers of one business line by their CustomerLable column. The value
                // is bound through the ? placeholder. The result maps each stored label value to
                // its row count.
                var customerCount = conn.Query<CustomerCountInfo>("select CustomerLable as FieldKey,Count(*) as Count from customer where BussLineId=? group by CustomerLable", bussLineId).ToDictionary(r => r.FieldKey, r => r.Count);

                // The keys are copied with ToList first so that writing values back into the same
                // dictionary does not disturb enumeration over it.
                foreach (var label in keyValuePairs.Select(r => r.Key).ToList())
                {
                    // The enum is cast to int to match the stored FieldKey. For example, a label
                    // with text "A" and 12 matching customers becomes "A(12)"; a label with no
                    // rows becomes "A(0)".
                    keyValuePairs[label] += customerCount.ContainsKey((int)label) ? string.Format("({0})", customerCount[(int)label]) : "(0)";
                }
            });
        }


        #endregion


        #region 联系人

        /// <summary>
        /// Returns false only if some customer in customerIdList other than customerId has a valid
        /// relation marked IsDefaultEmp. A null or empty id list or relation list gives true.
        /// Example: customerId 5, list [5, 8], valid default row for 8, so the result is false.
        /// </summary>
        private bool verifyDefaultEmp(long customerId, List<CustomerEmployeeRelDto> customerEmployeeRelList, List<long> customerIdList)
        {
            if (customerIdList != null && customerIdList.Count > 0)
            {
                foreach (var custId in customerIdList)
                {
                    if (customerEmployeeRelList != null)
                    {
                        // Only rows that are both IsValid and IsDefaultEmp count; invalid default
                        // rows are ignored.
                        var ceRelList = customerEmployeeRelList.Where(r => r.CustId == custId && r.IsValid && r.IsDefaultEmp).ToList();

                        if (ceRelList != null && ceRelList.Count > 0)
                        {
                            // A default on customerId itself is accepted; the loop keeps checking
                            // the remaining ids.
                            if (customerId != custId)
                                return false;
                        }
                    }
                }
            }

            // Reached when no other customer in the list holds a valid default-employee row.
            return true;
        }

        /// <summary>
        /// Same check as verifyDefaultEmp, but uses the IsDefaultSalesMan flag. It returns false as
        /// soon as another customer in the list has a valid default salesman.
        /// </summary>
        private bool verifyDefaultSalesMan(long customerId, List<CustomerEmployeeRelDto> customerEmployeeRelList, List<long> customerIdList)
        {
            if (customerIdList != null && customerIdList.Count > 0)
            {
                foreach (var custId in customerIdList)
                {
                    if (customerEmployeeRelList != null)
                    {
                        // Filters by CustId, IsValid and IsDefaultSalesMan; a row must meet all
                        // three to block.
                        var ceRelList = customerEmployeeRelList.Where(r => r.CustId == custId && r.IsValid && r.IsDefaultSalesMan).ToList();
                        // ToList never returns null, so only the Count test decides this branch.
                        if (ceRelList != null && ceRelList.Count > 0)
                        {
                            // The blocking case is a matching row that belongs to a different
                            // customer than customerId.
                            if (customerId != custId)
                                return false;
                        }
                    }
                }
            }

            // True when nothing blocks, including when either list is null or empty.
            return true;
        }
        #endregion

        #region 拜访
        /// <summary>
        /// Returns the date and summary of this customer's valid visits. The filter keeps visits
        /// dated from two days before the current local time onward.
        /// </summary>
        public async Task<List<VisitDto>> GetCustomerVisit(long customerId, DateTime? sDate, DateTime? eDate)
        {
            // The cutoff is computed once and captured by the lambda. Example: called at 10:00 on
            // day 10, it keeps visits from 10:00 on day 8 onward.
            var date = DateTime.Now.AddDays(-2);
            Func<TableQuery<VisitEntity>, TableQuery<VisitEntity>> extendQuery = query =>
            {
                // The repository applies this function to its table query, so these conditions are
                // added to the query it runs.
                return query.Where(r => r.CustomerId == customerId && r.IsValid == true && r.VisitDate >= date);
            };

            // Rows come back in whatever order the repository's query yields; no sort is applied
            // here.
            var result = await VisitRepository.Instance.GetTableList(extendQuery);

            // Only VisitDate and Summary are copied into each DTO.
            return result.Select(r => new VisitDto
            {
                VisitDate = r.VisitDate,
                Summary = r.Summary
            }).ToList();

        }
        #endregion

        #region 客户类别声明
        /// <summary>
        /// Resolves channel types in two queries. The first reads valid channel-type relation rows,
        /// narrowed to a business line when BussLineId is positive. The second fetches the channel
        /// types those rows reference, highest Id first.
        /// </summary>
        public async Task<List<CustomerChannelTypeEntity>> GetAllCustomerChannelTypesList(CustomerChannelTypeQueryCondition request)
        {
            var customerTypeChannelTypeIds = new List<long>();

            Func<AsyncTableQuery<CustomerTypeChannelTypeRelEntity>, AsyncTableQuery<CustomerTypeChannelTypeRelEntity>> extendQuery1 = query =>
            {
                // Invalid relation rows are always excluded; the business-line filter is added
                // only for a positive BussLineId, so 0 returns relations for all lines.
                query = query.Where(r => r.IsValid == true);
                if (request.BussLineId > 0)
                {
                    query = query.Where(r => r.BussLineId == request.BussLineId);
                }
                return query;
            };

            // The repository runs the relation query with the filters built above applied.
            var customerTypeChannelTypeRelList = await BasicDataRepository.Instance.CustomerTypeChannelTypeRel(extendQuery1);

            // An empty or null relation list leaves the id list empty, so the second query has
            // nothing to match.
            if (customerTypeChannelTypeRelList != null && customerTypeChannelTypeRelList.Count > 0)
            {
                customerTypeChannelTypeRelList.ForEach((r) =>
                {
                    customerTypeChannelTypeIds.Add(r.CustomerChannelTypeId);
                });
            }

            Func<AsyncTableQuery<CustomerChannelTypeEntity>, AsyncTableQuery<CustomerChannelTypeEntity>> extendQuery = query =>
            {
                // Contains on the captured list restricts the channel types to the collected ids;
                // duplicate ids in the list do not duplicate rows.
                query = query.Where(r => customerTypeChannelTypeIds.Contains(r.Id));
                // Results are returned newest Id first.
                query = query.OrderByDescending(r => r.Id); ;
                return query;
            };

            // Returns the repository's list as is, with no further filtering on IsValid.
            var customerChannelTypesList = await BasicDataRepository.Instance.CustomerChannelType(extendQuery);
            return customerChannelTypesList;
        }

        /// <summary>
        /// Looks up the customer types linked to one channel type through the relation table, then
        /// loads those types in descending Id order.
        /// </summary>
        public async Task<List<CustomerTypeEntity>> GetAllCustomerTypesList(CustomerTypeQueryCondition request)
        {
            var query = ServiceLocator.Current.GetInstance<ISqliteConnection>().Table<CustomerTypeCustomerChannelTypeRelEntity>();
            // All relation rows for the channel type are used; unlike the channel-type query, no
            // IsValid filter is applied here.
            query = query.Where(r => r.CustomerChannelTypeId == request.CustomerChannelTypeId);
            var result = await query.ToListAsync();
            // The linked type ids feed the Contains filter of the second query.
            var customerTypeIds = result.Select(r => r.CustomerTypeId).ToList();
            {
                // The second query gets a fresh table query from the same service-locator
                // connection.
                var query1 = ServiceLocator.Current.GetInstance<ISqliteConnection>().Table<CustomerTypeEntity>();
                query1 = query1.Where(r => customerTypeIds.Contains(r.Id));
                query1 = query1.OrderByDescending(r => r.Id);
                // Customer types are returned sorted by Id, highest first.
                return await query1.ToListAsync();
            }
        }

        #endregion

        #region lookup 客户信息页的相关lookup
        /// <summary>
        /// Returns the business-line lookups from the cache or by rebuilding the full lookup set.
        /// Any exception is shown as a toast and turns the result into null, so callers must handle
        /// null.
        /// </summary>
        public async Task<List<BusinessLineLookUpDto>> GetAllBusinessLines(bool cache = true)
        {
            try
            {
                // Waits for the lookup cache's init task; if it throws, the catch below handles
                // it.
                await CacheHelper.Instance.CustomerLookUp.ThrowingInitTask();

                if (cache)
                {
                    // The cache path reads BusinessLineLookUpCacheKey, a key this file never
                    // writes; GetCustomerAllLookUps stores only CustomerAllLookUpCacheKey.
                    var lookUps = Barrel.Current.Get<List<BusinessLineLookUpDto>>(key: CacheHelper.Instance.CustomerLookUp.BusinessLineLookUpCacheKey);

                    return lookUps;
                }
                else
                {
                    // The non-cache path rebuilds everything, which also refreshes the stored full
                    // lookup, and keeps only the business lines.
                    var lookUp = await GetCustomerAllLookUps(false);

                    return lookUp.BusinessLines;

                }
            }
            catch (Exception ex)
            {
                // Both message and stack trace are shown to the user before null is returned.
                await Toast.MakeText(ex.Message + ex.StackTrace).Show();
                return null;
            }
        }

        /// <summary>
        /// Builds or reads the complete customer lookup set: a global business-line tree and a
        /// per-branch tree with the same depth. With cache true it only reads the stored copy.
        /// Otherwise it rebuilds from the tables and relation caches and stores the result.
        /// </summary>
        public async Task<CustomerAllLookUpDto> GetCustomerAllLookUps(bool cache = true)
        {
            // There is no try/catch here, so an exception from the init task reaches the caller,
            // unlike in GetAllBusinessLines.
            await CacheHelper.Instance.CustomerLookUp.ThrowingInitTask();

            if (cache)
            {
                // Returns whatever the Barrel holds under the key; the rebuild below does not run
                // on this path.
                var cacheLookUp = Barrel.Current.Get<CustomerAllLookUpDto>(key: CacheHelper.Instance.CustomerLookUp.CustomerAllLookUpCacheKey);

                return cacheLookUp;
            }

            var sm = ServiceLocator.Current.GetInstance<IMobileStorageService>();
            var bussinessLineList = new List<BusinessLineEntity>();
            var customerChannelTypeList = new List<CustomerChannelTypeEntity>();
            var customerTypeList = new List<CustomerTypeEntity>();

            // Only valid business lines, channel types and customer types are loaded, so invalid
            // entries never enter either tree.
            var ext1 = new Func<AsyncTableQuery<BusinessLineEntity>, AsyncTableQuery<BusinessLineEntity>>(q => q.Where(r => r.IsValid));
            bussinessLineList = await sm.BusinessLineRepository.Value.GetTableList(ext1);
            var ext2 = new Func<AsyncTableQuery<CustomerChannelTypeEntity>, AsyncTableQuery<CustomerChannelTypeEntity>>(q => q.Where(r => r.IsValid));
            customerChannelTypeList = await sm.CustomerChannelTypeRepository.Value.GetTableList(ext2);
            var ext3 = new Func<AsyncTableQuery<CustomerTypeEntity>, AsyncTableQuery<CustomerTypeEntity>>(q => q.Where(r => r.IsValid));
            customerTypeList = await sm.CustomerTypeRepository.Value.GetTableList(ext3);

            var bussinessLineGFromRel = BasicDataHelper.Instance.GetBranchBusinessLineRelCache().GroupBy(r => r.BranchId).ToDictionary(k => k.Key, v => v.ToList())
                .ToDictionary(gm => gm.Key, gm => bussinessLineList.Where(b => gm.Value.Select(bblr => bblr.BussLineId).Distinct().Contains(b.Id)));

            // Keyed by BranchId of the channel-type relation cache; each value lists the valid
            // channel types whose Id appears in that group.
            var customerChannelTypeListGFromRel = BasicDataHelper.Instance.GetCustomerChannelTypeBranchRelCache().GroupBy(r => r.BranchId).ToDictionary(k => k.Key, v => v.ToList())
                .ToDictionary(gm => gm.Key, gm => customerChannelTypeList.Where(o => gm.Value.Select(r => r.CustomerChannelTypeId).Contains(o.Id)));

            // Maps each channel type Id to its valid customer types, materialized with ToList.
            var customerTypeListGFromRel = BasicDataHelper.Instance.GetCustomerTypeChannelTypeRelCache().GroupBy(r => r.CustomerChannelTypeId).ToDictionary(k => k.Key, v => v.ToList())
                .ToDictionary(gm => gm.Key, gm => customerTypeList.Where(ct => gm.Value.Select(ctcyr => ctcyr.CustomerTypeId).Contains(ct.Id)).ToList());

            // Small types are grouped by their parent customer type and tiny types by their parent
            // small type. Neither list is filtered by IsValid here.
            var customerSmallTypeListG = BasicDataHelper.Instance.GetCustomerSmallTypeCache().GroupBy(r => r.CustomerTypeId).ToDictionary(k => k.Key, v => v.ToList());

            var customerTinyTypeListG = BasicDataHelper.Instance.GetCustomerTinyTypeCache().GroupBy(r => r.CustomerSmallTypeId).ToDictionary(k => k.Key, v => v.ToList());

            // One entry per cached branch; its business lines are found by the branch's SrcMdpId,
            // not its Id.
            var customerCompBranchList = SqliteHelper<BranchEntity>.Instance.GetCacheList().Select(branch => new CustomerCompBranch
            {
                Id = branch.Id,
                Code = branch.Code,
                DistributorId = branch.DistributorId,
                IsValid = branch.IsValid,
                Name = branch.Name,
                IsBefValid = branch.IsBefValid,
                BusinessLineInfos = (bussinessLineGFromRel.TryGetValue(branch.SrcMdpId, out var businessLines) ? businessLines : new List<BusinessLineEntity>()).Select(businessLine => new BusinessLineLookUpDto
                {
                    Id = businessLine.Id,
                    Code = businessLine.Code,
                    IsValid = businessLine.IsValid,
                    Name = businessLine.Name,
                    ChannelTypeInfos = (customerChannelTypeListGFromRel.TryGetValue(businessLine.Id, out var cctrs) ? cctrs : new List<CustomerChannelTypeEntity>()).Select(cct => new CustomerChannelTypeLookUpDto
                    {
                        Id = cct.Id,
                        Code = cct.Code,
                        IsValid = cct.IsValid,
                        Name = cct.Name,
                        CustomerTypeInfos = (customerTypeListGFromRel.TryGetValue(cct.Id, out var ctctRels)
                        ? ctctRels : new List<CustomerTypeEntity>()).Select(ct => new CustomerTypeLookUpDto
                        {
                            Id = ct.Id,
                            Code = ct.Code,
                            IsValid = ct.IsValid,
                            Name = ct.Name,
                            CustomerSmallTypeInfos = (customerSmallTypeListG.TryGetValue(ct.Id, out var cstRels)
                            ? cstRels : new List<CustomerSmallTypeEntity>()).Select(cst => new CustomerChildTypeDto
                            {
                                Id = cst.Id,
                                IsValid = cst.IsValid,
                                Name = cst.Name,
                                CustomerTinyTypeInfo = (customerTinyTypeListG.TryGetValue(cst.Id, out var customerTinyTypes) ? customerTinyTypes : new List<CustomerTinyTypeEntity>())?.Select(ctt => new CustomerChildTypeDto
                                {
                                    Id = ctt.Id,
                                    IsValid = ctt.IsValid,
                                    Name = ctt.Name
                                }).ToList()
                            }).ToList()
                        }).ToList()
                    }).ToList()
                }).ToList()
            }).ToList();

            // BusinessLines repeats the same nesting over all valid business lines, independent of
            // any branch.
            var customerAllLookUpDto = new CustomerAllLookUpDto
            {
                BusinessLines = bussinessLineList.Select(businessLine => new BusinessLineLookUpDto
                {
                    Id = businessLine.Id,
                    Code = businessLine.Code,
                    IsValid = businessLine.IsValid,
                    Name = businessLine.Name,
                    ChannelTypeInfos = (customerChannelTypeListGFromRel.TryGetValue(businessLine.Id, out var cctrs) ? cctrs : new List<CustomerChannelTypeEntity>()).Select(cct => new CustomerChannelTypeLookUpDto
                    {
                        Id = cct.Id,
                        Code = cct.Code,
                        IsValid = cct.IsValid,
                        Name = cct.Name,
                        CustomerTypeInfos = (customerTypeListGFromRel.TryGetValue(cct.Id, out var ctctRels) ? ctctRels : new List<CustomerTypeEntity>()).Select(ct => new CustomerTypeLookUpDto
                        {
                            Id = ct.Id,
                            Code = ct.Code,
                            IsValid = ct.IsValid,
                            Name = ct.Name,
                            CustomerSmallTypeInfos = (customerSmallTypeListG.TryGetValue(ct.Id, out var cstRels) ? cstRels : new List<CustomerSmallTypeEntity>()).Select(cst => new CustomerChildTypeDto
                            {
                                Id = cst.Id,
                                IsValid = cst.IsValid,
                                Name = cst.Name,
                                CustomerTinyTypeInfo = (customerTinyTypeListG.TryGetValue(cst.Id, out var customerTinyTypes) ? customerTinyTypes : new List<CustomerTinyTypeEntity>())?.Select(ctt => new CustomerChildTypeDto
                                {
                                    Id = ctt.Id,
                                    IsValid = ctt.IsValid,
                                    Name = ctt.Name
                                }).ToList()
                            }).ToList()
                        }).ToList()
                    }).ToList()
                }).ToList(),
                CustomerCompBranchs = customerCompBranchList
            };

            // Stored for CoreConst.CacheExpiryDays days, so later calls with cache true return
            // this object until it is replaced.
            Barrel.Current.Add(key: CacheHelper.Instance.CustomerLookUp.CustomerAllLookUpCacheKey, data: customerAllLookUpDto, expireIn: TimeSpan.FromDays(CoreConst.CacheExpiryDays));

            // The returned object is the same instance that was just stored.
            return customerAllLookUpDto;

        }
        #endregion
    }
}
