namespace LanvoBex.Mobile.Stores.Service
{
    using LanvoBex.Mobile.Data;
    using LanvoBex.Mobile.Data.Enums;
    using LanvoBex.Mobile.Data.Models;
    using LanvoBex.Mobile.Data.Models.Customer;
    using LanvoBex.Mobile.Data.Models.Customer.Cp;
    using LanvoBex.Mobile.Data.Models.Customer.Employ;
    using LanvoBex.Mobile.Data.Models.Employee;
    using LanvoBex.Mobile.Data.Models.Store;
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
    using LanvoBex.Mobile.Stores.QueryDto;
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

    public class CustomerService : BaseService<long, CustomerEntity>, ICustomerService
    {
        private List<CustomerDistance> cpDistance;

        private List<CustomerDistance> fbDistance;

        private readonly IAppScaffold appScaffold;

        private readonly IdAppService _idAppService;

        public CustomerService(DbContextBase dbContextBase)
          : base(dbContextBase)
        {
            this.appScaffold = StoreRoom.Default.AppScaffold;
            this._idAppService = new IdAppService(dbContextBase);
        }

        protected override Expression<Func<CustomerEntity, bool>> KeepDataStateExpression
        {
            // 今日已签到客户不同步
            get => (Expression<Func<CustomerEntity, bool>>)(r => r.LocalId != 0L || r.VisitDate == (DateTime?)DateTime.Today);
        }

        public override List<CustomerEntity> Before(SQLiteConnection connection, List<CustomerEntity> items, bool isFull, CancellationToken cancellationToken = default(CancellationToken))
        {
            // 正在上传的客户不同步
            List<long> customerIds = connection.GetUnUploadCustIds();
            // Server rows for customers still waiting to upload are dropped, so a download cannot
            // overwrite local changes that are not yet sent.
            if (customerIds?.Count > 0)
            {
                items = items.Where(r => !customerIds.Contains(r.Id)).ToList();
            }

            foreach (CustomerEntity e in items)
            {
                // Stores the full pinyin and the initials so the like search in GetCPQuery and
                // GetFBQuery can match by pinyin. These are recomputed whenever the name is
                // written, in Before, CreateAsync and UpdateAsync.
                e.PinyinFull = EzPinyin.PinyinHelper.GetPinyin(e.Name, string.Empty);
                e.PinyinAbbr = EzPinyin.PinyinHelper.GetInitial(e.Name);
            }

            return base.Before(connection, items, isFull, cancellationToken);
        }

        /// <summary>
        /// Copies local-only state from the stored row onto the incoming server row before the row
        /// is replaced.
        /// </summary>
        protected override void KeepDataState(
          SQLiteConnection context,
          CustomerEntity target,
          CustomerEntity old)
        {
            // LocalId is kept so that locally created customers remain recognisable after a sync.
            target.LocalId = old.LocalId;
            DateTime? visitDate = old.VisitDate;
            DateTime today = DateTime.Today;
            // True only when the stored VisitDate has a value and equals today. A null or older
            // visit date keeps the server's visit fields.
            if ((visitDate.HasValue ? (visitDate.HasValue ? (visitDate.GetValueOrDefault() == today ? 1 : 0) : 1) : 0) != 0)
            {
                // The local visit fields win only when today's visit for this customer still has
                // local changes, meaning its State is not Unchanged. After the visit has been
                // synced, the server values are used.
                if (context.Count<VisitEntity>((Func<TableQuery<VisitEntity>, TableQuery<VisitEntity>>)(query => query.Where((Expression<Func<VisitEntity, bool>>)(r => r.CustId == target.Id && r.VisitDate == DateTime.Today && r.State != EntityState.Unchanged)))) > 0)
                {
                    target.HasVisit = old.HasVisit;
                    target.VisitDate = old.VisitDate;
                    target.MyVisitDate = old.MyVisitDate;
                }

                // In the same way, a local activity check that is not yet synced keeps the local
                // ActivityStatus. This check also applies only when the stored VisitDate is today.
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
            // The full filtered and sorted list is built only for page 1 or when nothing is cached
            // yet. Later pages slice this cached snapshot, so a condition that changes without
            // going back to page 1 is served from the earlier list.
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
                // Loads only the fields needed for the distance sort. Distance is selected as 0
                // and filled in afterwards in memory, because the sort key is computed in C#, not
                // in SQL.
                string sql = "select " + string.Join(",", (IEnumerable<string>)fields) + " from customer as " + customerPName + " " + query.Item1;
                List<CustomerDistance> source = connect.Query<CustomerDistance>(sql, query.Item2.ToArray());
                source.ForEach((item) =>
                {
                    // condition.Latitude and condition.Longitude must have values here. Callers
                    // enter this path only after checking that both are set and non-zero.
                    item.Distance = this.GetDistance(condition.Latitude.Value, condition.Longitude.Value, item.Latitude, item.Longitude);
                });
                // Visited customers come first, then the rest by ascending distance.
                // OrderBySignTime depends on this visited-first order.
                source = source.OrderByDescending<CustomerDistance, bool>((r => r.HasVisit)).ThenBy<CustomerDistance, double>(r => r.Distance)?.ToList<CustomerDistance>();
                this.OrderBySignTime<CustomerDistance>(connect, (List<CustomerDistance>)source, (r => r.HasVisit), r => r.Id);
                this.cpDistance = (List<CustomerDistance>)source;
            }
            // Slices the cached list. For example, PageNum 3 with PageSize 20 skips 40 items and
            // takes items 40 to 59. The count returned is the size of the whole cached list, not
            // of the page.
            List<CustomerDistance> list = this.cpDistance?.Skip<CustomerDistance>((condition.PageNum - 1) * condition.PageSize).Take<CustomerDistance>(condition.PageSize).ToList<CustomerDistance>();
            return new Tuple<List<CustomerDistance>, int>(list, (int)this.cpDistance.Count);
        }

        /// <summary>
        /// Moves the customers that head the list with HasVisit set so they are ordered by their
        /// latest SignInTime, newest first. The list must already have every visited customer ahead
        /// of the unvisited ones, because the scan stops at the first unvisited entry. The list is
        /// reordered in place, and only the visited prefix changes; unvisited entries keep their
        /// positions.
        /// </summary>
        private void OrderBySignTime<T>(
            SQLiteConnection connect,
            List<T> customerList,
            Func<T, bool> funcHasVisit,
            Func<T, long> funcId) where T : class
        {
            List<T> list = new List<T>();
            // Collects the leading visited run. Scanning stops at the first unvisited entry, so a
            // visited customer placed after an unvisited one is never reordered.
            foreach (T customerDistance in customerList)
            {
                if (!funcHasVisit(customerDistance))
                {
                    break;
                }

                list.Add(customerDistance);
            }

            // With zero or one visited customer there is nothing to reorder, so no query runs.
            if (list.Count > 1)
            {
                List<object> ids = list.Select(r => (object)funcId(r)).ToList();
                // One row per customer that has at least one visit row, sorted by its latest
                // sign-in descending. Visited customers with no visit row are missing from the
                // result.
                string sql = "select CustId,Max(SignInTime) as VisitTime from visit where CustId in (" + string.Join(",", ids.Select(r => "?")) + ") group by CustId order by VisitTime desc";
                List<CustomerSignTime> times = connect.Query<CustomerSignTime>(sql, ids.ToArray());
                // ToDictionary throws on a duplicate key, so the same customer Id must not appear
                // twice in the visited prefix.
                Dictionary<long, T> customers = list.ToDictionary(r => funcId(r));
                Dictionary<long, CustomerSignTime> timeMap = times
                  .ToDictionary<CustomerSignTime, long>((Func<CustomerSignTime, long>)(r => r.CustId));
                // Counts the visited customers that have no visit row. They go after all the
                // customers that do, in their original relative order.
                int noSign = list.Count - times.Count;
                int j = 0;
                // Example with visited prefix [A, B, C], where C signed in later than A and B has
                // no visit row. The first two slots become C, A. B is the one without a sign-in,
                // so j becomes 1 and B goes to slot 1 + 2 - 1 = 2.
                for (int i = 0; i < list.Count; ++i)
                {
                    // The first times.Count slots take customers in the order of their sign-in
                    // time.
                    if (i <= times.Count - 1)
                    {
                        long custId = times[i].CustId;
                        customerList[i] = customers[custId];
                    }

                    if (noSign > 0)
                    {
                        long all = funcId(list[i]);
                        if (!timeMap.ContainsKey(all))
                        {
                            ++j;
                            // j counts the unsigned customers found so far, so they fill the slots
                            // right after the signed ones, in the order they had in the prefix.
                            customerList[j + times.Count - 1] = customers[all];
                        }
                    }
                }
            }
        }

        private double GetDistance(
            double currentLatitude,
            double currentLongitude,
            double latitude,
            double longitude)
        {
            // A stored coordinate of exactly 0 counts as "no location". Such customers get
            // double.MaxValue as their distance, so they sort after every located customer.
            return latitude == 0.0 || longitude == 0.0 ? double.MaxValue : this.appScaffold.CalculateDistance(currentLatitude, currentLongitude, latitude, longitude);
        }

        private Tuple<List<CustomerDistance>, int> GetFbCustomer(
            SQLiteConnection connect,
            CustomerQueryCondition condition,
            PageQuery pageQuery)
        {
            // Works the same way as the Cp variant: the list is rebuilt only on page 1 or when
            // nothing is cached, and other pages reuse the cached list.
            if (pageQuery.PageIndex == 1 || fbDistance == null)
            {
                string customerPName = "cust";
                // The distance query selects from customer without joining customer_fb_detail.
                // Clearing this flag stops GetFBQuery from adding a condition on that table. This
                // changes the caller's condition object.
                condition.IsDetailDownloaded = null;
                var query = GetFBQuery(condition, customerPName);
                List<string> fields = new List<string>
               {
                  customerPName + ".Id",
                  customerPName + ".Latitude",
                  customerPName + ".Longitude",
                  customerPName + ".HasVisit",
                  "0 as Distance"
               };
                string sql = "select " + string.Join(",", (IEnumerable<string>)fields) + " from customer as " + customerPName + " " + query.Item1;
                List<CustomerDistance> source = connect.Query<CustomerDistance>(sql, query.Item2.ToArray());
                source.ForEach((item) =>
                {
                    item.Distance = this.GetDistance(condition.Latitude.Value, condition.Longitude.Value, item.Latitude, item.Longitude);
                });
                // Visited first, then nearest. OrderBySignTime needs this order.
                source = source.OrderByDescending(r => r.HasVisit).ThenBy(r => r.Distance).ToList();
                this.OrderBySignTime(connect, source, (r => r.HasVisit), r => r.Id);
                this.fbDistance = source;
            }
            List<CustomerDistance> list = this.fbDistance.Skip((pageQuery.PageIndex - 1) * pageQuery.PageSize).Take(pageQuery.PageSize).ToList();
            return new Tuple<List<CustomerDistance>, int>(list, (int)this.fbDistance.Count);
        }

        public async Task<ListItemDto> QueryCpCustomerItemByIdAsync(
            long id, CancellationToken cancellationToken = default (CancellationToken))
        {
            string customerPName = "cust";
            string query = "where " + customerPName + ".Id = ? ";
            List<string> fields = this.GetListItemDtoSelectFields(customerPName);
            string sql = "select " + string.Join(",", (IEnumerable<string>)fields) + ",customer_cp_detail.Id is not null as IsDetailDownloaded from customer  as " + customerPName + " left join customer_cp_detail on " + customerPName + ".Id=customer_cp_detail.Id " + query;
            return (await this.QueryAsync<ListItemDto>(sql, new object[1]
            {
         id
            })).FirstOrDefault<ListItemDto>();
        }

        public async Task<CustomerQueryRetDto> QueryFbCustomerItemByIdAsync(
            long id,
            CancellationToken cancellationToken = default (CancellationToken))
        {
            string customerPName = "cust";
            string query = "where " + customerPName + ".Id = ? ";
            List<string> fields = this.GetCustomerQueryRetSelectFields(customerPName);
            string sql = "select " + string.Join(",", (IEnumerable<string>)fields) + ",customer_fb_detail.Id is not null as IsDetailDownloaded from customer  as " + customerPName + " left join customer_fb_detail on " + customerPName + ".Id=customer_fb_detail.Id " + query;
            return (await this.QueryAsync<CustomerQueryRetDto>(sql, new object[1]
            {
         id
            })).FirstOrDefault<CustomerQueryRetDto>();
        }

        /// <summary>
        /// Returns one page of Cp customers. When a usable location is given and IsLocation is not
        /// false, paging follows the distance order. Otherwise paging happens in SQL, ordered by
        /// visit status and then by Id descending.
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
                double? nullable = condition.Latitude;
                double num1 = 0.0;
                int num;
                // num is 1 only when both latitude and longitude are non-zero. A zero coordinate
                // falls through to the plain SQL paging.
                if (!(nullable.GetValueOrDefault() == num1 & nullable.HasValue))
                {
                    nullable = condition.Longitude;
                    double num2 = 0.0;
                    num = !(nullable.GetValueOrDefault() == num2 & nullable.HasValue) ? 1 : 0;
                }
                else
                {
                    num = 0;
                }

                if (num != 0)
                {
                    bool? nullable1 = condition.IsLocation;
                    int num3;
                    // A null IsLocation counts as true here, so the distance path is used unless
                    // IsLocation is explicitly false.
                    if (!nullable1.HasValue)
                    {
                        num3 = 1;
                    }
                    else
                    {
                        num3 = nullable1.Value ? 1 : 0;
                    }

                    if (num3 != 0)
                    {
                        Tuple<List<CustomerDistance>, int> customerPage = this.GetCpCustomer(connect, condition);
                        List<object> ids = customerPage.Item1.Select(r => (object)r.Id).ToList();
                        countSql = "where " + customerPName + ".Id in (" + string.Join(",", ids.Select(r => "?")) + ")";
                        sql = "select " + string.Join(",", (IEnumerable<string>)customerFields) + ",customer_cp_detail.Id is not null as IsDetailDownloaded from customer  as " + customerPName + " left join customer_cp_detail on " + customerPName + ".Id=customer_cp_detail.Id " + countSql;
                        // An IN query does not keep the order of the ids. The rows are therefore
                        // mapped by Id and put back into the distance order of customerPage.
                        Dictionary<long, ListItemDto> customerDict = connect.Query<ListItemDto>(sql, ids.ToArray())
                          .ToDictionary<ListItemDto, long>((Func<ListItemDto, long>)(r => r.Id));
                        List<ListItemDto> orderByCustomerList = new List<ListItemDto>();
                        customerPage.Item1.ForEach((item) =>
                        {
                            // An id from the cached page that no longer matches a row is skipped,
                            // so a page can hold fewer items than PageSize while TotalCount still
                            // reflects the cache.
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

            query = this.GetCPQuery(condition, customerPName);
            // Here countSql holds the page query, and sql below holds the count query. OFFSET is
            // (PageNum - 1) * PageSize, so PageNum 1 starts at row 0.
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
            // The count uses the same where clause and parameter list as the page query, so both
            // describe the same set of customers.
            sql = "select count(1) from customer as " + customerPName + " " + query.Item1 + " ";
            long totalCount = connect.ExecuteScalar<long>(sql, query.Item2.ToArray());
            List<ListItemDto> customers = connect.Query<ListItemDto>(countSql, query.Item2.ToArray());
            // Visited customers come first because of "HasVisit desc", which is the order
            // OrderBySignTime requires. Only the visited customers inside this page are reordered.
            this.OrderBySignTime<ListItemDto>(connect, customers, (r => r.HasVisit), (r => r.Id));
            return new PagedResultDto<ListItemDto>()
            {
                TotalCount = totalCount,
                Items = customers
            };
        }

        private List<string> GetListItemDtoSelectFields(string customerPName)
        {
            return new List<string>()
            {
               customerPName + ".Id",
               customerPName + ".Address",
               customerPName + ".BranchId",
               " 0 as Distance",
               customerPName + ".Code",
               customerPName + ".CompanyId",
               customerPName + ".Contactor",
               customerPName + ".CustChannelTypeId",
               customerPName + ".CustomerSystemId as CustSystemId",
               customerPName + ".CustTypeId as CustomerTypeId",
               customerPName + ".DistributorContractId",
               customerPName + ".DistributorId",
               customerPName + ".DoBillDate",
               customerPName + ".GeoHashCode",
               customerPName + ".HasVisit",
               customerPName + ".IsGold",
               customerPName + ".IsRelFcCust",
               customerPName + ".IsValid",
               customerPName + ".KeySrcType",
               customerPName + ".Latitude",
               customerPName + ".Longitude",
               customerPName + ".Name",
               customerPName+ ".OrgId",
               customerPName + ".PhotoId",
               customerPName + ".PhotoUrl as PhotoPath",
               customerPName + ".PhotoKey",
               customerPName + ".RegionFullPath",
               customerPName + ".RegionId",
               customerPName + ".Status",
               customerPName + ".TelePhone",
               customerPName + ".Type",
               customerPName + ".VisitDate",
               customerPName + ".MyVisitDate",
               customerPName+ ".IsShop"
            };
        }

        /// <summary>
        /// Builds the where clause and its parameters for Cp customer lists. Each "?" is appended
        /// together with its value, so the order of the parameter list has to match the order of
        /// the placeholders exactly.
        /// </summary>
        private Tuple<string, List<object>> GetCPQuery(ListQueryCondition condition, string customerPName)
        {
            StringBuilder stringBuilder = new StringBuilder();
            List<object> objectList = new List<object>();
            // Fixes the business line and always requires IsValid = 1. The later IsValid = ?
            // condition is added on top of this one.
            stringBuilder.Append(" where " + customerPName + ".BussLineId = ? and " + customerPName + ".IsValid =1");
            objectList.Add(100000041L);
            if (condition.IsShop.HasValue)
            {
                stringBuilder.Append(" and " + customerPName + ".IsShop = ?");
                objectList.Add(condition.IsShop.Value ? 1 : 0);
            }

            // Customers of the Dormancy channel type are excluded when StdCusStatus equals 3. All
            // other channel types pass this condition. The three parameters below follow the order
            // of the three placeholders.
            stringBuilder.Append(" and ((" + customerPName + ".CustChannelTypeId= ?  and (" + customerPName + ".StdCusStatus is null or " + customerPName + ".StdCusStatus <> ? )) or (" + customerPName + ".CustChannelTypeId <> ? )) ");
            objectList.Add(CpChannelType.Dormancy.GetIntValue());
            objectList.Add(3);
            objectList.Add(CpChannelType.Dormancy.GetIntValue());
            if (!condition.CodeOrName.IsNull())
            {
                stringBuilder.Append(" and (" + customerPName + ".Code like ? or " + customerPName + ".Name like ? or " + customerPName + ".Address like ? or " + customerPName + ".PinyinAbbr like ? or " + customerPName + ".PinyinFull like ? ) ");
                // The same %term% value is bound five times, once for each searched column.
                objectList.Add("%" + condition.CodeOrName + "%");
                objectList.Add("%" + condition.CodeOrName + "%");
                objectList.Add("%" + condition.CodeOrName + "%");
                objectList.Add("%" + condition.CodeOrName + "%");
                objectList.Add("%" + condition.CodeOrName + "%");
            }

            if (condition.OrgId.HasValue)
            {
                long? nullable = condition.OrgId;
                long num = 0;
                // An OrgId of 0 or below means no filter.
                if (nullable.GetValueOrDefault() > num & nullable.HasValue)
                {
                    stringBuilder.Append(" and " + customerPName + ".OrgId=? ");
                    objectList.Add((object)condition.OrgId);
                }
            }

            if (condition.CustSystemId.HasValue)
            {
                long? nullable = condition.CustSystemId;
                long num = 0;
                if (nullable.GetValueOrDefault() > num & nullable.HasValue)
                {
                    stringBuilder.Append(" and " + customerPName + ".CustomerSystemId=? ");
                    objectList.Add((object)condition.CustSystemId);
                }
            }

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

            stringBuilder.Append(" and " + customerPName + ".IsValid = ? ");
            objectList.Add(condition.IsValid ? 1 : 0);
            if (condition.IsGold.HasValue)
            {
                stringBuilder.Append(" and " + customerPName + ".IsGold = ? ");
                objectList.Add(condition.IsGold.Value ? 1 : 0);
            }

            // The Yestoday option compares MyVisitDate with today's date.
            if (condition.NextVisitType == CpPlanVisitType.Yestoday)
            {
                stringBuilder.Append(" and Date(" + customerPName + ".MyVisitDate) = Date(?) ");
                objectList.Add(DateTime.Today);
            }

            if (condition.NextVisitType == CpPlanVisitType.Today || condition.NextVisitType == CpPlanVisitType.Tomorrow || condition.NextVisitType == CpPlanVisitType.Afterday)
            {
                string str = "select CustId from visitplan_schedule where visitplan_schedule.CustId=" + customerPName + ".Id and Date(VisitDay)=Date(?) and IsValid=1";
                stringBuilder.Append(" and EXISTS (" + str + ")");
                // The enum value minus one is the day offset, so value 1 gives today, 2 tomorrow
                // and 3 the day after. This holds only while those members keep their numeric
                // values.
                objectList.Add(DateTime.Today.AddDays((int)condition.NextVisitType - 1));
            }

            if (condition.LastVisitType == LatelyVisitType.LastweekNull)
            {
                // Matches customers that have never been visited (MyVisitDate is null) or whose
                // last visit is at least 7 days old. The two branches below use 30 and 90 days.
                stringBuilder.Append(" and (" + customerPName + ".MyVisitDate is null or Date(" + customerPName + ".VisitDate)<= Date(?) )");
                objectList.Add(DateTime.Today.AddDays(-7.0));
            }

            if (condition.LastVisitType == LatelyVisitType.LastMonthNull)
            {
                stringBuilder.Append(" and (" + customerPName + ".MyVisitDate is null or Date(" + customerPName + ".VisitDate)<= Date(?) )");
                objectList.Add(DateTime.Today.AddDays(-30.0));
            }

            if (condition.LastVisitType == LatelyVisitType.NearThreeMonthNull)
            {
                stringBuilder.Append(" and (" + customerPName + ".MyVisitDate is null or Date(" + customerPName + ".VisitDate)<= Date(?) )");
                objectList.Add(DateTime.Today.AddDays(-90.0));
            }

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

            if (condition.MarketActivityType.HasValue)
            {
                List<object> intervalParam = (List<object>)null;
                // Each activity filter becomes a fixed set of ActivityStatus values bound as
                // parameters. Any other enum value adds no condition.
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

            if (!condition.RegionFullPath.IsNull())
            {
                // Matches the region itself and every region under it. The trailing slash keeps
                // "a/1" from matching "a/12".
                string regionFullName = condition.RegionFullPath + "/";
                stringBuilder.Append(" and (" + customerPName + ".RegionFullPath like ? or " + customerPName + ".RegionFullPath= ? )");
                objectList.Add(regionFullName + "%");
                objectList.Add(condition.RegionFullPath);
            }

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
        /// Returns one page of Fb customers. There are three modes: map select returns every match
        /// sorted by distance, a location without map select pages through the cached distance
        /// order, and no location pages in SQL by Id descending. Default employees are then
        /// attached to the items returned.
        /// </summary>
        public PagedResultDto<CustomerQueryRetDto> GetFoodCustomerPage(
            SQLiteConnection connect,
            CustomerQueryCondition condition,
            PageQuery pageQuery)
        {
            string customerPName = "cust";
            List<string> customerFields = this.GetCustomerQueryRetSelectFields(customerPName);
            List<CustomerQueryRetDto> customerList = (List<CustomerQueryRetDto>)null;
            long num1 = 0;
            double? latitude = condition.Latitude;
            double? longitude = condition.Longitude;
            // Like the Cp path, a coordinate of exactly 0 is treated as having no location.
            bool hasLocation = latitude.HasValue && longitude.HasValue && latitude.Value != 0.0 && longitude.Value != 0.0;
            if (hasLocation)
            {
                if (condition.IsMapSelect)
                {
                    // Map selection shows only customers that have a geohash, and returns them all
                    // with no paging. TotalCount is the number of rows returned. This changes the
                    // caller's condition object.
                    condition.IsLocation = new bool?(true);
                    Tuple<string, List<object>> query1 = this.GetFBQuery(condition, customerPName);
                    string sql1 = "select " + string.Join(",", (IEnumerable<string>)customerFields) + ",customer_fb_detail.Id is not null as IsDetailDownloaded from customer as " + customerPName + " left join customer_fb_detail on " + customerPName + ".Id=customer_fb_detail.Id " + query1.Item1 + " ";
                    List<object> objectList = query1.Item2;
                    customerList = connect.Query<CustomerQueryRetDto>(sql1, objectList.ToArray());
                    customerList.ForEach((item) =>
                    {
                        double distance = this.GetDistance(condition.Latitude.Value, condition.Longitude.Value, item.Latitude, item.Longitude);
                        item.Distance = new double?(distance);
                    });
                    // Visited first, then nearest. Customers with a null Distance sort first among
                    // equals, because ThenBy puts null before any value.
                    customerList = customerList.OrderByDescending<CustomerQueryRetDto, bool>((r => r.HasVisit)).ThenBy<CustomerQueryRetDto, double?>((Func<CustomerQueryRetDto, double?>)(x => x.Distance))?.ToList<CustomerQueryRetDto>();
                    this.OrderBySignTime(connect, customerList, (r => r.HasVisit), (r => r.Id));
                    num1 = (long)customerList.Count;
                }
                else
                {
                    Tuple<List<CustomerDistance>, int> customerPage = this.GetFbCustomer(connect, condition, pageQuery);
                    num1 = (long)customerPage.Item2;
                    List<object> ids = customerPage.Item1.Select(r => (object)r.Id).ToList();
                    string str1 = "where " + customerPName + ".Id in (" + string.Join(",", ids.Select(r => "?")) + ")";
                    string sql = "select " + string.Join(",", (IEnumerable<string>)customerFields) + ",customer_fb_detail.Id is not null as IsDetailDownloaded from customer as " + customerPName + " left join customer_fb_detail on " + customerPName + ".Id=customer_fb_detail.Id " + str1 + " ";
                    Dictionary<long, CustomerQueryRetDto> customerDict = connect.Query<CustomerQueryRetDto>(sql, ids.ToArray())
                      .ToDictionary<CustomerQueryRetDto, long>((Func<CustomerQueryRetDto, long>)(r => r.Id));
                    List<CustomerQueryRetDto> orderByCustomerList = new List<CustomerQueryRetDto>();
                    customerPage.Item1.ForEach((item) =>
                    {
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
                // The count joins customer_fb_detail because the where clause may refer to it when
                // IsDetailDownloaded is set.
                string countSql = "select count(1) from customer as " + customerPName + " left join customer_fb_detail on " + customerPName + ".Id=customer_fb_detail.Id " + customerQuery.Item1 + " ";
                List<object> objectList = customerQuery.Item2;
                num1 = (long)connect.ExecuteScalar<int>(countSql, objectList.ToArray());
                List<object> parameters = customerQuery.Item2;
                customerList = connect.Query<CustomerQueryRetDto>(restSql, parameters.ToArray());
                this.OrderBySignTime(connect, customerList, (r => r.HasVisit), (r => r.Id));
            }

            // Runs only when the count is greater than 0. In the cached distance path,
            // customerList can still be shorter than the count.
            if (num1 > 0L)
            {
                List<long> customerIds = customerList.Select(c => c.Id).ToList();
                // Grouping by CustId keeps one employee row per customer. SQLite picks that row
                // from any valid employee linked to the customer; IsDefault plays no part in the
                // choice.
                string employeeSql = "select emp.Id as Id,emp.Code as Code,emp.Name as Name,emp.MobilePhone as PhoneNumber,empRel.CustId as CustomerId from customer_employee_rel as empRel inner join employee as emp on emp.IsValid = 1 and emp.Id = empRel.EmpId where empRel.CustId in (" + string.Join(",", customerIds.Select(q => "?")) + ")  group by empRel.CustId";
                connect.Query<EmployeeDto>(employeeSql, customerIds.Cast<object>().ToArray())?.ForEach((dto) =>
                {
                    // A linear search per employee. This is acceptable because the list holds at
                    // most one page, or the map result.
                    CustomerQueryRetDto retDto = customerList.FirstOrDefault((c => c.Id == dto.CustomerId));
                    if (retDto != null)
                    {
                        retDto.DefaultEmployee = dto;
                    }
                });
            }

            return new PagedResultDto<CustomerQueryRetDto>()
            {
                TotalCount = num1,
                Items = customerList
            };
        }

        public async Task<List<CustomerQueryRetDto>> CpCustomerSearchAsync(
          CpCustomerQueryCondition condition,
          CancellationToken cancellationToken = default (CancellationToken))
        {
            string customerPName = "cust";
            List<string> customerFields = this.GetCustomerQueryRetSelectFields(customerPName);
            Tuple<string, List<object>> query = this.GetCpCustomerSearchQuery(condition, customerPName);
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

        public async Task<List<CustomerEntity>> GetByStandardCustomerAsync(long standardCustomerI)
        {
            return await DbContext.Table<CustomerEntity>().Where(t => t.StdCustId == standardCustomerI).ToListAsync();
        }
        #region Cp

        /// <summary>
        /// Where clause for the Cp customer search. Type is unqualified in the SQL and resolves to
        /// customer, the only joined table with that column in the shown query.
        /// </summary>
        private Tuple<string, List<object>> GetCpCustomerSearchQuery(
                  CpCustomerQueryCondition condition, string customerPName)
        {
            List<object> objectList = new List<object>();
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(" where " + customerPName + ".BussLineId = ? and Type=1");
            objectList.Add(100000041L);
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
            if (condition.CustGroupIds?.Length > 0)
            {
                stringBuilder.Append(" and " + customerPName + ".CustGroupId in (" + string.Join(",", ((IEnumerable<long>)condition.CustGroupIds).Select(r => "?")) + ") ");
                objectList.AddRange(((IEnumerable<long>)condition.CustGroupIds).Select(t => (object)t).ToList());
            }
            // Refers to customer_cp_detail, so this clause only works inside queries that join
            // that table, such as CpCustomerSearchAsync.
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
            int num;
            // Binds 1 only when the condition asks for valid customers and not disabled ones. Any
            // other combination lists the invalid customers.
            if (condition.IsValid && !condition.IsDisable)
            {
                num = 1;
            }
            else
            {
                num = 0;
            }
            objectList1.Add((object)num);
            return new Tuple<string, List<object>>(stringBuilder.ToString(), objectList);
        }
        #endregion
        private List<string> GetCustomerQueryRetSelectFields(string customerPName)
        {
            return new List<string>()
            {
               customerPName + ".Id",
               customerPName + ".Code",
               " 0 as Distance",
               customerPName + ".CompanyId",
               customerPName + ".CustTypeId",
               customerPName + ".DistributorId",
               customerPName + ".DoBillDate",
               customerPName + ".HasVisit",
               customerPName + ".IsRelFcCust",
               customerPName + ".IsValid",
               customerPName + ".Latitude",
               customerPName + ".Longitude",
               customerPName + ".Name",
               customerPName + ".VisitDate",
               customerPName + ".BussLineId",
               customerPName + ".BranchId as CompBranchId",
               customerPName + ".ModifyTime",
               customerPName + ".SourceSysType as SourceSysTypeId",
               customerPName + ".CustChannelTypeId",
               customerPName + ".Contactor as CustContactor",
               customerPName + ".TelePhone as ContactTel",
               customerPName + ".CustomerLable",
               customerPName + ".PhotoUrl as FullPhotoPath",
               customerPName + ".IsImageStore",
               customerPName + ".PinCode",
               customerPName + ".ChainId",
               customerPName + ".ChainName",
               customerPName + ".Address as CustAddr",
               customerPName + ".CustomerLableName",
               customerPName + ".CustomerSalesLabel",
               customerPName + ".IsChain",
               customerPName + ".IsDalviTorCust",
               customerPName + ".DalviTorClass",
               customerPName + ".PhotoUrl as PhotoPath",
               customerPName + ".IsChain",
               customerPName + ".IsShop as IsFromShop"
            };
        }

        /// <summary>
        /// Finds the earliest valid planned visit from today up to today + 4 days, both ends
        /// included, for each given customer. Customers with no plan in that window are absent from
        /// the dictionary.
        /// </summary>
        public Dictionary<long, DateTime> GetCustomerVisitDates(
            SQLiteConnection connect, List<long> custIds)
        {
            string sql = @"select ct.Id as Id,Min(plan.VisitDay) as NextVisitDate from customer as ct
                        join visitplan_schedule as plan 
                        on ct.Id=plan.CustId and plan.IsValid =1
                        where ct.Id in ("
                        + string.Join(",", custIds.Select(r => "?")) + @") 
                        
                        and Date(plan.VisitDay) >= Date(?) and Date(plan.VisitDay)<=Date(?)
                        group by ct.Id";

            List<object> paramers = new List<object>();
            paramers.AddRange(custIds.Select(r => (object)r));
            paramers.Add(DateTime.Today);
            paramers.Add(DateTime.Today.AddDays(4));
            return connect
               .Query<CustomerVisitDate>(sql, paramers.ToArray())
               .ToDictionary(r => r.Id, v => v.NextVisitDate);
        }

        /// <summary>
        /// Builds the where clause and its parameters for Fb customer lists. As in GetCPQuery, the
        /// order of the parameters must follow the order of the placeholders.
        /// </summary>
        private Tuple<string, List<object>> GetFBQuery(
            CustomerQueryCondition condition,
            string customerPName)
        {
            List<object> objectList = new List<object>();
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(" where " + customerPName + ".BussLineId = ? and " + customerPName + ".IsValid =1");
            objectList.Add(100000042L);
            if (condition.IsShop.HasValue)
            {
                stringBuilder.Append(" and " + customerPName + ".IsShop = ?");
                objectList.Add((condition.IsShop.Value ? 1 : 0));
            }

            if (condition.Ids?.Count > 0)
            {
                stringBuilder.Append(" and " + customerPName + ".Id in (" + string.Join(",", condition.Ids.Select(r => "?")) + ")");
                objectList.AddRange(condition.Ids.Select(t => (object)t).ToList());
            }

            if (!condition.CodeOrName.IsNull())
            {
                stringBuilder.Append(" and (" + customerPName + ".Code like ? or " + customerPName + ".Name like ? or " + customerPName + ".Address like ? or " + customerPName + ".PinyinAbbr like ? or " + customerPName + ".PinyinFull like ? ) ");
                objectList.Add("%" + condition.CodeOrName + "%");
                objectList.Add("%" + condition.CodeOrName + "%");
                objectList.Add("%" + condition.CodeOrName + "%");
                objectList.Add("%" + condition.CodeOrName + "%");
                objectList.Add("%" + condition.CodeOrName + "%");
            }

            if (!condition.PinCode.IsNull())
            {
                stringBuilder.Append(" and " + customerPName + ".PinCode like ? ");
                objectList.Add("%" + condition.PinCode + "%");
            }

            if (!condition.DetalAddr.IsNull())
            {
                stringBuilder.Append(" and " + customerPName + ".Address like ? ");
                objectList.Add("%" + condition.DetalAddr + "%");
            }

            if (condition.CustChannelTypeIds?.Count > 0)
            {
                stringBuilder.Append(" and " + customerPName + ".CustChannelTypeId in (" + string.Join(",", condition.CustChannelTypeIds.Select(r => "?")) + ") ");
                objectList.AddRange(condition.CustChannelTypeIds.Select(t => (object)t).ToList());
            }

            if (condition.CustomerLables?.Count > 0)
            {
                stringBuilder.Append(" and " + customerPName + ".CustomerLable in (" + string.Join(",", condition.CustomerLables.Select(r => "?")) + ") ");
                objectList.AddRange(condition.CustomerLables.Select(t => (object)t).ToList());
            }

            if (condition.CustTypeIds?.Count > 0)
            {
                stringBuilder.Append(" and " + customerPName + ".CustTypeId in (" + string.Join(",", condition.CustTypeIds.Select(r => "?")) + ") ");
                objectList.AddRange(condition.CustTypeIds.Select(t => (object)t).ToList());
            }

            if (condition.PriceSetId.HasValue)
            {
                // A customer matches when it has a valid relation to the requested price set.
                string str1 = "select CustomerId from price_set_customer_rel where price_set_customer_rel.CustomerId=" + customerPName + ".Id and PriceSetId=? and IsValid=1";
                stringBuilder.Append(" and EXISTS (" + str1 + ")");
                objectList.Add((object)condition.PriceSetId.Value);
            }

            if (condition.CompBranchId.HasValue)
            {
                stringBuilder.Append(" and " + customerPName + ".BranchId =? ");
                objectList.Add((object)condition.CompBranchId);
            }

            if (condition.IsValid.HasValue)
            {
                stringBuilder.Append(" and " + customerPName + ".IsValid = ? ");
                objectList.Add(condition.IsValid.Value ? 1 : 0);
            }

            if (condition.IsWelnoto.HasValue)
            {
                stringBuilder.Append(" and " + customerPName + ".IsWelnoto = ? ");
                objectList.Add(condition.IsWelnoto.Value ? 1 : 0);
            }

            if (condition.CustRegionId.HasValue)
            {
                stringBuilder.Append(" and " + customerPName + ".RegionId = ? ");
                objectList.Add((object)condition.CustRegionId);
            }

            if (condition.EmpIds?.Count > 0)
            {
                // A customer matches when any of the given employees has a valid link to it.
                string str2 = "select CustId from customer_employee_rel where customer_employee_rel.CustId=" + customerPName + ".Id and EmpId in (" + string.Join(",", condition.EmpIds.Select(r => "?")) + ") and IsValid=1";
                stringBuilder.Append(" and EXISTS (" + str2 + ")");
                objectList.AddRange(condition.EmpIds.Select(t => (object)t).ToList());
            }

            // Accepted values are 1 to 4, where 4 means "signed in today" and 1 to 3 mean a
            // planned visit today, tomorrow or the day after. The chosen values are joined with
            // OR. For example, [4, 2] gives "(visited today or planned tomorrow)". Values outside
            // 1 to 4 are ignored.
            if (condition.NextVisitTypes?.Count > 0 && condition.NextVisitTypes.Any<int>((r => r >= 1 && r <= 4)))
            {
                bool flag = condition.NextVisitTypes.Any<int>((r => r == 4));
                if (flag)
                {
                    stringBuilder.Append(" and ( ");
                    stringBuilder.Append(" ( HasVisit = ? and Date(" + customerPName + ".VisitDate) = Date(?) ) ");
                    objectList.Add(1);
                    objectList.Add(DateTime.Today);
                }

                List<int> visitType = new List<int>() { 1, 2, 3 };
                List<int> condtions = condition.NextVisitTypes.Where(r => visitType.Contains(r)).ToList();
                if (condtions.Count > 0)
                {
                    // With option 4 the plan test is OR-ed into the group opened above. Without
                    // option 4 it becomes a separate AND condition.
                    if (flag)
                    {
                        stringBuilder.Append(" or EXISTS(");
                    }
                    else
                    {
                        stringBuilder.Append(" and EXISTS(");
                    }

                    stringBuilder.Append("select CustId from visitplan_schedule where visitplan_schedule.CustId=" + customerPName + ".Id  and IsValid=1 and (");
                    for (int i = 0; i < condtions.Count; ++i)
                    {
                        int num = condtions[i];
                        if (num == 1 || num == 2 || num == 3)
                        {
                            stringBuilder.Append(" Date(VisitDay) = Date(?) ");
                            // Offset num - 1 days from today, so 1 is today and 3 is two days
                            // ahead.
                            objectList.Add(DateTime.Today.AddDays(num - 1));
                        }

                        if (i != condtions.Count - 1)
                        {
                            stringBuilder.Append(" or ");
                        }
                    }

                    stringBuilder.Append(") )");
                }

                // Closes the group that option 4 opened, so the OR stays inside the brackets.
                if (flag)
                {
                    stringBuilder.Append(" ) ");
                }
            }

            if (condition.IsImageStore.HasValue)
            {
                stringBuilder.Append(" and " + customerPName + ".IsImageStore = ? ");
                objectList.Add(condition.IsImageStore.Value ? 1 : 0);
            }

            if (condition.IsDalviTorCust.HasValue)
            {
                stringBuilder.Append(" and " + customerPName + ".IsDalviTorCust = ? ");
                objectList.Add(condition.IsDalviTorCust.Value ? 1 : 0);
            }

            if (condition.DalviTorClass.HasValue)
            {
                stringBuilder.Append(" and " + customerPName + ".DalviTorClass = ? ");
                objectList.Add((object)(int)condition.DalviTorClass.Value);
            }

            // Only true adds a filter. False adds nothing here, which differs from GetCPQuery.
            if (condition.IsLocation.HasValue)
            {
                if (condition.IsLocation.Value)
                {
                    stringBuilder.Append(" and " + customerPName + ".GeoHashCode is not null and " + customerPName + ".GeoHashCode <> ''");
                }
            }

            // Requires customer_fb_detail to be joined by the calling query. GetFbCustomer clears
            // this flag for the same reason.
            if (condition.IsDetailDownloaded.HasValue)
            {
                if (condition.IsDetailDownloaded.Value)
                {
                    stringBuilder.Append(" and customer_fb_detail.Id is not null ");
                }
                else
                {
                    stringBuilder.Append(" and customer_fb_detail.Id is null ");
                }
            }

            return new Tuple<string, List<object>>(stringBuilder.ToString(), objectList);
        }

        /// <summary>
        /// Creates a Cp customer locally in one transaction, together with its detail row, price
        /// set link, employee links, photos and addresses. Any exception rolls all of them back.
        /// </summary>
        public async Task<CreateCustomerResultDto> CreateAsync(CustomerCpCreateDto dto)
        {
            // Allows Chinese characters in the range 一 to 龥, ASCII letters and digits, whitespace
            // and the symbols in the class. A name with any other character is rejected before
            // anything is written.
            if (!Regex.IsMatch(dto.Name, "^[一-龥A-Za-z0-9-_*().（）\\s+]+$"))
            {
                throw new CaltaRo1Exception("名称只能包含中文、英文、数字、*、英文下的-、_、(、)、.、中文下的（）");
            }

            DateTime createTime = DateTime.Now;
            var modifyTime = DateTime.Now;
            // Every created customer is given CustGroupId 1, whatever the caller sent.
            dto.CustGroupId = 1L;
            long createCustId = 0L;
            await this.DbContext.RunInTransactionAsync(context =>
            {
                var distributor = context.GetEntity<BranchEntity>(dto.BranchId);
                if (distributor == null)
                    throw new CaltaRo1Exception($"户头{dto.BranchId}不存在");
                if (!distributor.IsValid)
                    throw new CaltaRo1Exception($"户头" + distributor.Name + "（" + distributor.Code + "）被已被禁用。");
                var relation = context.GetEntity<DistributorContractEntity>(distributor.DistributorContractId);
                if (relation == null)
                    throw new CaltaRo1Exception($"签约经销商{distributor.DistributorContractId}不存在");
                if (!dto.Code.IsNull())
                {
                    dto.Code = dto.Code.Trims(' ');
                    // After trimming spaces, the code must be at least 3 characters long and use
                    // only letters, digits, '.', '-' and '_'.
                    if (!Regex.IsMatch(dto.Code, "^[.\\-_A-Za-z0-9]{3,}$"))
                    {
                        throw new CaltaRo1Exception("代码请输入大于等于3位且只能包含半角英文字母、数字、\"-\"和\"_\"以及\".\"的字符！");
                    }
                }

                var region = context.GetEntity<RegionEntity>(dto.RegionId);
                // A missing region row is accepted only when the caller supplies RegionFullName.
                // The full path and full name are then taken from the dto.
                if (region == null && string.IsNullOrEmpty(dto.RegionFullName))
                    throw new CaltaRo1Exception($"行政区域{dto.RegionId}不存在");
                //特殊户头（国代户头）不检查
                if (!distributor.IsSpecialDistributor && distributor.SrcMdpId > 0 && dto.SpecChannelDistributorId <= 0 && string.IsNullOrEmpty(dto.RegionFullName))
                {
                    this.CheckRegion(context, distributor.SrcMdpId, region.FullPath);
                }
                var emptCustomerPhotoDto = dto.CustomerPhotos?.FirstOrDefault(r => r.PhotoTypeId == 1);
                // Called inside the transaction, so the maximum it reads matches what this
                // transaction writes.
                createCustId = this.GenerateId(context);
                var memEntity = new CustomerEntity
                {
                    Id = createCustId,
                    Type = 1,
                    BussLineId = 100000041L,
                    Name = dto.Name,
                    Code = dto.Code,
                    StdCustId = dto.StdCustId,
                    Address = dto.Address,
                    Longitude = dto.Longitude,
                    Latitude = dto.Latitude,
                    IsWelnoto = dto.IsWelnoto,
                    BranchId = dto.BranchId,
                    CustChannelTypeId = dto.CustChannelTypeId,
                    CustTypeId = dto.CustTypeId,
                    SourceSysType = dto.SourceSysType,
                    Contactor = dto.Contactor,
                    TelePhone = dto.Telephone,
                    RegionId = dto.RegionId,
                    CreateTime = createTime,
                    ModifyTime = modifyTime,
                    CustGroupId = dto.CustGroupId,
                    CompanyId = distributor.CompanyId,
                    DistributorId = distributor.DistributorId,
                    DistributorContractId = distributor.DistributorContractId,
                    OrgId = relation.OrgId,
                    IsValid = true,
                    State = EntityState.Added,

                    RegionFullPath = region != null ? region.FullPath : dto.RegionFullPath,
                    RegionFullName = region != null ? region.FullName : dto.RegionFullName,

                    PhotoUrl = emptCustomerPhotoDto?.PhotoPathUrl,
                    PhotoKey = emptCustomerPhotoDto?.PhotoKey,
                    PhotoId = emptCustomerPhotoDto?.Id,

                    PinyinFull = EzPinyin.PinyinHelper.GetPinyin(dto.Name, string.Empty),
                    PinyinAbbr = EzPinyin.PinyinHelper.GetInitial(dto.Name)

                };
                memEntity.SetLocalCreateState();

                // A price set relation is written only for a positive PriceSetId.
                if (dto.PriceSetId > 0)
                {
                    context.Insert(new PriceSetCustomerRelEntity
                    {
                        Id = Snowflake.GetInstance().Next(),
                        CustomerId = createCustId,
                        CompanyId = this.appScaffold.CompanyId,
                        PriceSetId = dto.PriceSetId,
                        IsValid = true,
                    });
                }
                CustomerCpDetailEntity customer = new CustomerCpDetailEntity()
                {
                    Id = createCustId,
                    Name = dto.Name,
                    Code = dto.Code,
                    Contactor = dto.Contactor,
                    Telephone = dto.Telephone,
                    Address = dto.Address,
                    CustGroupId = dto.CustGroupId,
                    CustDefinedTypeId = dto.CustDefinedTypeId,
                    YdsCustId = dto.YdsCustId,
                    RefBranchId = dto.RefBranchId,
                    Remark = dto.Remark,
                    PriceSetId = dto.PriceSetId,
                    TakeArea = dto.TakeArea,
                    ParentCustId = dto.ParentCustId,
                    OilShelfNum = dto.OilShelfNum,
                    OilGroundPromotion = dto.OilGroundPromotion,
                    IndependentCheckstand = dto.IndependentCheckstand,
                    SaleLineId = dto.SaleLineId,
                    CustomerSystemId = dto.CustomerSystemId,
                    DeliveryAddress = dto.DeliveryAddress,
                    DeliveryContactor = dto.DeliveryContactor,
                    DeliveryTelephone = dto.DeliveryTelephone,
                    OpenBankName = dto.OpenBankName,
                    BankNo = dto.BankNo,
                    TaxNo = dto.TaxNo,
                    LicenseNo = dto.LicenseNo,
                    IsValetDelivery = dto.IsValetDelivery,
                    ProxyDeliveryCustomerId = dto.ProxyDeliveryCustomerId,
                    CustIndustryId = dto.CustIndustryId,
                    SpecChannelDistributorId = dto.SpecChannelDistributorId,
                    AmapId = dto.AmapId,
                    Latitude = dto.Latitude,
                    Longitude = dto.Longitude,
                    IsWelnoto = dto.IsWelnoto,
                    RegionId = dto.RegionId,
                    BussLineId = dto.BussLineId,
                    CustTypeId = dto.CustTypeId,
                    StdCustId = dto.StdCustId,
                    SourceSysType = dto.SourceSysType,
                    BranchId = dto.BranchId,
                    CompanyId = distributor.CompanyId,
                    DistributorId = distributor.DistributorId,
                    DistributorContractId = distributor.DistributorContractId,
                    CustChannelTypeId = dto.CustChannelTypeId,
                    RegionFullPath = region != null ? region.FullPath : dto.RegionFullPath,
                    RegionFullName = region != null ? region.FullName : dto.RegionFullName,
                    CreateTime = createTime,
                    ModifyTime = modifyTime,
                    IsValid = true,
                    State = EntityState.Added,
                    UniqueId = Guid.NewGuid().ToString()
                };

                customer.SetLocalCreateState();
                // The credit fields are copied only when credit data is supplied. Otherwise they
                // keep their defaults.
                if (dto.CustomerCredit != null)
                {
                    customer.CreditControlType = dto.CustomerCredit?.CreditControlType;
                    customer.CreditControlTypeName = dto.CustomerCredit?.CreditControlTypeName;
                    customer.CreditLimit = dto.CustomerCredit.CreditLimit;
                    customer.SaleType = dto.CustomerCredit.SaleType;
                    customer.SaleTypeName = dto.CustomerCredit.SaleTypeName;
                    customer.AccountPeriodControlType = dto.CustomerCredit.AccountPeriodControlType;
                    customer.AccountPeriodControlTypeName = dto.CustomerCredit.AccountPeriodControlTypeName;
                    customer.AccountPeriodType = dto.CustomerCredit.AccountPeriodType;
                    customer.AccountPeriodTypeName = dto.CustomerCredit.AccountPeriodTypeName;
                    customer.DayOfRecivedLoan = dto.CustomerCredit.DayOfRecivedLoan;
                    customer.CreditRemark = dto.CustomerCredit.Remark;
                    customer.RecTypeId = dto.CustomerCredit.RecTypeId;
                    customer.BeginRecAmount = dto.CustomerCredit.BeginRecAmount;
                    customer.CurrentRecAmount = dto.CustomerCredit.CurrentRecAmount;
                    customer.CurrId = dto.CustomerCredit.CurrId;
                }
                context.Insert(memEntity);
                context.Insert(customer);
                // Select is lazy. The entities, and their Snowflake ids, are created when
                // InsertAll enumerates them inside the transaction.
                var custEmployees = dto.CustomerEmployeesRels
                     .Select(r =>
                     {
                         var rel = new CustomerEmployeeRelEntity
                         {
                             Id = Snowflake.GetInstance().Next(),
                             CustId = createCustId,
                             EmpId = r.EmpId,
                             IsDefault = r.IsDefault,
                             ProductLineId = r.ProductLineId,
                             Remark = r.Remark,
                             IsDeleted = false,
                             IsValid = r.IsValid,
                             CreateTime = createTime,
                             ModifyTime = modifyTime
                         };
                         rel.SetLocalCreateState(false);
                         return rel;
                     });
                var photos = dto.CustomerPhotos
                     .Select(r =>
                     {
                         var photo = new CustomerPhotoEntity
                         {
                             Id = Snowflake.GetInstance().Next(),
                             CustId = createCustId,
                             KeySrcType = r.KeySrcType,
                             PhotoName = r.PhotoName,
                             PhotoTypeId = r.PhotoTypeId,
                             PhotoUrl = r.PhotoUrl,
                             PhotoKey = r.PhotoKey,
                             CreateTime = createTime,
                             ModifyTime = modifyTime,
                         };
                         photo.SetLocalCreateState();
                         return photo;
                     });
                // When dto.CustAddress is null, custAddress is null as well.
                var custAddress = dto.CustAddress?.Select(item =>
                {
                    var addressId = Snowflake.GetInstance().Next();
                    var add = new CustomerAddressEntity()
                    {
                        Id = addressId,
                        LocalId = addressId,
                        CustId = createCustId,
                        Telephone = item.Telephone,
                        Address = item.Address,
                        AddressType = (int)item.AddressType,
                        Contactor = item.Contactor,
                        IsValid = true,
                        State = EntityState.Added,
                        UploadState = UploadedState.NotUpload,
                        RegionId = item.RegionId,
                        CreateTime = createTime,
                        ModifyTime = modifyTime,
                    };
                    return add;
                });

                context.InsertAll(custEmployees, false);
                context.InsertAll(photos, false);
                context.InsertAll(custAddress, false);
            });
            return new CreateCustomerResultDto()
            {
                Id = createCustId,
                Code = dto.Code,
                Name = dto.Name,
                Longitude = dto.Longitude,
                Latitude = dto.Latitude,
                CompBranchId = dto.BranchId,
            };
        }

        /// <summary>
        /// Throws unless some level of the region path falls within the business scope of srcMdpId.
        /// For example, "a/b/c" is tested as "a", "a/b" and "a/b/c", so a scope at any ancestor
        /// level is enough.
        /// </summary>
        private void CheckRegion(SQLiteConnection context, long srcMdpId, string regionFullPath)
        {
            var regionList = regionFullPath.Split("/").ToList();
            var regionList2 = new List<object>();
            for (int i = 0; i < regionList.Count; i++)
            {
                if (i == 0)
                {
                    regionList2.Add(regionList[i]);
                }
                else
                {
                    regionList2.Add(regionList2[i - 1] + "/" + regionList[i]);
                }
            }
            // DISTINCT CountryId counts the scope regions that match. Any count of 1 or more
            // passes.
            string reginSql = @"select Count(DISTINCT(" + "mdp" + ".CountryId)) from mdp_cust_biz_scope as " + "mdp" + "  inner join region as " + "region" + " on " + "mdp" + ".CountryId=" + "region" + ".Id  where  " + "region" + ".FullPath in (" + string.Join(",", regionList2.Select(r => "?")) + ") and " + "mdp" + ".CustMdpId = ? ";
            // srcMdpId is added after the path values because its placeholder comes last in the
            // SQL.
            regionList2.Add(srcMdpId);
            var regionCount = context.ExecuteScalar<long>(reginSql, regionList2.ToArray());
            if (regionCount <= 0)
            {
                throw new CaltaRo1Exception("行政区域不在合作范围");
            }
        }

        /// <summary>
        /// Updates a local Cp customer and its detail, and replaces its price set link, employee
        /// links and photos, all in one transaction. Addresses are merged, so synced ones are kept
        /// as invalid rows rather than deleted.
        /// </summary>
        public async Task<CreateCustomerResultDto> UpdateAsync(CustomerCpCreateDto dto)
        {
            if (!Regex.IsMatch(dto.Name, "^[一-龥A-Za-z0-9-_*().（）\\s+]+$"))
                throw new CaltaRo1Exception("名称只能包含中文、英文、数字、*、英文下的-、_、(、)、.、中文下的（）");
            if (!dto.Code.IsNull())
            {
                dto.Code = dto.Code.Trims(' ');
                if (!Regex.IsMatch(dto.Code, "^[.\\-_A-Za-z0-9]{3,}$"))
                    throw new CaltaRo1Exception("代码请输入大于等于3位且只能包含半角英文字母、数字、\"-\"和\"_\"以及\".\"的字符！");
            }
            await this.DbContext.RunInTransactionAsync(context =>
            {
                var distributor = context.GetEntity<BranchEntity>(dto.BranchId);
                if (distributor == null)
                    throw new CaltaRo1Exception($"户头{dto.BranchId}不存在");
                if (!distributor.IsValid)
                    throw new CaltaRo1Exception($"户头" + distributor.Name + "（" + distributor.Code + "）被已被禁用。");
                var region = context.GetEntity<RegionEntity>(dto.RegionId);
                if (region == null && string.IsNullOrEmpty(dto.RegionFullName))
                    throw new CaltaRo1Exception($"行政区域{dto.RegionId}不存在");
                // The same region scope rule as in CreateAsync.
                if (!distributor.IsSpecialDistributor && distributor.SrcMdpId > 0 && dto.SpecChannelDistributorId <= 0 && string.IsNullOrEmpty(dto.RegionFullName))
                {
                    this.CheckRegion(context, distributor.SrcMdpId, region.FullPath);
                }
                var custId = dto.Id;
                var old = context.Find<CustomerEntity>(custId);
                if (old == null)
                    throw new CaltaRo1Exception("客户不存在");
                var custDetail = context.Find<CustomerCpDetailEntity>(custId);
                if (custDetail == null)
                    throw new CaltaRo1Exception("客户详情信息不存在");
                // A location change is refused when the last change happened in the current
                // calendar month and LocationChanged is false. A location that is unchanged skips
                // this check completely.
                if (DetectGeolocationChange(custDetail, dto.Latitude, dto.Longitude))
                {
                    if (custDetail.LastModifyLocationTime.Year == DateTime.Today.Year && custDetail.LastModifyLocationTime.Month == DateTime.Today.Month && !custDetail.LocationChanged)
                        throw new CaltaRo1Exception("定位每个自然月只支持修改一次");
                    custDetail.Longitude = dto.Longitude;
                    custDetail.Latitude = dto.Latitude;
                    old.Longitude = dto.Longitude;
                    old.Latitude = dto.Latitude;
                    custDetail.LastModifyLocationTime = DateTime.Now;
                    custDetail.LocationChanged = true;
                }
                // The price set link is replaced: all existing rows are deleted and one is added
                // back only for a positive PriceSetId.
                context.Execute("delete from price_set_customer_rel where CustomerId = ? ", custId);
                if (dto.PriceSetId > 0)
                {
                    context.Insert(new PriceSetCustomerRelEntity
                    {
                        Id = Snowflake.GetInstance().Next(),
                        CustomerId = custId,
                        CompanyId = this.appScaffold.CompanyId,
                        PriceSetId = dto.PriceSetId,
                        IsValid = true
                    });
                }
                // The customer's main photo fields come from the first photo of type 1. Without
                // such a photo they are cleared.
                var emp = dto.CustomerPhotos?.FirstOrDefault(p => p.PhotoTypeId == 1);

                old.Id = custId;
                old.Name = dto.Name;
                old.Code = dto.Code;
                old.StdCustId = dto.StdCustId;
                old.Address = dto.Address;
                old.IsWelnoto = dto.IsWelnoto;


                old.BranchId = dto.BranchId;
                old.CustChannelTypeId = dto.CustChannelTypeId;
                old.CustTypeId = dto.CustTypeId;

                old.BussLineId = dto.BussLineId;
                old.SourceSysType = dto.SourceSysType;

                old.Contactor = dto.Contactor;
                old.TelePhone = dto.Telephone;

                //=================地址信息==========
                old.RegionId = dto.RegionId;
                old.RegionFullName = region != null ? region.FullName : dto.RegionFullName;
                old.RegionFullPath = region != null ? region.FullPath : dto.RegionFullPath;
                old.PhotoId = emp?.Id;
                old.PhotoKey = emp?.PhotoKey;
                old.PhotoUrl = emp?.PhotoPath;
                old.PinyinFull = EzPinyin.PinyinHelper.GetPinyin(dto.Name, string.Empty);
                old.PinyinAbbr = EzPinyin.PinyinHelper.GetInitial(dto.Name);
                old.SetLocalUpdateState();
                context.Update(old);

                custDetail.Name = dto.Name;
                custDetail.Code = dto.Code;
                custDetail.StdCustId = dto.StdCustId;
                custDetail.Address = dto.Address;
                custDetail.IsWelnoto = dto.IsWelnoto;

                custDetail.BranchId = dto.BranchId;
                custDetail.CustChannelTypeId = dto.CustChannelTypeId;
                custDetail.CustTypeId = dto.CustTypeId;

                custDetail.BussLineId = dto.BussLineId;
                custDetail.SourceSysType = dto.SourceSysType;

                custDetail.Contactor = dto.Contactor;
                custDetail.Telephone = dto.Telephone;
                custDetail.RegionId = dto.RegionId;
                custDetail.RegionFullPath = region != null ? region.FullPath : dto.RegionFullPath;
                custDetail.RegionFullName = region != null ? region.FullName : dto.RegionFullName;
                custDetail.CustGroupId = dto.CustGroupId;
                custDetail.CustDefinedTypeId = dto.CustDefinedTypeId;
                custDetail.YdsCustId = dto.YdsCustId;
                custDetail.RefBranchId = dto.RefBranchId;
                custDetail.Remark = dto.Remark;
                custDetail.PriceSetId = dto.PriceSetId;
                custDetail.TakeArea = dto.TakeArea;
                custDetail.ParentCustId = dto.ParentCustId;
                custDetail.OilShelfNum = dto.OilShelfNum;
                custDetail.OilGroundPromotion = dto.OilGroundPromotion;
                custDetail.IndependentCheckstand = dto.IndependentCheckstand;
                custDetail.SaleLineId = dto.SaleLineId;
                custDetail.CustomerSystemId = dto.CustomerSystemId;
                custDetail.DeliveryAddress = dto.DeliveryAddress;
                custDetail.DeliveryContactor = dto.DeliveryContactor;
                custDetail.DeliveryTelephone = dto.DeliveryTelephone;
                custDetail.OpenBankName = dto.OpenBankName;
                custDetail.BankNo = dto.BankNo;
                custDetail.TaxNo = dto.TaxNo;
                custDetail.LicenseNo = dto.LicenseNo;
                custDetail.IsValetDelivery = dto.IsValetDelivery;
                custDetail.ProxyDeliveryCustomerId = dto.ProxyDeliveryCustomerId;
                custDetail.CustIndustryId = dto.CustIndustryId;
                custDetail.SpecChannelDistributorId = dto.SpecChannelDistributorId;
                custDetail.AmapId = dto.AmapId;
                custDetail.SetLocalUpdateState();
                context.Update(custDetail);

                //EmpIds
                context.Table<CustomerEmployeeRelEntity>()
                   .Where(r => r.CustId == custId)
                   .ToList()
                   .ForEach(item =>
                   {
                       context.Delete<CustomerEmployeeRelEntity>(item.Id);
                   });
                dto.CustomerEmployeesRels.ForEach(item =>
                {
                    var rel = new CustomerEmployeeRelEntity()
                    {
                        Id = Snowflake.GetInstance().Next(),
                        CustId = item.CustId,
                        EmpId = item.EmpId,
                        IsDefault = item.IsDefault,
                        ProductLineId = item.ProductLineId,
                        Remark = item.Remark,
                        IsDeleted = false,
                        IsValid = item.IsValid,
                    };

                    rel.SetLocalCreateState(false);
                    context.Insert(rel);
                });

                //Photos
                context.Table<CustomerPhotoEntity>()
                   .Where(r => r.CustId == custId)
                   .ToList()
                   .ForEach(item =>
                   {
                       context.Delete<CustomerPhotoEntity>(item.Id);
                   });
                dto.CustomerPhotos?.ForEach(item =>
                {
                    var photo = new CustomerPhotoEntity()
                    {
                        Id = Snowflake.GetInstance().Next(),
                        CustId = item.CustId,
                        KeySrcType = item.KeySrcType,
                        PhotoName = item.PhotoName,
                        PhotoTypeId = item.PhotoTypeId,
                        PhotoUrl = item.PhotoPath,
                        PhotoKey = item.PhotoKey,
                        Remark = dto.Remark,
                    };
                    photo.SetLocalCreateState();
                    context.Insert(photo);
                });

                //CustomerAddress
                {
                    // ids is lazy and is read again on each Contains call. Addresses that are
                    // missing from the dto and were only ever created locally are deleted
                    // outright.
                    var ids = dto.CustAddress.Where(t => t.Id > 0).Select(t => t.Id);
                    var exists = context.Table<CustomerAddressEntity>().Where(t => t.CustId == old.Id).ToList();
                    var removeItems = exists.Where(t => !ids.Contains(t.Id) && t.State == EntityState.Added).Select(t => t.Id).ToList();
                    if (removeItems?.Count > 0)
                    {
                        context.Delete<CustomerAddressEntity>(removeItems);
                    }

                    // Addresses that have been synced and are missing from the dto are kept, but
                    // marked invalid and Modified, so the removal is uploaded.
                    var replaceItems = exists.Where(t => !ids.Contains(t.Id) && t.State != EntityState.Added).ToList();
                    replaceItems.ForEach(item =>
                    {
                        item.IsValid = false;
                        item.State = EntityState.Modified;
                        item.UploadState = UploadedState.NotUpload;
                    });

                    if (replaceItems?.Count > 0)
                    {
                        context.UpdateAll(replaceItems, false);
                    }

                    dto.CustAddress?.ForEach(item =>
                    {
                        // An Id of 0 marks a new address. It gets a Snowflake id, which is also
                        // used as its LocalId.
                        if (item.Id == 0)
                        {
                            item.Id = Snowflake.GetInstance().Next();
                            var address = new CustomerAddressEntity()
                            {
                                Id = item.Id,
                                LocalId = item.Id,
                                CustId = old.Id,
                                Telephone = item.Telephone,
                                Address = item.Address,
                                RegionId = item.RegionId,
                                AddressType = (int)item.AddressType,
                                Contactor = item.Contactor,
                                State = EntityState.Added,
                                UploadState = UploadedState.NotUpload,
                                ModifyTime = old.ModifyTime,
                                CreateTime = old.ModifyTime,
                                IsValid = true,
                            };
                            context.InsertOrReplace(address);
                        }
                        else
                        {
                            var entity = exists.FirstOrDefault(t => t.Id == item.Id);
                            // A positive Id that is not stored for this customer is inserted as a
                            // new Added row with that Id.
                            if (entity == null)
                            {
                                entity = new CustomerAddressEntity
                                {
                                    Id = item.Id,
                                    LocalId = item.Id,
                                    CustId = old.Id,
                                    State = EntityState.Added,
                                    CreateTime = old.ModifyTime
                                };
                            }

                            entity.Telephone = item.Telephone;
                            entity.Address = item.Address;
                            entity.AddressType = (int)item.AddressType;
                            entity.Contactor = item.Contactor;
                            // Only unchanged rows move to Modified. Rows still in Added state stay
                            // Added, so they are uploaded as inserts.
                            if (entity.State == EntityState.Unchanged)
                            {
                                entity.State = EntityState.Modified;
                            }

                            entity.UploadState = UploadedState.NotUpload;
                            entity.ModifyTime = old.ModifyTime;
                            entity.IsValid = true;
                            context.InsertOrReplace(entity);
                        }
                    });
                }
            });
            return new CreateCustomerResultDto();
        }

        public async Task<int> GetAllCountAsync()
        {
            return await Repository.CountAsync(query => query.Where(t => true));
        }

        /// <summary>
        /// Updates the location, main photo and remark of a standard customer, and merges its
        /// photos by PhotoKey.
        /// </summary>
        public async Task<bool> UpdateStandardCustomerAsync(
            UpdateMobileStdCustDto dto)
        {
            await this.DbContext.RunInTransactionAsync((Action<SQLiteConnection>)(context =>
            {
                var customer = context.Find<CustomerEntity>(dto.Id);
                if (customer == null)
                    throw new CaltaRo1Exception("标准门店信息不存在");
                var cpDetail = context.Find<CustomerCpDetailEntity>(dto.Id);
                if (cpDetail == null)
                    throw new CaltaRo1Exception("标准门店信息不存在");
                // The same once-per-month location rule as in UpdateAsync.
                if (DetectGeolocationChange(cpDetail, dto.Latitude, dto.Longitude))
                {
                    if (cpDetail.LastModifyLocationTime.Year == DateTime.Today.Year && cpDetail.LastModifyLocationTime.Month == DateTime.Today.Month && !cpDetail.LocationChanged)
                        throw new CaltaRo1Exception("定位每个自然月只支持修改一次");
                    customer.Longitude = dto.Longitude;
                    customer.Latitude = dto.Latitude;

                    cpDetail.Longitude = dto.Longitude;
                    cpDetail.Latitude = dto.Latitude;
                    cpDetail.LastModifyLocationTime = DateTime.Now;
                    cpDetail.LocationChanged = true;
                }
                var emp = dto.Photos.FirstOrDefault((p => p.PhotoTypeId == 1));
                customer.PhotoKey = emp?.PhotoKey;
                customer.PhotoUrl = emp?.PhotoPathUrl;
                customer.SetLocalUpdateState();
                context.Update(customer);
                cpDetail.Remark = dto.Remark;
                cpDetail.SetLocalUpdateState();
                context.Update(cpDetail);
                List<CustomerPhotoEntity> source1 = context.Table<CustomerPhotoEntity>().Where((r => r.CustId == customer.Id)).ToList();
                List<string> keys = dto.Photos.Select(r => r.PhotoKey).ToList();
                // Stored photos whose key is still present are kept, and their entries are removed
                // from dto.Photos so they are not inserted again. Stored photos whose key is gone
                // are deleted.
                source1.ForEach((item =>
                {
                    if (keys.Contains(item.PhotoKey))
                    {
                        dto.Photos.RemoveAll(t => t.PhotoKey == item.PhotoKey);
                    }
                    else
                    {
                        context.Delete<CustomerPhotoEntity>(item.Id);
                    }
                }));
                // What remains in dto.Photos is new and gets inserted with new ids.
                var source2 = dto.Photos.Select(item => new CustomerPhotoEntity()
                {
                    Id = Snowflake.GetInstance().Next(),
                    CustId = customer.Id,
                    PhotoKey = item.PhotoKey,
                    PhotoTypeId = item.PhotoTypeId,
                    State = EntityState.Added,
                    CreateTime = DateTime.Now,
                    ModifyTime = DateTime.Now,
                    IsValid = true
                });
                context.InsertAll(source2, true);
            }));
            return true;
        }

        /// <summary>
        /// Next local customer id. It is the highest LocalId plus 1 when any row has a LocalId.
        /// Otherwise it is the highest Id of a Type 1 customer above 1900000000, plus 1, or
        /// 1900000001 when there is none. For example, a highest LocalId of 1900000005 gives
        /// 1900000006.
        /// </summary>
        public long GenerateId(SQLiteConnection connect)
        {
            long seedId = 1900000000L;
            var maxCps = connect.Where<CustomerEntity>((query => query.LocalId > 0))
                .OrderByDescending(item => item.LocalId).FirstOrDefault();
            if (maxCps == null)
            {
                var cust = connect.Where<CustomerEntity>(query => query.Id > seedId && query.Type == 1)
                .OrderByDescending(item => item.Id).FirstOrDefault();
                if (cust != null)
                {
                    seedId = cust.Id;
                }
            }
            else
            {
                seedId = maxCps.LocalId;
            }

            return seedId + 1;
        }

        private static bool DetectGeolocationChange<TEntity>(TEntity entity, double latitude, double longitude) where TEntity : IHasGeolocation, IEntity<long>
        {
            // Any difference at all counts as a change, with no tolerance. Any rounding in the
            // incoming coordinates therefore counts as a move.
            return Math.Abs(entity.Latitude - latitude) > 0 || Math.Abs(entity.Longitude - longitude) > 0;
        }

        /// <summary>
        /// Lists customers signed in today, filtered by business line, ids and channel type codes.
        /// The rows come from the customer table, not from visit rows.
        /// </summary>
        public async Task<List<SignInQueryRetDto>> GetNotSignOutCustomersAsync(
            long businessLineId,
            List<string> channelTypeCodes,
            List<long> custIds = null)
        {
            List<SignInQueryRetDto> result = new List<SignInQueryRetDto>();
            await this.DbContext.RunInTransactionAsync(conn =>
            {
                // Each given id is mapped to its latest id through the id service before
                // filtering. A null list stays null and adds no filter.
                custIds = custIds?.Select(r => this._idAppService.GetLatestId(conn, r, OfflineModule.CpVisitRanking)).ToList();
                var channelTypeIds = conn.GetScalars<CustomerChannelTypeEntity, long>(" Code in (" + string.Join(",", channelTypeCodes.Select(r => "?")) + ")", channelTypeCodes.Select(r => (object)r).ToList(), "Id");
                var paramers = new List<object>();
                var sb = new StringBuilder(" HasVisit=1 and Date(VisitDate)=Date(?)");
                paramers.Add(DateTime.Today);
                // A business line of 0 or less means all business lines.
                if (businessLineId > 0)
                {
                    sb.Append("and BussLineId=?");
                    paramers.Add(businessLineId);
                }

                if (custIds?.Count > 0)
                {
                    sb.Append("and Id in (" + string.Join(",", custIds.Select(r => "?")) + ")");
                    paramers.AddRange(custIds.Select(r => (object)r));
                }

                // When no channel type code matches, no channel filter is added, so every channel
                // type is returned.
                if (channelTypeIds.Count > 0)
                {
                    sb.Append("and CustChannelTypeId in(" + string.Join(",", channelTypeIds.Select(r => "?")) + ")");
                    paramers.AddRange(channelTypeIds.Select(r => (object)r));
                }
                var fields = new List<string>
                {
                          "Id as CustId",
                          "Code as CustCode",
                          "Name as CustName",
                          "VisitDate",
                          "VisitDate as SignInTime"
                };
                result = conn.Query<SignInQueryRetDto>("select " + string.Join(",", (IEnumerable<string>)fields) + " from customer where " + (object)sb, paramers.ToArray());
            });
            return result;
        }
    }
}
