/*
 * Serves the CP and food-business customer list screens from the local SQLite store, and decides
 * which local customer fields are kept when a customer row is written over. GetCPQuery and
 * GetCpCustomerSearchQuery turn a filter object into a where clause plus a positional parameter
 * list. The page methods wrap that clause in select, count and LIMIT/OFFSET SQL over the customer
 * table joined to its detail table. When the caller supplies non-zero coordinates, rows are
 * instead ordered in memory by visit flag and distance. For CP, GetCpCustomer loads every matching
 * customer once, caches the sorted list in cpDistance and serves later pages from that cache, so
 * page 1 must be requested again whenever the filter changes.
 */
namespace LanvoBex.Mobile.Stores.Service
{
    using LanvoBex.Mobile.Data;
    using LanvoBex.Mobile.Data.Enums;
    using LanvoBex.Mobile.Data.Models;
    using LanvoBex.Mobile.Data.Models.Customer;
    using LanvoBex.Mobile.Data.Models.Customer.Cp;
    using LanvoBex.Mobile.Data.Models.Customer.Employ;
    using LanvoBex.Mobile.Data.Models.Visit;
    using LanvoBex.Mobile.Data.Request.Customer;
    using LanvoBex.Mobile.Data.Request.Customer.Cp;
    using LanvoBex.Mobile.Stores.AppService;
    using LanvoBex.Mobile.Stores.Common;
    using LanvoBex.Mobile.Stores.Dto;
    using LanvoBex.Mobile.Stores.Entity;
    using LanvoBex.Mobile.Stores.Extensions;
    using LanvoBex.Mobile.Stores.Interface;
    using LanvoBex.Mobile.Stores.ORM;
    using Newtonsoft.Json;
    using SQLite;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Threading;
    using System.Threading.Tasks;
    using Xamarin.Forms.Internals;

    public partial class CustomerService : BaseService<long, CustomerEntity>, ICustomerService
    {

        /// <summary>
        /// The predicate matches a row when LocalId is non-zero or when VisitDate equals
        /// DateTime.Today, which is midnight, so a VisitDate that carries a time of day does not
        /// match.
        /// </summary>
        protected override Expression<Func<CustomerEntity, bool>> KeepDataStateExpression
        {
            // 今日已签到客户不同步
            get => (Expression<Func<CustomerEntity, bool>>)(r => r.LocalId != 0L || r.VisitDate == (DateTime?)DateTime.Today);
        }

        /// <summary>
        /// Moves state from the stored row old onto the incoming row target. LocalId is always
        /// carried over. Visit and activity fields are carried over only when old was visited today
        /// and related local rows still have a State other than Unchanged, so those pending changes
        /// are not replaced by incoming values.
        /// </summary>
        protected override void KeepDataState(
          SQLiteConnection context,
          CustomerEntity target,
          CustomerEntity old)
        {
            target.LocalId = old.LocalId;
            DateTime? visitDate = old.VisitDate;
            DateTime today = DateTime.Today;
            // The nested conditional reduces to "old.VisitDate has a value equal to today": a null
            // VisitDate yields 0 and skips the block, and a VisitDate of yesterday also yields 0.
            if ((visitDate.HasValue ? (visitDate.HasValue ? (visitDate.GetValueOrDefault() == today ? 1 : 0) : 1) : 0) != 0)
            {
                // Any one of today's visit rows for this customer with State not Unchanged is
                // enough; HasVisit, VisitDate and MyVisitDate are then restored together so they
                // stay consistent with each other.
                if (context.Count<VisitEntity>((Func<TableQuery<VisitEntity>, TableQuery<VisitEntity>>)(query => query.Where((Expression<Func<VisitEntity, bool>>)(r => r.CustId == target.Id && r.VisitDate == DateTime.Today && r.State != EntityState.Unchanged)))) > 0)
                {
                    target.HasVisit = old.HasVisit;
                    target.VisitDate = old.VisitDate;
                    target.MyVisitDate = old.MyVisitDate;
                }

                // Activity checks are matched by ShopId against the customer Id and, unlike the
                // visit check above, are not limited to today.
                if (context.Count<ActivityCheckEntity>((Func<TableQuery<ActivityCheckEntity>, TableQuery<ActivityCheckEntity>>)(query => query.Where((Expression<Func<ActivityCheckEntity, bool>>)(r => r.ShopId == target.Id && r.State != EntityState.Unchanged)))) > 0)
                {
                    target.ActivityStatus = old.ActivityStatus;
                }
            }
        }

        /// <summary>
        /// 获取客户距离
        /// </summary>
        private Tuple<List<CustomerDistance>, int> GetCpCustomer(
            SQLiteConnection connect,
            ListQueryCondition condition)
        {
            // Builds the full distance-sorted list only on page 1 or when nothing is cached; every
            // later page is sliced from cpDistance, even if the condition has changed since page
            // 1.
            if (condition.PageNum == 1 || cpDistance == null)
            {
                string customerPName = "cust";
                var query = GetCPQuery(condition, customerPName);
                List<string> fields = new List<string>
                {
                    customerPName + ".Id",
                    customerPName + ".Latitude",
                    customerPName + ".Longitude",
                    customerPName + ".HasVisit",
                    "0 as Distance"
                };
                // "0 as Distance" only supplies a column so rows map onto CustomerDistance; the
                // real distance is computed in memory below.
                string sql = "select " + string.Join(",", (IEnumerable<string>)fields) + " from customer as " + customerPName + " " + query.Item1;
                List<CustomerDistance> source = connect.Query<CustomerDistance>(sql, query.Item2.ToArray());
                source.ForEach((item) =>
                {
                    // Requires condition.Latitude and condition.Longitude to have values;
                    // GetConsumerCustomerPage calls this only after checking that both are present
                    // and non-zero.
                    item.Distance = this.GetDistance(condition.Latitude.Value, condition.Longitude.Value, item.Latitude, item.Longitude);
                });
                // Descending on a bool puts visited customers first, then nearer ones: a visited
                // customer 5 km away precedes an unvisited one 0.2 km away.
                source = source.OrderByDescending<CustomerDistance, bool>((r => r.HasVisit)).ThenBy<CustomerDistance, double>(r => r.Distance)?.ToList<CustomerDistance>();
                // OrderBySignTime receives the same list instance that is cached on the next line,
                // so any in-place reordering it applies is what every later page sees.
                this.OrderBySignTime<CustomerDistance>(connect, (List<CustomerDistance>)source, (r => r.HasVisit), r => r.Id);
                this.cpDistance = (List<CustomerDistance>)source;
            }
            // Pages are one-based: PageNum 3 with PageSize 20 skips 40 cached entries and takes up
            // to 20.
            List<CustomerDistance> list = this.cpDistance?.Skip<CustomerDistance>((condition.PageNum - 1) * condition.PageSize).Take<CustomerDistance>(condition.PageSize).ToList<CustomerDistance>();
            // The total is the size of the whole cached list, not of the returned page.
            return new Tuple<List<CustomerDistance>, int>(list, (int)this.cpDistance.Count);
        }

        /// <summary>
        /// Returns one page of CP customers. With non-zero coordinates and IsLocation not false, it
        /// uses the cached distance order; otherwise it uses plain SQL paging ordered by visit flag
        /// and then newest Id.
        /// </summary>
        public PagedResultDto<ListItemDto> GetConsumerCustomerPage(
            SQLiteConnection connect,
            ListQueryCondition condition)
        {
            string customerPName = "cust";
            List<string> customerFields = this.GetListItemDtoSelectFields(customerPName);
            Tuple<string, List<object>> query;
            string countSql;
            string sql;
            if (condition.Latitude.HasValue && condition.Longitude.HasValue)
            {
                double? coordinate = condition.Latitude;
                int hasCoordinates;
                // hasCoordinates is 1 only when both latitude and longitude are non-zero. A zero coordinate
                // falls through to the plain SQL paging.
                if (!(coordinate.GetValueOrDefault() == 0.0 & coordinate.HasValue))
                {
                    coordinate = condition.Longitude;
                    hasCoordinates = !(coordinate.GetValueOrDefault() == 0.0 & coordinate.HasValue) ? 1 : 0;
                }
                else
                {
                    hasCoordinates = 0;
                }

                if (hasCoordinates != 0)
                {
                    bool? isLocation = condition.IsLocation;
                    int useDistance;
                    // A null IsLocation counts as true, so only an explicit false turns off
                    // distance ordering.
                    if (!isLocation.HasValue)
                    {
                        useDistance = 1;
                    }
                    else
                    {
                        useDistance = isLocation.Value ? 1 : 0;
                    }

                    if (useDistance != 0)
                    {
                        Tuple<List<CustomerDistance>, int> customerPage = this.GetCpCustomer(connect, condition);
                        // Ids are read in cached order. The SQL below returns them in arbitrary
                        // order, which is why they are re-sorted through the dictionary
                        // afterwards.
                        List<object> ids = customerPage.Item1.Select(r => (object)r.Id).ToList();
                        // countSql here holds only the id filter, with one ? per id; for example,
                        // three ids give "in (?,?,?)".
                        countSql = "where " + customerPName + ".Id in (" + string.Join(",", ids.Select(r => "?")) + ")";
                        // The left join keeps customers that have no detail row, and
                        // IsDetailDownloaded is 1 only when a customer_cp_detail row with the same
                        // Id exists.
                        sql = "select " + string.Join(",", (IEnumerable<string>)customerFields) + ",customer_cp_detail.Id is not null as IsDetailDownloaded from customer  as " + customerPName + " left join customer_cp_detail on " + customerPName + ".Id=customer_cp_detail.Id " + countSql;
                        Dictionary<long, ListItemDto> customerDict = connect.Query<ListItemDto>(sql, ids.ToArray())
                          .ToDictionary<ListItemDto, long>((Func<ListItemDto, long>)(r => r.Id));
                        List<ListItemDto> orderByCustomerList = new List<ListItemDto>();
                        // Rebuilds the page in the cached distance order and copies each cached
                        // distance onto its DTO. Ids the query did not return are dropped, while
                        // TotalCount still reports the cached count.
                        customerPage.Item1.ForEach((item) =>
                        {
                            if (customerDict.ContainsKey(item.Id))
                            {
                                ListItemDto cpCustomer = customerDict[item.Id];
                                cpCustomer.Distance = new double?(item.Distance);
                                orderByCustomerList.Add(cpCustomer);
                            }
                        });
                        return new PagedResultDto<ListItemDto>()
                        {
                            TotalCount = customerPage.Item2,
                            Items = orderByCustomerList
                        };
                    }
                }
            }

            // Plain paging path: no coordinates, a zero coordinate, or IsLocation explicitly
            // false.
            query = this.GetCPQuery(condition, customerPName);
            // countSql now holds the page query. PageNum 2 with PageSize 20 gives LIMIT 20 OFFSET
            // 20, after ordering visited customers first and then by descending Id.
            countSql = string.Format("select {0},customer_cp_detail.Id is not null as IsDetailDownloaded from customer  as {1} left join customer_cp_detail on {2}.Id=customer_cp_detail.Id {3} order by {4}.HasVisit desc,{5}.Id desc LIMIT  {6} OFFSET {7}", new object[8]
            {
         string.Join(",", (IEnumerable<string>) customerFields),
         customerPName,
         customerPName,
         query.Item1,
         customerPName,
         customerPName,
         condition.PageSize,
         (condition.PageNum - 1) * condition.PageSize
            });
            // sql holds the count query. It uses the same where clause without the detail join, so
            // one parameter list serves both statements.
            sql = "select count(1) from customer as " + customerPName + " " + query.Item1 + " ";
            long totalCount = connect.ExecuteScalar<long>(sql, query.Item2.ToArray());
            List<ListItemDto> customers = connect.Query<ListItemDto>(countSql, query.Item2.ToArray());
            this.OrderBySignTime<ListItemDto>(connect, customers, (r => r.HasVisit), (r => r.Id));
            return new PagedResultDto<ListItemDto>()
            {
                TotalCount = totalCount,
                Items = customers
            };
        }

        /// <summary>
        /// Builds the CP filter as a where clause plus parameters. Each ? placeholder must line up
        /// with its value in objectList in the same order, so any clause added or moved must move
        /// its values with it.
        /// </summary>
        private Tuple<string, List<object>> GetCPQuery(ListQueryCondition condition, string customerPName)
        {
            StringBuilder stringBuilder = new StringBuilder();
            List<object> objectList = new List<object>();
            // Every CP query is limited to the CP business line and rows whose IsValid is 1.
            stringBuilder.Append(" where " + customerPName + ".BussLineId = ? and " + customerPName + ".IsValid =1");
            objectList.Add((long)BusinessLineEnum.Cp);
            if (condition.IsShop.HasValue)
            {
                stringBuilder.Append(" and " + customerPName + ".IsShop = ?");
                // Nullable bool filters are stored as integers: true becomes 1 and false becomes
                // 0, and null adds no clause.
                objectList.Add(condition.IsShop.Value ? 1 : 0);
            }

            // Customers in the Dormancy channel are kept only if StdCusStatus is null or differs
            // from the second parameter; customers in every other channel pass. The Dormancy value
            // is therefore added twice, once for each ? that compares the channel.
            stringBuilder.Append(" and ((" + customerPName + ".CustChannelTypeId= ?  and (" + customerPName + ".StdCusStatus is null or " + customerPName + ".StdCusStatus <> ? )) or (" + customerPName + ".CustChannelTypeId <> ? )) ");
            objectList.Add(CpChannelType.Dormancy.GetIntValue());
            objectList.Add(3);
            objectList.Add(CpChannelType.Dormancy.GetIntValue());
            // One pattern is bound five times, once for each searched column; the input "abc"
            // becomes "%abc%", a substring match.
            if (!condition.CodeOrName.IsNull())
            {
                stringBuilder.Append(" and (" + customerPName + ".Code like ? or " + customerPName + ".Name like ? or " + customerPName + ".Address like ? or " + customerPName + ".PinyinAbbr like ? or " + customerPName + ".PinyinFull like ? ) ");
                objectList.Add("%" + condition.CodeOrName + "%");
                objectList.Add("%" + condition.CodeOrName + "%");
                objectList.Add("%" + condition.CodeOrName + "%");
                objectList.Add("%" + condition.CodeOrName + "%");
                objectList.Add("%" + condition.CodeOrName + "%");
            }

            if (condition.OrgId.HasValue)
            {
                long? orgId = condition.OrgId;
                // Only positive ids filter; a value of 0 or a negative value is treated as "no
                // organisation filter".
                if (orgId.GetValueOrDefault() > 0 & orgId.HasValue)
                {
                    stringBuilder.Append(" and " + customerPName + ".OrgId=? ");
                    objectList.Add((object)condition.OrgId);
                }
            }

            if (condition.CustSystemId.HasValue)
            {
                long? custSystemId = condition.CustSystemId;
                if (custSystemId.GetValueOrDefault() > 0 & custSystemId.HasValue)
                {
                    stringBuilder.Append(" and " + customerPName + ".CustomerSystemId=? ");
                    objectList.Add((object)condition.CustSystemId);
                }
            }

            // A null or empty list adds no clause. Three ids produce "in (?,?,?)" followed by the
            // three ids as parameters.
            if (condition.CustChannelTypeIds?.Count > 0)
            {
                stringBuilder.Append(" and " + customerPName + ".CustChannelTypeId in (" + string.Join(",", condition.CustChannelTypeIds.Select(r => "?")) + ") ");
                objectList.AddRange((IEnumerable<object>)condition.CustChannelTypeIds.Select(t => (object)t).ToList());
            }

            if (condition.CustTypeIds?.Count > 0)
            {
                stringBuilder.Append(" and " + customerPName + ".CustTypeId in (" + string.Join(",", condition.CustTypeIds.Select(r => "?")) + ") ");
                objectList.AddRange((IEnumerable<object>)condition.CustTypeIds.Select(t => (object)t).ToList());
            }

            // This is a second IsValid test, bound to condition.IsValid, on top of the fixed
            // IsValid =1 in the base clause.
            stringBuilder.Append(" and " + customerPName + ".IsValid = ? ");
            objectList.Add(condition.IsValid ? 1 : 0);
            if (condition.IsGold.HasValue)
            {
                stringBuilder.Append(" and " + customerPName + ".IsGold = ? ");
                objectList.Add(condition.IsGold.Value ? 1 : 0);
            }

            // For Yestoday, the customer's MyVisitDate must fall on today's date; SQLite's Date()
            // strips the time from both sides.
            if (condition.NextVisitType == CpPlanVisitType.Yestoday)
            {
                stringBuilder.Append(" and Date(" + customerPName + ".MyVisitDate) = Date(?) ");
                objectList.Add(DateTime.Today);
            }

            // Keeps customers that have a valid visit-plan entry on the target day. That day is
            // today offset by the enum's integer value minus one, so an enum value of 2 would
            // target tomorrow.
            if (condition.NextVisitType == CpPlanVisitType.Today || condition.NextVisitType == CpPlanVisitType.Tomorrow || condition.NextVisitType == CpPlanVisitType.Afterday)
            {
                string str = "select CustId from visitplan_schedule where visitplan_schedule.CustId=" + customerPName + ".Id and Date(VisitDay)=Date(?) and IsValid=1";
                stringBuilder.Append(" and EXISTS (" + str + ")");
                objectList.Add(DateTime.Today.AddDays((int)condition.NextVisitType - 1));
            }

            // Keeps customers never visited or last visited on or before the cutoff. With today as
            // the 10th, the cutoff is the 3rd, so a visit on the 4th excludes the customer.
            if (condition.LastVisitType == LatelyVisitType.LastweekNull)
            {
                stringBuilder.Append(" and (" + customerPName + ".MyVisitDate is null or Date(" + customerPName + ".MyVisitDate)<= Date(?) )");
                objectList.Add(DateTime.Today.AddDays(-7.0));
            }

            if (condition.LastVisitType == LatelyVisitType.LastMonthNull)
            {
                stringBuilder.Append(" and (" + customerPName + ".MyVisitDate is null or Date(" + customerPName + ".MyVisitDate)<= Date(?) )");
                objectList.Add(DateTime.Today.AddDays(-30.0));
            }

            if (condition.LastVisitType == LatelyVisitType.NearThreeMonthNull)
            {
                stringBuilder.Append(" and (" + customerPName + ".MyVisitDate is null or Date(" + customerPName + ".MyVisitDate)<= Date(?) )");
                objectList.Add(DateTime.Today.AddDays(-90.0));
            }

            // A null PhotoKey and an empty PhotoKey are both treated as "no photo".
            if (condition.IsPhoto.HasValue)
            {
                if (condition.IsPhoto.Value)
                {
                    stringBuilder.Append(" and " + customerPName + ".PhotoKey is not null and " + customerPName + ".PhotoKey <> ''");
                }
                else
                {
                    stringBuilder.Append(" and (" + customerPName + ".PhotoKey is null or " + customerPName + ".PhotoKey = '')");
                }
            }

            // Maps the activity filter to ActivityStatus values. A MarketActivityType value
            // outside the three handled cases leaves intervalParam null and adds no clause.
            if (condition.MarketActivityType.HasValue)
            {
                List<object> intervalParam = null;
                if (condition.MarketActivityType.Value == CpActiveType.Yesterday)
                {
                    intervalParam = new List<object>() { 2, 4 };
                }
                else if (condition.MarketActivityType == CpActiveType.Own)
                {
                    intervalParam = new List<object>() { 3, 4 };
                }
                else if (condition.MarketActivityType == CpActiveType.NotActive)
                {
                    intervalParam = new List<object>() { 1 };
                }

                if (intervalParam != null)
                {
                    stringBuilder.Append(" and " + customerPName + ".ActivityStatus in (" + string.Join(",", intervalParam.Select(r => "?")) + ")");
                    objectList.AddRange(intervalParam.ToArray());
                }
            }

            // The trailing "/" matches only descendants: for "A/B" the pattern "A/B/%" matches
            // "A/B/C" but not "A/BC", and the equality clause adds "A/B" itself.
            if (!condition.RegionFullPath.IsNull())
            {
                string regionFullName = condition.RegionFullPath + "/";
                stringBuilder.Append(" and (" + customerPName + ".RegionFullPath like ? or " + customerPName + ".RegionFullPath= ? )");
                objectList.Add(regionFullName + "%");
                objectList.Add(condition.RegionFullPath);
            }

            // IsLocation filters on GeoHashCode, with null and empty both meaning "not located";
            // this is separate from how GetConsumerCustomerPage uses IsLocation to choose distance
            // ordering.
            if (condition.IsLocation.HasValue)
            {
                if (condition.IsLocation.Value)
                {
                    stringBuilder.Append(" and " + customerPName + ".GeoHashCode is not null and " + customerPName + ".GeoHashCode <> ''");
                }
                else
                {
                    stringBuilder.Append(" and ( " + customerPName + ".GeoHashCode is null or " + customerPName + ".GeoHashCode = '')");
                }
            }

            return new Tuple<string, List<object>>(stringBuilder.ToString(), objectList);
        }

        /// <summary>
        /// Returns food-business customers in one of three modes. Map selection loads all located
        /// matches sorted by distance without paging, the non-map location mode pages through
        /// GetFbCustomer, and the plain mode uses SQL paging. A default employee is then attached
        /// to each returned customer.
        /// </summary>
        public PagedResultDto<CustomerQueryRetDto> GetFoodCustomerPage(
            SQLiteConnection connect,
            CustomerQueryCondition condition,
            PageQuery pageQuery)
        {
            string customerPName = "cust";
            List<string> customerFields = this.GetCustomerQueryRetSelectFields(customerPName);
            List<CustomerQueryRetDto> customerList = null;
            long totalCount = 0;
            double? latitude = condition.Latitude;
            double? longitude = condition.Longitude;
            // Both coordinates must be present and non-zero; a zero in either one falls back to
            // SQL paging.
            bool hasLocation = latitude.HasValue && longitude.HasValue && latitude.Value != 0.0 && longitude.Value != 0.0;
            if (hasLocation)
            {
                if (condition.IsMapSelect)
                {
                    // This writes into the caller's condition object, so IsLocation stays true
                    // after the call returns.
                    condition.IsLocation = new bool?(true);
                    Tuple<string, List<object>> query1 = this.GetFBQuery(condition, customerPName);
                    string sql1 = "select " + string.Join(",", (IEnumerable<string>)customerFields) + ",customer_fb_detail.Id is not null as IsDetailDownloaded from customer as " + customerPName + " left join customer_fb_detail on " + customerPName + ".Id=customer_fb_detail.Id " + query1.Item1 + " ";
                    List<object> objectList = query1.Item2;
                    // No LIMIT is applied here: the whole matching set is loaded so that every
                    // located customer can be shown on the map.
                    customerList = connect.Query<CustomerQueryRetDto>(sql1, objectList.ToArray());
                    customerList.ForEach((item) =>
                    {
                        double distance = this.GetDistance(condition.Latitude.Value, condition.Longitude.Value, item.Latitude, item.Longitude);
                        item.Distance = new double?(distance);
                    });
                    // Same ordering as the CP path: visited customers first, then ascending
                    // distance.
                    customerList = customerList.OrderByDescending<CustomerQueryRetDto, bool>((r => r.HasVisit)).ThenBy<CustomerQueryRetDto, double?>((Func<CustomerQueryRetDto, double?>)(x => x.Distance))?.ToList<CustomerQueryRetDto>();
                    this.OrderBySignTime(connect, customerList, (r => r.HasVisit), (r => r.Id));
                    // In map mode the total is simply the number of rows loaded.
                    totalCount = (long)customerList.Count;
                }
                else
                {
                    // GetFbCustomer returns the page's ids with their distances and the overall
                    // total; the rows are then loaded by id and put back into that order.
                    Tuple<List<CustomerDistance>, int> customerPage = this.GetFbCustomer(connect, condition, pageQuery);
                    totalCount = (long)customerPage.Item2;
                    List<object> ids = customerPage.Item1.Select(r => (object)r.Id).ToList();
                    string idFilter = "where " + customerPName + ".Id in (" + string.Join(",", ids.Select(r => "?")) + ")";
                    string sql = "select " + string.Join(",", (IEnumerable<string>)customerFields) + ",customer_fb_detail.Id is not null as IsDetailDownloaded from customer as " + customerPName + " left join customer_fb_detail on " + customerPName + ".Id=customer_fb_detail.Id " + idFilter + " ";
                    Dictionary<long, CustomerQueryRetDto> customerDict = connect.Query<CustomerQueryRetDto>(sql, ids.ToArray())
                      .ToDictionary<CustomerQueryRetDto, long>((Func<CustomerQueryRetDto, long>)(r => r.Id));
                    List<CustomerQueryRetDto> orderByCustomerList = new List<CustomerQueryRetDto>();
                    customerPage.Item1.ForEach((item) =>
                    {
                        // Ids with no returned row are skipped, so the page can be shorter than
                        // the total suggests.
                        if (customerDict.ContainsKey(item.Id))
                        {
                            CustomerQueryRetDto customer = customerDict[item.Id];
                            customer.Distance = new double?(item.Distance);
                            orderByCustomerList.Add(customer);
                        }
                    });
                    customerList = orderByCustomerList;
                }
            }
            else
            {
                Tuple<string, List<object>> customerQuery = this.GetFBQuery(condition, customerPName);
                // PageIndex is one-based: PageIndex 1 with PageSize 20 gives OFFSET 0, and
                // PageIndex 3 gives OFFSET 40; rows are ordered newest Id first.
                string restSql = string.Format("select {0} ,customer_fb_detail.Id is not null as IsDetailDownloaded from customer as {1} left join customer_fb_detail on {2}.Id=customer_fb_detail.Id {3} order by {4}.Id desc LIMIT  {5} OFFSET {6}", new object[7]
                {
         string.Join(",",(IEnumerable<string>) customerFields),
         customerPName,
         customerPName,
         customerQuery.Item1,
         customerPName,
         pageQuery.PageSize,
         (pageQuery.PageIndex - 1) * pageQuery.PageSize
                });
                // The count query repeats the detail join so the where clause from GetFBQuery runs
                // against the same tables as the page query.
                string countSql = "select count(1) from customer as " + customerPName + " left join customer_fb_detail on " + customerPName + ".Id=customer_fb_detail.Id " + customerQuery.Item1 + " ";
                List<object> objectList = customerQuery.Item2;
                // The count is read as int and widened to long to match TotalCount.
                totalCount = (long)connect.ExecuteScalar<int>(countSql, objectList.ToArray());
                List<object> parameters = customerQuery.Item2;
                customerList = connect.Query<CustomerQueryRetDto>(restSql, parameters.ToArray());
                this.OrderBySignTime(connect, customerList, (r => r.HasVisit), (r => r.Id));
            }

            // Skips the employee lookup when nothing matched.
            if (totalCount > 0L)
            {
                List<long> customerIds = customerList.Select(c => c.Id).ToList();
                // Grouping by CustId keeps one employee row per customer. With max(IsDefault),
                // SQLite takes that row from the customer's valid default link, and from another
                // valid link only when none is marked default.
                string employeeSql = "select emp.Id as Id,emp.Code as Code,emp.Name as Name,emp.MobilePhone as PhoneNumber,empRel.CustId as CustomerId,max(empRel.IsDefault) as IsDefault from customer_employee_rel as empRel inner join employee as emp on emp.IsValid = 1 and emp.Id = empRel.EmpId where empRel.IsValid = 1 and empRel.CustId in (" + string.Join(",", customerIds.Select(q => "?")) + ")  group by empRel.CustId";
                // Each employee row is matched back to its customer by CustomerId. Customers with
                // no valid employee link keep DefaultEmployee unchanged, and each match is a
                // linear search through customerList.
                connect.Query<EmployeeDto>(employeeSql, customerIds.Cast<object>().ToArray())?.ForEach((dto) =>
                {
                    CustomerQueryRetDto retDto = customerList.FirstOrDefault((c => c.Id == dto.CustomerId));
                    if (retDto != null)
                    {
                        retDto.DefaultEmployee = dto;
                    }
                });
            }

            return new PagedResultDto<CustomerQueryRetDto>()
            {
                TotalCount = totalCount,
                Items = customerList
            };
        }

        /// <summary>
        /// Runs a paged CP customer search, newest Id first, with PageNum one-based: PageNum 2 with
        /// PageSize 10 gives OFFSET 10.
        /// </summary>
        public async Task<List<CustomerQueryRetDto>> CpCustomerSearchAsync(
          CpCustomerQueryCondition condition,
          CancellationToken cancellationToken = default (CancellationToken))
        {
            string customerPName = "cust";
            List<string> customerFields = this.GetCustomerQueryRetSelectFields(customerPName);
            Tuple<string, List<object>> query = this.GetCpCustomerSearchQuery(condition, customerPName);
            // The left join to customer_cp_detail is required here, because the where clause from
            // GetCpCustomerSearchQuery may test customer_cp_detail.Id.
            string sql = string.Format("select {0} ,customer_cp_detail.Id is not null as IsDetailDownloaded from customer as {1} left join customer_cp_detail on {2}.Id=customer_cp_detail.Id {3} order by {4}.Id desc LIMIT  {5} OFFSET {6}", new object[7]
            {
         string.Join(",",(IEnumerable<string>) customerFields),
         customerPName,
         customerPName,
         query.Item1,
         customerPName,
         condition.PageSize,
         (condition.PageNum - 1) * condition.PageSize
            });
            return await this.QueryAsync<CustomerQueryRetDto>(sql, query.Item2.ToArray());
        }
        #region Cp

        /// <summary>
        /// Builds the search filter as a where clause plus positional parameters in placeholder
        /// order. It assumes the caller's SQL has customer_cp_detail joined into the query.
        /// </summary>
        private Tuple<string, List<object>> GetCpCustomerSearchQuery(
                  CpCustomerQueryCondition condition, string customerPName)
        {
            List<object> objectList = new List<object>();
            StringBuilder stringBuilder = new StringBuilder();
            // Type is not prefixed with the customer alias, so it resolves to whichever joined
            // table has a column with that name.
            stringBuilder.Append(" where " + customerPName + ".BussLineId = ? and Type=1");
            objectList.Add((long)BusinessLineEnum.Cp);
            if (!condition.CodeOrName.IsNull())
            {
                stringBuilder.Append(" and (" + customerPName + ".Code like ? or " + customerPName + ".Name like ? or " + customerPName + ".Address like ? or " + customerPName + ".PinyinAbbr like ? or " + customerPName + ".PinyinFull like ?) ");
                objectList.Add((object)("%" + condition.CodeOrName + "%"));
                objectList.Add((object)("%" + condition.CodeOrName + "%"));
                objectList.Add((object)("%" + condition.CodeOrName + "%"));
                objectList.Add((object)("%" + condition.CodeOrName + "%"));
                objectList.Add((object)("%" + condition.CodeOrName + "%"));
            }
            if (!condition.SimpleName.IsNull())
            {
                stringBuilder.Append(" and " + customerPName + ".SimpleName like ? ");
                objectList.Add((object)("%" + condition.SimpleName + "%"));
            }
            if (!condition.CustomerAddress.IsNull())
            {
                stringBuilder.Append(" and " + customerPName + ".Address like ? ");
                objectList.Add((object)("%" + condition.CustomerAddress + "%"));
            }
            // A null or empty CustGroupIds array adds no clause; otherwise there is one ? per
            // group id.
            if (condition.CustGroupIds?.Length > 0)
            {
                stringBuilder.Append(" and " + customerPName + ".CustGroupId in (" + string.Join(",", ((IEnumerable<long>)condition.CustGroupIds).Select(r => "?")) + ") ");
                objectList.AddRange(((IEnumerable<long>)condition.CustGroupIds).Select(t => (object)t).ToList());
            }
            // With a left join, a null customer_cp_detail.Id means the customer has no detail row,
            // so true keeps downloaded customers and false keeps the rest.
            if (condition.IsDetailDownloaded.HasValue)
            {
                if (condition.IsDetailDownloaded.Value)
                {
                    stringBuilder.Append(" and customer_cp_detail.Id is not null ");
                }
                else
                {
                    stringBuilder.Append(" and customer_cp_detail.Id is null ");
                }
            }
            stringBuilder.Append(" and " + customerPName + ".IsValid = ? ");
            List<object> objectList1 = objectList;
            int validValue;
            // Only IsValid true with IsDisable false searches valid customers (1). Every other
            // combination, for example IsValid true with IsDisable true, searches rows whose
            // IsValid is 0.
            if (condition.IsValid && !condition.IsDisable)
            {
                validValue = 1;
            }
            else
            {
                validValue = 0;
            }
            objectList1.Add((object)validValue);
            return new Tuple<string, List<object>>(stringBuilder.ToString(), objectList);
        }
        #endregion
    }
}
