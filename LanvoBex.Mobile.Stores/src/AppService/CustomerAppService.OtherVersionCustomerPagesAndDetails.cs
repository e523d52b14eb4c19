/*
 * Loads customer lists and single-customer details from the local database and reshapes them for
 * the app's screens. Every public method does its reads inside one
 * App.Database.RunInTransactionAsync callback and passes the result out through a captured local.
 * Three page methods share one path: fetch a page through _customerService, collect the distinct
 * ids on it, load id-to-name dictionaries for those ids and fill each item; two of them then
 * regroup the items by TypeColor and IsVisit. GetCustomerDto and GetCustomerCp try customer tables
 * in a fixed order and map the first match into JSON or a DTO, while GetCustomerById and
 * GetCustomerVisitDto each read one source. GetCustomersFull also writes the ydvisCount and
 * ydgzjtCount fields, which stay on the instance between calls, and two private static helpers map
 * detail DTOs back to entities.
 */
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Customer.Cp;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models;
using Newtonsoft.Json;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Data.Request.Customer.Cp;
using CpF1Entity = LanvoBex.Mobile.Stores.Entity.CpF1ProductionBatchDetailEntity;
using CpF2Entity = LanvoBex.Mobile.Stores.Entity.CpF2PackProductionBatchDetailEntity;
using CpF3Entity = LanvoBex.Mobile.Stores.Entity.CpF3NormalDetailEntity;
using LanvoBex.Mobile.Stores.Dto;

namespace LanvoBex.Mobile.Stores.AppService
{
    public partial class CustomerAppService
    {
        /// <summary>
        /// Set only by GetCustomersFull, and both fields always receive the same value there. They
        /// are shared instance state, so each call that finds rows overwrites the previous values,
        /// and a call that finds no rows leaves the old values in place.
        /// </summary>
        public int ydvisCount;
        public int ydgzjtCount;
        /// <summary>
        /// Loads a customer page through _customerService.GetCustomersFull and, when it has rows,
        /// derives the two counters from the operator's visit type. The items are returned
        /// unfiltered and in the order the service produced.
        /// </summary>
        public async Task<PagedResultDto<CustomerQueryRetDto>> GetCustomersFull(CustomerQueryDto queryDto)
        {
            // Assigned inside the transaction callback. It stays null when the service returns
            // null.
            PagedResultDto<CustomerQueryRetDto> result = null;
            // The callback runs against the connection inside one transaction. The await completes
            // before the return, so the assignment made in the closure is visible when result is
            // returned.
            await App.Database.RunInTransactionAsync(conn =>
            {
                result = _customerService.GetCustomersFull(conn, queryDto);

                // The null-conditional comparison is false for a null result and for a zero
                // TotalCount, so both cases skip all post-processing and leave the counters
                // unchanged.
                if (result?.TotalCount > 0)
                {
                    // 是否大客户拜访
                    string vsttype = App.CustomerStoresService.VsttypeByWxuser(queryDto.OpUserInfo.EmployeeId);
                    // VsttypeByWxuser returns a string code for the operator's EmployeeId, so
                    // queryDto.OpUserInfo must not be null here. The codes "0", "2" and "3" zero
                    // both counters. Any other code must parse as an int: "1" gives 1 and "5"
                    // gives 5, while a null or non-numeric code makes int.Parse throw, and that
                    // exception propagates out of the awaited call.
                    if (vsttype == "0" || vsttype == "2" || vsttype == "3")
                    {
                        ydvisCount = 0;
                        ydgzjtCount = 0;
                    }
                    else
                    {
                        ydvisCount = int.Parse(vsttype);
                        ydgzjtCount = int.Parse(vsttype);
                    }

                    // hasSKeys receives every item in its original order, and result.Items is then
                    // pointed at this new list. The page keeps the same items, count and order.
                    List<CustomerQueryRetDto> hasSKeys = new List<CustomerQueryRetDto>();

                    result.Items.ForEach(item =>
                    {
                        hasSKeys.Add(item);
                    });

                    // hasSKeys holds its own references, so clearing the old list before the swap
                    // does not touch the items being kept.
                    result.Items.Clear();
                    result.Items = hasSKeys;
                }
            });

            return result;
        }

        /// <summary>
        /// Builds a customer list for one business line. It loads the page, fills display names,
        /// product-line labels and next-visit days, flags customers with a type-1 last record, and
        /// filters by channel, product line and SearchType. It then reorders the items by TypeColor
        /// bucket. TotalCount stays as the service returned it, while Items may shrink.
        /// </summary>
        public async Task<PagedResultDto<CustomerQueryRetDto>> GetCustomersFulByCustomerList(CustomerQueryDto queryDto)
        {
            PagedResultDto<CustomerQueryRetDto> result = null;
            // Chooses between the two business-line filters and between the two ordering styles
            // near the end of the method.
            bool isCpBusiness = queryDto.IsCpCustomer;
            await App.Database.RunInTransactionAsync(conn =>
            {
                #region 查看客户信息
                result = _customerService.GetCustomersFull(conn, queryDto);

                if (result?.TotalCount > 0)
                {
                    // The distinct id lists keep each lookup to one row per id. The dictionaries
                    // built from them map an id to its Name, so every item can be labelled without
                    // running a query for each item.
                    var custChannelType = result.Items.Select(i => i.CustChannelTypeId).Distinct().ToList();
                    var custTypeIds = result.Items.Select(i => i.CustTypeId).Distinct().ToList();
                    var custids = result.Items.Select(i => i.Id).Distinct().ToList();

                    // Lookups further down go through ContainsKey, so an id with no entity leaves
                    // the matching name null instead of throwing.
                    var custChannelTypeDictory = conn.GetEntitiesByIds<CustomerChannelTypeEntity>(custChannelType).ToDictionary(r => r.Id, r => r.Name);
                    var custTypeDictory = conn.GetEntitiesByIds<CustomerTypeEntity>(custTypeIds).ToDictionary(r => r.Id, r => r.Name);

                    // 获取客户 Bussline
                    var bussLine_machine = _customerService.Db.GetListByCustIds<BranchBusinessLineRelEntity>(conn, custids).GroupBy(i => i.CustMdpId).Select(i => i.OrderBy(r => r.BussLineId).LastOrDefault()).ToList();
                    // bussLine_machine keeps, for each CustMdpId, the relation row with the
                    // largest BussLineId, because OrderBy followed by LastOrDefault picks the last
                    // row. Its BussLineId and SaleBranchId values decide which names are loaded.
                    // Items are later matched by their own BussLineId and CompBranchId, so a name
                    // appears only when those ids are among the loaded ones.
                    var bussLineids = bussLine_machine.Select(i => i.BussLineId).Distinct().ToList();
                    var bussLineDict = _customerService.Db.GetByIds<BussLineEntity>(conn, bussLineids).ToDictionary(i => i.Id, i => i.Name);

                    // 获取营业部
                    var branchIds = bussLine_machine.Select(i => i.SaleBranchId).Distinct().ToList();
                    var branchDict = _customerService.Db.GetByIds<CompBranchEntity>(conn, branchIds).ToDictionary(i => i.Id, i => i.Name);


                    // 系统来源名称
                    var customerSystemIds = result.Items.Select(i => i.SourceSysTypeId).Distinct().ToList();
                    // Source system names follow the same id-to-name pattern and are matched by
                    // each item's SourceSysTypeId.
                    var customerSystemDict = _customerService.Db.GetByIds<CustomerSystemEntity>(conn, customerSystemIds).ToDictionary(i => i.Id, i => i.Name);


                    // 获取客户拥有的产品线
                    var saleprodLines = _customerService.Db.GetListByCustIds<CustomerSaleProdLineEntity>(conn, custids, i => i.IsValid);
                    // saleprodLines holds the valid product-line rows of every customer on the
                    // page. Their PdBusinessLineId values are added together and the total is kept
                    // as text, so each character position can drive one level of the category
                    // filter below. Summing over .Value requires every PdBusinessLineId to have a
                    // value.
                    var prodLineIds = saleprodLines.Select(i => i.PdBusinessLineId).Sum(i => i.Value).ToString();
                    // Stays empty when the total is zero, in which case no customer gets
                    // product-line labels.
                    var prodLineDict = new Dictionary<string, ProductLineLabel>();

                    // A total of 0 skips the category query. Inside the query, LineCode takes the
                    // fifth-level code, else the fourth-level code, else ThirdModeCode, else null.
                    // LineFullName joins the level names that are present with " - ", so a row
                    // with only first and second names A and B yields "A - B".
                    if (decimal.Parse(prodLineIds) > 0)
                    {
                        // Each of the first six digits of prodLineIds picks one condition on the
                        // matching level id. "0" requires that level to be null, "1" picks the
                        // first id listed for it, and other digits pick the later ids; levels four
                        // and five also tell "2" apart from higher digits. For a total rendered as
                        // "110000", FirstId and SecondId must equal their first listed ids and
                        // ThirdId through SixthId must be null. The string needs at least six
                        // characters, or Substring throws. Matching rows are keyed by SumValue as
                        // text.
                        prodLineDict = _customerService.Db.GetAnyDynamicEntities<ProductLineCategoryEntity>(conn, r => r.IsValid && r.SumValue > 0
                            & (prodLineIds.Substring(0, 1) == "0" ? r.FirstId == null : prodLineIds.Substring(0, 1) == "1" ? r.FirstId == 100000012 : r.FirstId == 100000013)
                            & (prodLineIds.Substring(1, 1) == "0" ? r.SecondId == null : prodLineIds.Substring(1, 1) == "1" ? r.SecondId == 100000008 : r.SecondId == 100000009)
                            & (prodLineIds.Substring(2, 1) == "0" ? r.ThirdId == null : prodLineIds.Substring(2, 1) == "1" ? r.ThirdId == 100000001 : r.ThirdId == 100000002)
                            & (prodLineIds.Substring(3, 1) == "0" ? r.FourthId == null : prodLineIds.Substring(3, 1) == "1" ? r.FourthId == 100000010 : prodLineIds.Substring(3, 1) == "2" ? r.FourthId == 100000011 : r.FourthId == 100000014)
                            & (prodLineIds.Substring(4, 1) == "0" ? r.FifthId == null : prodLineIds.Substring(4, 1) == "1" ? r.FifthId == 100000006 : prodLineIds.Substring(4, 1) == "2" ? r.FifthId == 100000005 : r.FifthId == 100000007)
                            & (prodLineIds.Substring(5, 1) == "0" ? r.SixthId == null : prodLineIds.Substring(5, 1) == "1" ? r.SixthId == 100000004 : r.SixthId == 100000003)).Distinct().ToDictionary(i => i.SumValue.Value.ToString(), i => new ProductLineLabel
                            {
                                LineCode = i.FifthCode != null ? i.FifthCode : (i.FourthCode != null ? i.FourthCode : (i.ThirdModeCode != null ? i.ThirdModeCode : null)),
                                LineFullName = (i.FirstName != null ? i.FirstName : "") + (i.SecondName != null ? " - " + i.SecondName : "") + (i.ThirdName != null ? " - " + i.ThirdName : "") + (i.FourthName != null ? " - " + i.FourthName : "") + (i.FifthName != null ? " - " + i.FifthName : "") + (i.SixthName != null ? " - " + i.SixthName : "")
                            });
                    }

                    // For each customer, every sale product line is looked up by its
                    // PdBusinessLineId text among the SumValue keys. Lines with no matching key
                    // are dropped, and Distinct merges the cases where two lines of the same
                    // customer hit the same key, so each label appears once.
                    var customerSaleProdLineDictory = saleprodLines.GroupBy(i => i.CustId).ToDictionary(i => i.Key, i =>
                    {
                        // 产品线可能有重复的 需要去重
                        var prodlineList = i.Select(r => prodLineDict.ContainsKey(r.PdBusinessLineId.ToString()) ? prodLineDict[r.PdBusinessLineId.ToString()] : null).Where(r => r != null).Distinct().ToList();

                        return prodlineList;
                    });
                    // 异常拜访
                    var vstpeDict = _customerService.GetCustomerVisitDates(conn, custids);

                    // Fills every item in place. A customer missing from a dictionary gets null
                    // names and an empty product-line list instead of an exception.
                    result.Items.ForEach(item =>
                    {
                        var custChannelName = custChannelTypeDictory.ContainsKey(item.CustChannelTypeId) ? custChannelTypeDictory[item.CustChannelTypeId] : null;
                        var customerTypeName = custTypeDictory.ContainsKey(item.CustTypeId) ? custTypeDictory[item.CustTypeId] : null;
                        var bussLineName = bussLineDict.ContainsKey(item.BussLineId) ? bussLineDict[item.BussLineId] : null;
                        var comnBranchName = branchDict.ContainsKey(item.CompBranchId) ? branchDict[item.CompBranchId] : null;
                        var sourceSysTypeName = customerSystemDict.ContainsKey(item.SourceSysTypeId) ? customerSystemDict[item.SourceSysTypeId] : null;
                        var customerSaleProdLines = customerSaleProdLineDictory.ContainsKey(item.Id) ? customerSaleProdLineDictory[item.Id] : new List<ProductLineLabel>();

                        // When GetCustomerVisitDates has a date for the customer, that date
                        // replaces NextVisitTime. Otherwise the value loaded with the page stays.
                        if (vstpeDict.ContainsKey(item.Id))
                        {
                            item.NextVisitTime = vstpeDict[item.Id];
                        }
                        // NextVisitType is the number of days from today's midnight to
                        // NextVisitTime, truncated toward zero by the int cast. A visit three days
                        // ahead at 12:00 gives 3.5, stored as 3. Yesterday at 12:00 gives -0.5,
                        // stored as 0. No visit time gives null.
                        int? VstPeType = item.NextVisitTime == null ? null : (int?)(item.NextVisitTime - DateTime.Today).Value.TotalDays;
                        // These assignments overwrite whatever the service put on the item, so a
                        // missing lookup entry leaves the name null even if the page already
                        // carried one.
                        item.CustChannelTypeName = custChannelName;
                        item.CustTypeName = customerTypeName;
                        item.BussLineName = bussLineName;
                        item.CompBranchName = comnBranchName;
                        // Customers without product lines get an empty list here, never null.
                        item.ProdlineLables = customerSaleProdLines;
                        item.SourceSysTypeName = sourceSysTypeName;
                        item.NextVisitType = VstPeType;
                    });
                    #endregion

                    #region 根据isCpBusiness筛选数据
                    //根据isCpBusiness筛选数据

                    var idsltype = queryDto.SearchList ?? new List<int>();
                    // When SearchList is present, idsltype is that same list, so this loop
                    // rewrites the caller's list in place. Search codes 3 to 8 become channel type
                    // ids, so [3, 20] turns into [9, 20], and all other values pass through
                    // unchanged. None of the mapped results falls between 3 and 8, so running the
                    // loop a second time changes nothing.
                    for(int a=0;a< idsltype.Count;a++)
                    {
                        switch(idsltype[a])
                        {
                            case 3:
                                idsltype[a] = 9;
                                break;
                            case 4:
                                idsltype[a] = 11;
                                break;
                            case 5:
                                idsltype[a] = 12;
                                break;
                            case 6:
                                idsltype[a] = 13;
                                break;
                            case 7:
                                idsltype[a] = 16;
                                break;
                            case 8:
                                idsltype[a] = 32;
                                break;
                        }
                    }

                    // resultCust replaces result.Items. An empty idsltype applies no channel
                    // filter; otherwise an item's CustChannelTypeId must equal one of its values.
                    var resultCust = new List<CustomerQueryRetDto>();

                    // Both branches do nothing with flags when OpUserInfo is null. Otherwise they
                    // set IsFlagged on page items that have a Type 1 record among the operator's
                    // records from GetLastRecordXunFang, limited to customers on this page. Each
                    // branch then keeps only items with IsValid true and IsImageStore false on its
                    // business line: BussLineId 9 when isCpBusiness is set, otherwise 11 or 40.
                    if (isCpBusiness)
                    {

                        if (queryDto.OpUserInfo != null)
                        {
                            var visitlastTime = StaticAppService.GetLastRecordXunFang(queryDto.OpUserInfo.UserId).Where(t => custids.Contains(t.CustId)).ToList();

                            // Only records whose Type is 1 count toward IsFlagged.
                            var visitlastTimevsitype = visitlastTime.Where(t => t.Type == 1);


                            StaticAppService.GetLastRecordXunFang(queryDto.OpUserInfo.UserId);
                            StaticAppService.GetXunFangNumber(queryDto.OpUserInfo.UserId);
                            // IsFlagged is only ever set to true here and never reset, so an item
                            // the service already flagged stays flagged.
                            foreach (var item in result.Items)
                            {
                                var visitlast = visitlastTimevsitype.Where(t => t.CustId == item.Id).ToList();
                                if (visitlast.Count() > 0)
                                {
                                    item.IsFlagged = true;
                                }
                            }
                        }




                        //运动健康
                        resultCust = result.Items.Where(i => i.BussLineId == 9 && i.IsValid == true && i.IsImageStore == false && (idsltype.Count == 0 ? true : idsltype.Any(t => t == i.CustChannelTypeId))).ToList();
                    }
                    else
                    {
                        if (queryDto.OpUserInfo != null)
                        {
                            var visitlastTime = StaticAppService.GetLastRecordXunFang(queryDto.OpUserInfo.UserId).Where(t => custids.Contains(t.CustId)).ToList();

                            var visitlastTimevsitype = visitlastTime.Where(t => t.Type == 1);

                            foreach (var item in result.Items)
                            {
                                var visitlast = visitlastTimevsitype.Where(t => t.CustId == item.Id).ToList();
                                if (visitlast.Count() > 0)
                                {
                                    item.IsFlagged = true;
                                }
                            }
                        }
                        //肉禽
                        resultCust = result.Items.Where(i => (i.BussLineId == 11 || i.BussLineId == 40) && i.IsValid == true && i.IsImageStore == false && (idsltype.Count == 0 ? true : idsltype.Any(t => t == i.CustChannelTypeId))).ToList();
                    }

                    #endregion

                    // resultCust is a separate list, so clearing the old list first does not lose
                    // the filtered items.
                    result.Items.Clear();
                    result.Items = resultCust;

                    #region 暂时使用


                    #region 对比产品线
                    // An item is kept only when its ProdLines shares at least one value with 10 to
                    // 14 or with queryDto.abnormaltype, which must not be null for AddRange. An
                    // item whose ProdLines is only [21] is dropped unless abnormaltype contains
                    // 21.
                    List<long> Prodlines = new List<long>() { 10,11,12,13,14 };
                    Prodlines.AddRange(queryDto.abnormaltype);
                    if (Prodlines.Count > 0)
                    {
                        // Every SearchType filter below works on this already narrowed list. For
                        // example, SearchType 8 keeps an item only when its ProdLines holds 21 and
                        // also one of the values above.
                        result.Items = result.Items.Where(a => a.ProdLines.Any(c => Prodlines.Contains(c))).ToList();
                    }

                    #endregion


                    // webapi_Employees collects every non-null CustId in the whole classification
                    // table, not only those on this page. It is used further down to split items
                    // whose TypeColor is 新建 into standard and self-built customers.
                    var webapi_Employees = _customerService.Db.GetAnyDynamicEntities<CustomerClassificationEntity>(conn, r => true).Where(i => i.CustId != null).Select(i => i.CustId.Value).ToList();

                    #region 今日新增

                    // SearchType values 12, 13, 8, 11 and 14 each narrow the list. Each block
                    // tests a different value, so at most one of them runs, and any other
                    // SearchType leaves the list as it is.
                    if (queryDto.SearchType == 12)
                    {
                        // Keeps only items created by the operator's EmployeeId. OpUserInfo is
                        // dereferenced inside the predicate, so it must be set whenever the list
                        // is non-empty; with an empty list the predicate never runs.
                        result.Items = result.Items.Where(a => a.Create == queryDto.OpUserInfo.EmployeeId).ToList();
                    }

                    #endregion

                    #region 客户分布图新建

                    // Here abnormaltype supplies the accepted values: Name "1024" is kept only
                    // when 1024 is in abnormaltype. The same values were already added to the
                    // product-line set above.
                    if (queryDto.SearchType == 13)
                    {
                        // Customers whose Name is not digits that fit in a long are left out.
                        result.Items = result.Items.Where(a => long.TryParse(a.Name, out long nameId) && queryDto.abnormaltype.Contains(nameId)).ToList();
                    }
                    #endregion

                    #region YD 运动健康

                    if (queryDto.SearchType == 8)
                    {
                        result.Items = result.Items.Where(a => a.ProdLines.Contains(21)).ToList();
                    }
                    #endregion

                    #region 潜在客户
                    if (queryDto.SearchType == 11)
                    {
                        // Because of the 绿色 test, every item left after this filter falls into the
                        // green bucket of the ordering below.
                        result.Items = result.Items.Where(a =>Prodlines.Any(t=>a.ProdLines.Contains(t))&&a.TypeColor=="绿色").ToList();
                    }

                    #endregion

                    #region 商会大客户

                    if (queryDto.SearchType == 14)
                    {
                        result.Items = result.Items.Where(a => a.ProdLines.Contains(20)).ToList();
                    }

                    #endregion



                    #endregion




                    #region 排序逻辑待审定
                    // Items are sorted into buckets by TypeColor and appended bucket by bucket. An
                    // item whose TypeColor matches none of the buckets is not in the final list,
                    // and neither is a 新建 item whose KeyCustomerFlag matches neither test.
                    var group1 = result.Items.Where(t => t.TypeColor == "红色").ToList();
                    var group2 = result.Items.Where(t => t.TypeColor == "黄色").ToList();
                    var group3 = result.Items.Where(t => t.TypeColor == "绿色").ToList();
                    var group4 = result.Items.Where(t => t.TypeColor == "橙色").ToList();

                    // webapi_Employee_xinjian and group5 are lazy queries over result.Items. They
                    // are read by the AddRange calls that follow, before result.Items is cleared.
                    // Moving the Clear above those calls would empty both groups.
                    var webapi_Employee_xinjian = result.Items.Where(a => webapi_Employees.Contains(a.Id) && a.TypeColor == "新建");//标准客户
                    // Standard new customers join the red bucket when KeyCustomerFlag is false and
                    // the yellow bucket when it is true. Self-built new customers form group5.
                    group1.AddRange(webapi_Employee_xinjian.Where(t => t.KeyCustomerFlag == false));
                    group2.AddRange(webapi_Employee_xinjian.Where(t => t.KeyCustomerFlag == true));
                    var group5 = result.Items.Where(a => !webapi_Employees.Contains(a.Id) && a.TypeColor == "新建");//自建客户
                    var group7 = result.Items.Where(t => t.TypeColor == "灰色").ToList();


                    // The final order is red, yellow, green, orange, self-built new, then grey,
                    // with IsVisit true before false inside each bucket. When isCpBusiness is set,
                    // each bucket is first sorted by LastFollowTime descending; otherwise the
                    // order from the earlier steps is kept. For example, an unvisited red item
                    // comes before a visited yellow one.
                    var sortList = new List<CustomerQueryRetDto>();
                    sortList.AddRange(!isCpBusiness ? group1.Where(t => t.IsVisit == true) : group1.OrderByDescending(i => i.LastFollowTime).Where(t => t.IsVisit == true));
                    sortList.AddRange(!isCpBusiness ? group1.Where(t => t.IsVisit == false) : group1.OrderByDescending(i => i.LastFollowTime).Where(t => t.IsVisit == false));
                    sortList.AddRange(!isCpBusiness ? group2.Where(t => t.IsVisit == true) : group2.OrderByDescending(i => i.LastFollowTime).Where(t => t.IsVisit == true));
                    sortList.AddRange(!isCpBusiness ? group2.Where(t => t.IsVisit == false) : group2.OrderByDescending(i => i.LastFollowTime).Where(t => t.IsVisit == false));
                    sortList.AddRange(!isCpBusiness ? group3.Where(t => t.IsVisit == true) : group3.OrderByDescending(i => i.LastFollowTime).Where(t => t.IsVisit == true));
                    sortList.AddRange(!isCpBusiness ? group3.Where(t => t.IsVisit == false) : group3.OrderByDescending(i => i.LastFollowTime).Where(t => t.IsVisit == false));
                    sortList.AddRange(!isCpBusiness ? group4.Where(t => t.IsVisit == true) : group4.OrderByDescending(i => i.LastFollowTime).Where(t => t.IsVisit == true));
                    sortList.AddRange(!isCpBusiness ? group4.Where(t => t.IsVisit == false) : group4.OrderByDescending(i => i.LastFollowTime).Where(t => t.IsVisit == false));
                    sortList.AddRange(!isCpBusiness ? group5.Where(t => t.IsVisit == true) : group5.OrderByDescending(i => i.LastFollowTime).Where(t => t.IsVisit == true));
                    sortList.AddRange(!isCpBusiness ? group5.Where(t => t.IsVisit == false) : group5.OrderByDescending(i => i.LastFollowTime).Where(t => t.IsVisit == false));
                    sortList.AddRange(!isCpBusiness ? group7.Where(t => t.IsVisit == true) : group7.OrderByDescending(i => i.LastFollowTime).Where(t => t.IsVisit == true));
                    sortList.AddRange(!isCpBusiness ? group7.Where(t => t.IsVisit == false) : group7.OrderByDescending(i => i.LastFollowTime).Where(t => t.IsVisit == false));

                    result.Items.Clear();
                    result.Items = sortList;
                    #endregion
                }
            });

            // Returns null when the service returned null. A page with no rows is returned without
            // any enrichment or reordering.
            return result;
        }

        /// <summary>
        /// 获取消费者客户
        /// 该功能暂时放弃使用
        /// </summary>
        /// <param name="queryCondition"></param>
        /// <returns></returns>
        public async Task<PagedResultDto<ListItemDto>> GetConsumerCustomerPage(ListQueryCondition queryCondition)
        {
            // Loads a consumer customer page and fills the channel and type names plus
            // NextPlanVisitDate. The items are neither filtered nor reordered.
            PagedResultDto<ListItemDto> result = null;
            await App.Database.RunInTransactionAsync(conn =>
            {
                result = _customerService.GetConsumerCustomerPage(conn, queryCondition);

                if (result?.TotalCount > 0)
                {
                    // 客户渠道
                    List<long> custChannelTypes = result.Items.Select(i => (long)i.CustChannelTypeId).Distinct().ToList();
                    var custChannelTypeDictory = conn.GetEntitiesByIds<CustomerChannelTypeEntity>(custChannelTypes).ToDictionary(i => i.Id, i => i.Name);

                    // 客户类型
                    List<long> custTypes = result.Items.Select(i => Convert.ToInt64(i.CustTypeId)).Distinct().ToList();
                    // Type ids go through Convert.ToInt64 for the query, and the dictionary is
                    // keyed by each entity id rendered as text, so items are matched by their
                    // CustTypeId text. "12" matches entity 12, but "012" finds no name even though
                    // it converts to 12. A non-numeric CustTypeId makes Convert.ToInt64 throw.
                    var custTypeDictory = conn.GetEntitiesByIds<CustomerTypeEntity>(custTypes).ToDictionary(i => i.Id.ToString(), i => i.Name);

                    // 最近一次拜访时间
                    List<long> customerIds = result.Items.Select(i => i.Id).Distinct().ToList();
                    // GetCustomerVisitDates returns a date per customer id. Customers without an
                    // entry keep whatever NextPlanVisitDate the service loaded.
                    var nextVisitTypeDict = _customerService.GetCustomerVisitDates(conn, customerIds);

                    result.Items.ForEach(item =>
                    {
                        var custChannelName = custChannelTypeDictory.ContainsKey(item.CustChannelTypeId) ? custChannelTypeDictory[item.CustChannelTypeId] : null;
                        var customerTypeName = custTypeDictory.ContainsKey(item.CustTypeId) ? custTypeDictory[item.CustTypeId] : null;
                        if (nextVisitTypeDict.ContainsKey(item.Id))
                        {
                            item.NextPlanVisitDate = nextVisitTypeDict[item.Id];
                        }
                        item.CustChannelTypeName = custChannelName;
                        item.CustTypeName = customerTypeName;
                    });
                }
            });
            return result;
        }

        /// <summary>
        /// 获取C&amp;P的标准客户&amp;自建客户列表
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public async Task<PagedResultDto<ListItemDto>> GetCustomerPage(ListQueryCondition condition)
        {
            PagedResultDto<ListItemDto> result = null;
            // Filled inside the callback with references to page items, so any change made through
            // stdItems also shows up in result.Items.
            List<ListItemDto> stdItems = new List<ListItemDto>();
            await App.Database.RunInTransactionAsync(conn =>
            {
                // Runs the same service query as GetConsumerCustomerPage. The additional work here
                // is the employee lookup, the standard-terminal contacts and the colour ordering.
                result = _customerService.GetConsumerCustomerPage(conn, condition);

                if (result?.TotalCount > 0)
                {
                    // 客户渠道
                    List<long> custChannelTypes = result.Items.Select(i => (long)i.CustChannelTypeId).Distinct().ToList();
                    var custChannelTypeDictory = conn.GetEntitiesByIds<CustomerChannelTypeEntity>(custChannelTypes).ToDictionary(i => i.Id, i => i.Name);

                    // 客户类型
                    List<long> custTypes = result.Items.Select(i => Convert.ToInt64(i.CustTypeId)).Distinct().ToList();
                    var custTypeDictory = conn.GetEntitiesByIds<CustomerTypeEntity>(custTypes).ToDictionary(i => i.Id.ToString(), i => i.Name);

                    // 最近一次拜访时间
                    List<long> customerIds = result.Items.Select(i => i.Id).Distinct().ToList();
                    var nextVisitTypeDict = _customerService.GetCustomerVisitDates(conn, customerIds);

                    result.Items.ForEach(item =>
                    {
                        var custChannelName = custChannelTypeDictory.ContainsKey(item.CustChannelTypeId) ? custChannelTypeDictory[item.CustChannelTypeId] : null;
                        var customerTypeName = custTypeDictory.ContainsKey(item.CustTypeId) ? custTypeDictory[item.CustTypeId] : null;
                        if (nextVisitTypeDict.ContainsKey(item.Id))
                        {
                            item.NextPlanVisitDate = nextVisitTypeDict[item.Id];
                        }
                        // Standard customers are collected so their contact addresses can be
                        // loaded in one query after the loop.
                        if (item.Type == CpCustomerBusinessType.StdCustomer)
                        {
                            stdItems.Add(item);
                        }
                        // Runs one employee lookup for each item on the page.
                        item.Employoee = conn.FindEmployeeByCustomerId(item.Id, true);
                        item.CustChannelTypeName = custChannelName;
                        item.CustTypeName = customerTypeName;
                    });

                    // For standard customers, the 联系地址 addresses are grouped by CustId and the row
                    // with the highest Id wins; if one customer has address ids 5 and 9, id 9 is
                    // kept. ToContact turns that row into FirstStandardTerminalContact, and a
                    // customer with no such address gets null.
                    if (stdItems.Any())
                    {
                        // 处理标准终端
                        Dictionary<long, StdCustomerAddressDto> addressList = QueryStdTerminalCustomerAddress(conn, CustomerAddressTypeEnum.联系地址, stdItems.Select(i => i.Id).ToList())
                                         .GroupBy(i => i.CustId)
                                         .Select(i => i.OrderByDescending(j => j.Id).FirstOrDefault())
                                         .ToDictionary(t => t.CustId);

                        stdItems.ForEach(std =>
                        {
                            std.FirstStandardTerminalContact = addressList.TryGetValue(std.Id, out StdCustomerAddressDto dto) ? dto?.ToContact() : null;
                        });


                    }

                    #region 排序逻辑待审定


                    // Uses the same bucketing as GetCustomersFulByCustomerList but with a blue
                    // bucket, no split of 新建 items and no LastFollowTime sort. Items with any
                    // other TypeColor are dropped.
                    var group1 = result.Items.Where(t => t.TypeColor == "红色").ToList();
                    var group2 = result.Items.Where(t => t.TypeColor == "黄色").ToList();
                    var group3 = result.Items.Where(t => t.TypeColor == "绿色").ToList();
                    var group4 = result.Items.Where(t => t.TypeColor == "橙色").ToList();
                    var group5 = result.Items.Where(t => t.TypeColor == "蓝色").ToList();
                    var group6 = result.Items.Where(t => t.TypeColor == "新建").ToList();

                    var sortList = new List<ListItemDto>();
                    sortList.AddRange(group1.Where(t => t.IsVisit == true));
                    sortList.AddRange(group1.Where(t => t.IsVisit == false));
                    sortList.AddRange(group2.Where(t => t.IsVisit == true));
                    sortList.AddRange(group2.Where(t => t.IsVisit == false));
                    sortList.AddRange(group3.Where(t => t.IsVisit == true));
                    sortList.AddRange(group3.Where(t => t.IsVisit == false));
                    sortList.AddRange(group4.Where(t => t.IsVisit == true));
                    sortList.AddRange(group4.Where(t => t.IsVisit == false));
                    sortList.AddRange(group5.Where(t => t.IsVisit == true));
                    sortList.AddRange(group5.Where(t => t.IsVisit == false));
                    sortList.AddRange(group6.Where(t => t.IsVisit == true));
                    sortList.AddRange(group6.Where(t => t.IsVisit == false));

                    // All six buckets are ToList copies, so clearing the old list does not affect
                    // sortList.
                    result.Items.Clear();
                    result.Items = sortList;
                    #endregion
                }
            });
            return result;
        }

        /// <summary>
        /// Returns the customer serialized as JSON, together with a Type that tells the reader
        /// which shape to deserialize. It tries the standard customer first, then the extension
        /// row, then the base customer row. When none exists, it still returns a non-null
        /// CustomerCpDto with JsonData and Type left at their defaults.
        /// </summary>
        public async Task<CustomerCpDto> GetCustomerDto(long customerId)
        {
            CustomerCpDto result = null;
            await App.Database.RunInTransactionAsync(conn =>
            {
                result = new CustomerCpDto();
                var std = GetStdCustomer(conn, customerId);
                if (std != null)
                {
                    // JsonData holds the GetStdCustomer result serialized with Json.NET.
                    result.JsonData = JsonConvert.SerializeObject(std);
                    result.Type = CpCustomerBusinessType.StdCustomer;
                }
                else
                {
                    var ext = conn.GetEntityById<CustomerExtEntity>(customerId);
                    if (ext != null)
                    {
                        // The extension row is serialized with its base CustomerEntity attached,
                        // which is looked up by the same id.
                        ext.Customer = conn.GetEntityById<CustomerEntity>(ext.Id);
                        result.JsonData = JsonConvert.SerializeObject(ext);
                        result.Type = CpCustomerBusinessType.ExtCustomer;
                    }
                    else
                    {
                        var tmp = conn.GetEntityById<CustomerEntity>(customerId);
                        if (tmp != null)
                        {
                            result.JsonData = JsonConvert.SerializeObject(tmp);
                            result.Type = CpCustomerBusinessType.OtherCustomer;
                        }
                    }
                }
            });
            return result;
        }

        /// <summary>
        /// Returns the first CustomerCpDto that CustomerPageInit produces for this customer and the
        /// current app user. If that sequence is empty, First throws InvalidOperationException,
        /// which propagates out of the await.
        /// </summary>
        public async Task<CustomerCpDto> GetCustomerVisitDto(long customerId)
        {
            CustomerCpDto result = null;
            await App.Database.RunInTransactionAsync(conn =>
            {
                var userInfo = App.CurrentUserInfo;
                var pageInit = _customerService.CustomerPageInit(conn, new CPCustomerTransferCondition { CustomerId = customerId, OpUserInfo = userInfo } );
                result = pageInit.First();
            });
            return result;
        }


        /// <summary>
        /// 获取 FB 客户详情
        /// </summary>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public async Task<CustomerDetailDto> GetCustomerCp(long customerId)
        {
            // Stays null when the id is neither a standard customer nor an FB extension row.
            CustomerDetailDto dto = null;
            await App.Database.RunInTransactionAsync(conn =>
            {
                // 处理标准终端
                StdCustomerDto customerDto = conn.GetEntityById<StdCustomerDto>(customerId);
                if (customerDto != null)
                {
                    dto = new CustomerDetailDto()
                    {
                        CompanyId = customerDto.CompanyId,
                        Name = customerDto.Name,
                        StdCustId = customerDto.CustId,
                        Code = customerDto.Code,
                        AdmDivisionId = customerDto.AdmDivisionId,
                        SaleBranchId = customerDto.SaleBranchId,
                        CompBranchId = customerDto.CompBranchId,
                        CustChannelTypeId = customerDto.CustChannelTypeId,
                        CustTypeId = customerDto.CustTypeId.ToLong(0),
                        Remark = customerDto.Remark,
                        BussLineId = customerDto.BussLineId ?? 100000042L,
                        PriceSetId = customerDto.PriceSet,
                        SourceSysTypeId = customerDto.SourceSysTypeId,
                        BussArea = customerDto.EquitySqMt.ToDouble(0),
                        Longitude = customerDto.Longitude.ToDouble(0),
                        Latitude = customerDto.Latitude.ToDouble(0),
                        EmailAddr = customerDto.EmailAddr,
                        Phone = customerDto.Phone,
                        PinCode = customerDto.PinCode,
                        Address = customerDto.Address,
                        Id = customerDto.CustId,
                        CustomerLevel = customerDto.CustomerLevel,
                        CustomerFbExt = new CustomerFBExtDto
                        {
                            CustBrandId = customerDto.CustBrandId,
                            MainBusiness = customerDto.MainBusiness,
                            PurchaseType = customerDto.PurchaseType,
                            PurchasePhone = customerDto.PurchasePhone,
                            PurchaseName = customerDto.PurchaseName,
                            CustomerLevel = customerDto.CustomerLevel,
                            IsSettlement = customerDto.IsSettlement,
                            InvoiceType = customerDto.InvoiceType,
                            SettlementType = customerDto.SettlementType,
                            CustomerPropertyType = customerDto.CustomerPropertyType,
                            HuskType = customerDto.HuskType,
                            AreaSecType = customerDto.AreaSecType,
                            AnnualTurnover = customerDto.AnnualTurnover,
                            TurnoverRate = customerDto.TurnoverRate,
                            AverageExpense = customerDto.AverageExpense,
                            NoBuyCondimentsReason = customerDto.NoBuyCondimentsReason,
                            NotBuyCondimentsReason = customerDto.NotBuyCondimentsReason
                        }
                    };
                    // This return leaves only the callback. It skips the FB lookup, the
                    // transaction completes normally and dto is returned.
                    return;
                }

                // The FB extension row is the second choice. Once it is found, the detail row with
                // the same id is read and must exist, because its fields are dereferenced without
                // checks.
                var tmp = conn.GetEntityById<CustomerFbExtEntity>(customerId);
                if (tmp != null)
                {
                    var customerFbDetail = conn.GetEntityById<CustomerFbDetailEntity>(customerId);
                    // The credit switches and payment term type are stored as text through
                    // ToString, so a null int becomes an empty string. ToCustomerFbDetailEntity
                    // parses them back, turning "" into null and "2" into 2. A missing
                    // DisabledReason becomes 0, and a missing DisabledTime becomes
                    // DateTime.MinValue converted to local time.
                    dto = new CustomerDetailDto()
                    {
                        CustChannelTypeId = customerFbDetail.CustChannelTypeId.ToLong(0),
                        CustTypeId = customerFbDetail.CustTypeId.ToLong(0),
                        BussLineId = customerFbDetail.BussLineId.ToLong(0),
                        Name = customerFbDetail.Name,
                        Remark = customerFbDetail.Remark,
                        Code = customerFbDetail.Code,
                        PriceSetId = customerFbDetail.PriceSetId.ToLong(0),
                        AdmDivisionId = customerFbDetail.AdmDivisionId,
                        SaleBranchId = customerFbDetail.SaleBranchId,
                        CompBranchId = customerFbDetail.CompBranchId.ToLong(0),
                        SourceSysTypeId = customerFbDetail.SourceSysTypeId.ToLong(0),
                        BussArea = customerFbDetail.BussArea.ToDouble(),
                        Longitude = customerFbDetail.Longitude.ToDouble(0),
                        Latitude = customerFbDetail.Latitude.ToDouble(0),
                        CustomerExt = new CustomerFbExtDto
                        {
                            Longitude = customerFbDetail.Longitude,
                            Latitude = customerFbDetail.Latitude,
                            DalviTorClass = (DalviTor?)customerFbDetail.DalviTorClass,
                            IsDalviTorCust = customerFbDetail.IsDalviTorCust,
                            PinCode = customerFbDetail.PinCode,
                            Remark2 = customerFbDetail.Remark2,
                            ParentCustId = customerFbDetail.ParentCustId,
                            CustSmallTypeId = customerFbDetail.CustSmallTypeId,
                            CustTinyTypeId = customerFbDetail.CustTinyTypeId,
                            IsImageStore = customerFbDetail.IsImageStore,
                            IsChain = customerFbDetail.IsChain,
                            ChainId = customerFbDetail.ChainId,
                            ChainName = customerFbDetail.ChainName,
                            MarketId = customerFbDetail.MarketId,
                            OwerName = customerFbDetail.OwerName,
                            ManagerCode = customerFbDetail.ManagerCode,
                            DisabledReason = customerFbDetail.DisabledReason ?? 0,
                            DisabledTime = customerFbDetail.DisabledTime ?? DateTime.MinValue.ToLocalTime(),
                            OtherReason = customerFbDetail.OtherReason,
                            MealsNumber = tmp.MealsNumber,
                            DeveloperName = tmp.DeveloperName,
                            AverageExpense = tmp.AverageExpense,
                            TurnoverRate = tmp.TurnoverRate,
                            AnnualTurnover = tmp.AnnualTurnover,
                            AnnualConsumption = tmp.AnnualConsumption,
                            BossName = tmp.BossName,
                            PurchaseName = tmp.PurchaseName,
                            PurchasePhone = tmp.PurchasePhone,
                            CustomerLevel = tmp.CustomerLevel,
                            CustomerLevelName = tmp.CustomerLevelName,
                            CompanyProfile = tmp.CompanyProfile,
                            IsCondimentsKeyCustomer = tmp.IsCondimentsKeyCustomer,
                            CustBrandId = tmp.CustBrandId,
                            MainBusiness = tmp.MainBusiness,
                            PurchaseType = tmp.PurchaseType,
                            CustSystemId = customerFbDetail.CustomerSystemId,
                            BussAddress = tmp.BussAddress,
                            BussContactName = tmp.BussContactName,
                            BussContactPhone = tmp.BussContactPhone
                        },
                        CustomerCredit = new CustomerCreditDto
                        {
                            CreditControlType = customerFbDetail.CreditControlSwitch.ToString(),
                            CreditAmount = customerFbDetail.CreditAmount.ToDouble(0),
                            SaleType = customerFbDetail.SaleType,
                            AccountPeriodControlType = customerFbDetail.PaymentTermControlSwitch.ToString(),
                            AccountPeriodType = customerFbDetail.PaymentTermType.ToString(),
                            Remark = customerFbDetail.CreditRemark,
                            RecTypeId = customerFbDetail.RecTypeId ?? 0,
                            BeginRecAmount = customerFbDetail.BeginRecAmount ?? 0,
                            CurrentRecAmount = customerFbDetail.CurrentRecAmount ?? 0,
                            CurrId = customerFbDetail.CurrId ?? 0,
                            ExceConCondition = customerFbDetail.ExceConCondition ?? 0
                        }
                    };
                }

            });
            return dto;
        }

        /// <summary>
        /// Uses the same FB mapping as the second branch of GetCustomerCp, without the
        /// standard-customer path and with Id set from customerId. Returns null when no
        /// CustomerFbExtEntity exists for the id.
        /// </summary>
        public async Task<CustomerDetailDto> GetCustomerById(long customerId)
        {
            CustomerDetailDto dto = null;
            await App.Database.RunInTransactionAsync(conn =>
            {
                CustomerFbExtEntity tmp = conn.GetEntityById<CustomerFbExtEntity>(customerId);
                if (tmp != null)
                {
                    // The detail row is expected to exist whenever the extension row does, since
                    // its fields are read without null checks.
                    var customerFbDetail = conn.GetEntityById<CustomerFbDetailEntity>(customerId);
                    dto = new CustomerDetailDto()
                    {
                        Id = customerId,
                        CustChannelTypeId = customerFbDetail.CustChannelTypeId.ToLong(0),
                        CustTypeId = customerFbDetail.CustTypeId.ToLong(0),
                        BussLineId = customerFbDetail.BussLineId.ToLong(0),
                        Name = customerFbDetail.Name,
                        Remark = customerFbDetail.Remark,
                        Code = customerFbDetail.Code,
                        PriceSetId = customerFbDetail.PriceSetId.ToLong(0),
                        AdmDivisionId = customerFbDetail.AdmDivisionId,
                        SaleBranchId = customerFbDetail.SaleBranchId,
                        CompBranchId = customerFbDetail.CompBranchId.ToLong(0),
                        SourceSysTypeId = customerFbDetail.SourceSysTypeId.ToLong(0),
                        BussArea = customerFbDetail.BussArea.ToDouble(),
                        Longitude = customerFbDetail.Longitude.ToDouble(0),
                        Latitude = customerFbDetail.Latitude.ToDouble(0),
                        CustomerExt = new CustomerFbExtDto
                        {
                            Longitude = customerFbDetail.Longitude,
                            Latitude = customerFbDetail.Latitude,
                            DalviTorClass = (DalviTor?)customerFbDetail.DalviTorClass,
                            IsDalviTorCust = customerFbDetail.IsDalviTorCust,
                            PinCode = customerFbDetail.PinCode,
                            Remark2 = customerFbDetail.Remark2,
                            ParentCustId = customerFbDetail.ParentCustId,
                            CustSmallTypeId = customerFbDetail.CustSmallTypeId,
                            CustTinyTypeId = customerFbDetail.CustTinyTypeId,
                            IsImageStore = customerFbDetail.IsImageStore,
                            IsChain = customerFbDetail.IsChain,
                            ChainId = customerFbDetail.ChainId,
                            ChainName = customerFbDetail.ChainName,
                            MarketId = customerFbDetail.MarketId,
                            OwerName = customerFbDetail.OwerName,
                            ManagerCode = customerFbDetail.ManagerCode,
                            DisabledReason = customerFbDetail.DisabledReason ?? 0,
                            DisabledTime = customerFbDetail.DisabledTime ?? DateTime.MinValue.ToLocalTime(),
                            OtherReason = customerFbDetail.OtherReason,

                            MealsNumber = tmp.MealsNumber,
                            DeveloperName = tmp.DeveloperName,
                            AverageExpense = tmp.AverageExpense,
                            TurnoverRate = tmp.TurnoverRate,
                            AnnualTurnover = tmp.AnnualTurnover,
                            AnnualConsumption = tmp.AnnualConsumption,
                            BossName = tmp.BossName,
                            PurchaseName = tmp.PurchaseName,
                            PurchasePhone = tmp.PurchasePhone,
                            CustomerLevel = tmp.CustomerLevel,
                            CustomerLevelName = tmp.CustomerLevelName,
                            CompanyProfile = tmp.CompanyProfile,
                            IsCondimentsKeyCustomer = tmp.IsCondimentsKeyCustomer,
                            CustBrandId = tmp.CustBrandId,
                            MainBusiness = tmp.MainBusiness,
                            PurchaseType = tmp.PurchaseType,
                            CustSystemId = customerFbDetail.CustomerSystemId,
                            BussAddress = tmp.BussAddress,
                            BussContactName = tmp.BussContactName,
                            BussContactPhone = tmp.BussContactPhone
                        },
                        CustomerCredit = new CustomerCreditDto
                        {
                            CreditControlType = customerFbDetail.CreditControlSwitch.ToString(),
                            CreditAmount = customerFbDetail.CreditAmount.ToDouble(0),
                            SaleType = customerFbDetail.SaleType,
                            AccountPeriodControlType = customerFbDetail.PaymentTermControlSwitch.ToString(),
                            AccountPeriodType = customerFbDetail.PaymentTermType.ToString(),
                            Remark = customerFbDetail.CreditRemark,
                            RecTypeId = customerFbDetail.RecTypeId ?? 0,
                            BeginRecAmount = customerFbDetail.BeginRecAmount ?? 0,
                            CurrentRecAmount = customerFbDetail.CurrentRecAmount ?? 0,
                            CurrId = customerFbDetail.CurrId ?? 0,
                            ExceConCondition = customerFbDetail.ExceConCondition ?? 0
                        }
                    };
                }

            });
            return dto;
        }

        /// <summary>
        /// Builds a CustomerDalviTorCustomerRelEntity mostly from the terminal. A terminal without
        /// an Id gets 0, and CreateTime, Remark and IsValid come from the dto.
        /// </summary>
        private static CustomerDalviTorCustomerRelEntity ToDalviTorCustomerRelEntity(CustomerDetailDto dto, DalviTorTerminalInfo terminal)
        {
            return new CustomerDalviTorCustomerRelEntity
            {
                Id = terminal.Id.GetValueOrDefault(),
                ParentCustId = terminal.ParentCustId,
                ChildCustId = terminal.ChildCustId,
                ChildCustAddr = terminal.ChildCustAddr,
                ChildCustName = terminal.ChildCustName,
                ChildCustCode = terminal.ChildCustCode,
                ChildCustEmpNames = terminal.ChildCustEmpNames,
                CreateTime = dto.CreateTime,
                Remark = dto.Remark,
                IsValid = dto.IsValid
            };
        }

        /// <summary>
        /// Maps the detail dto back to a CustomerFbDetailEntity. dto.CustomerExt is read without
        /// null checks in many fields, so it must be set, while a null CustomerCredit or
        /// CustomerFbExt yields 0, 0m or null defaults. BussLineId is always 100000042L whatever
        /// the dto holds, the same value GetCustomerCp uses when a standard customer has none.
        /// UniqueId is a new Guid on every call, so mapping the same dto twice produces two
        /// different UniqueIds.
        /// </summary>
        private static CustomerFbDetailEntity ToCustomerFbDetailEntity(CustomerDetailDto dto)
        {
            // The credit texts must be empty or integer strings. "3" becomes 3 and "" or null
            // becomes null, while text such as "x" makes int.Parse throw FormatException. BussArea
            // is converted from double to decimal.
            return new CustomerFbDetailEntity
            {
                Id = dto.Id,
                CompanyId = dto.CompanyId,
                DistributorContractId = dto.DistributorContractId,
                DistributorId = dto.DistributorId,
                BranchId = dto.CompBranchId,
                CustBrandId = dto.CustomerFbExt?.CustBrandId,
                MainBusiness = dto.CustomerFbExt?.MainBusiness,
                PurchaseType = dto.CustomerFbExt?.PurchaseType,
                Name = dto.Name,
                StdCustId = dto.StdCustId,
                Code = dto.Code,
                IsWelnoto = dto.IsWelnoto,
                CustChannelTypeId = dto.CustChannelTypeId,
                CustTypeId = dto.CustTypeId,
                BussLineId = 100000042L,
                Remark = dto.Remark,
                PriceSetId = dto.PriceSetId,
                SourceSysTypeId = dto.SourceSysTypeId,
                BussArea = (decimal)dto.CustomerExt.BussArea,
                Longitude = dto.CustomerExt.Longitude,
                Latitude = dto.CustomerExt.Latitude,
                DalviTorClass = (int?)dto.CustomerExt.DalviTorClass,
                IsDalviTorCust = dto.CustomerExt.IsDalviTorCust ?? false,
                PinCode = dto.CustomerExt.PinCode,
                Remark2 = dto.CustomerExt.Remark2,
                ParentCustId = dto.ParentCustId,
                CustSmallTypeId = dto.CustSmallTypeId,
                CustTinyTypeId = dto.CustTinyTypeId,
                IsImageStore = dto.CustomerExt.IsImageStore,
                IsChain = dto.CustomerExt.IsChain,
                ChainId = dto.CustomerExt.ChainId,
                ChainName = dto.CustomerExt.ChainName,
                MarketId = dto.CustomerExt.MarketId,
                OwerName = dto.CustomerExt.OwerName,
                ManagerCode = dto.CustomerExt.ManagerCode,
                IsValid = dto.IsValid,
                DisabledReason = dto.CustomerExt.DisabledReason,
                DisabledTime = dto.CustomerExt.DisabledTime,
                OtherReason = dto.CustomerExt.OtherReason,
                CreditControlSwitch = string.IsNullOrEmpty(dto.CustomerCredit?.CreditControlType) ? null : (int?)int.Parse(dto.CustomerCredit.CreditControlType),
                CreditAmount = (decimal)(dto.CustomerCredit?.CreditAmount ?? 0d),
                SaleType = dto.CustomerCredit?.SaleType,
                PaymentTermControlSwitch = string.IsNullOrEmpty(dto.CustomerCredit?.AccountPeriodControlType) ? null : (int?)int.Parse(dto.CustomerCredit.AccountPeriodControlType),
                PaymentTermType = string.IsNullOrEmpty(dto.CustomerCredit?.AccountPeriodType) ? null : (int?)int.Parse(dto.CustomerCredit.AccountPeriodType),
                CreditRemark = dto.CustomerCredit?.Remark,
                RecTypeId = dto.CustomerCredit?.RecTypeId ?? 0,
                BeginRecAmount = dto.CustomerCredit?.BeginRecAmount ?? 0m,
                CurrentRecAmount = dto.CustomerCredit?.CurrentRecAmount ?? 0m,
                CurrId = dto.CustomerCredit?.CurrId ?? 0,
                AnnualConsumption = dto.CustomerExt?.AnnualConsumption,
                CustomerLevel = dto.CustomerExt?.CustomerLevel,
                CustomerLevelName = dto.CustomerExt?.CustomerLevelName,
                BossName = dto.CustomerExt?.BossName,
                MealsNumber = dto.CustomerExt?.MealsNumber,
                DeveloperName = dto.CustomerExt?.DeveloperName,
                PurchaseName = dto.CustomerExt?.PurchaseName,
                PurchasePhone = dto.CustomerExt?.PurchasePhone,
                TurnoverRate = dto.CustomerExt?.TurnoverRate,
                AverageExpense = dto.CustomerExt?.AverageExpense,
                AnnualTurnover = dto.CustomerExt?.AnnualTurnover,
                CompanyProfile = dto.CustomerExt?.CompanyProfile,
                UniqueId = Guid.NewGuid().ToString(),
                IsCondimentsKeyCustomer = dto.CustomerExt?.IsCondimentsKeyCustomer,
                CustomerSystemId = dto.CustomerExt.CustSystemId
            };
        }

    }
}
