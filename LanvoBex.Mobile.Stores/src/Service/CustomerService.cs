/*
 * Holds the shared state and query helpers of the customer service: a download hook, detail and
 * list queries, a standard-customer update, local id generation and a geolocation-change test. For
 * the Fb line, GetFBQuery builds a WHERE clause with its parameter list. GetFbCustomer then loads
 * id, coordinates and HasVisit for all matches, sorts them by visit and then distance, and has
 * OrderBySignTime reorder visited customers by latest sign-in. It caches the result in fbDistance
 * for later pages. The select-field lists alias columns to the DTO property names the queries map
 * into.
 */
using EzPinyin;
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Customer.Cp;
using LanvoBex.Mobile.Data.Models.Visit;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Extensions = LanvoBex.Mobile.Stores.Extensions.Extensions;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Data.Models.Customer.Employ;
using LanvoBex.Mobile.Stores.Dto;
using System.Text;
using LanvoBex.Mobile.Stores.Common;
using SQLite;
using LanvoBex.Mobile.Common;

namespace LanvoBex.Mobile.Stores.Service
{
    public partial class CustomerService : BaseService<long, CustomerEntity>, ICustomerService
    {
        /// <summary>
        /// Taken from StoreRoom.Default when the service is built; it supplies the company id for
        /// price-set links and the distance calculation.
        /// </summary>
        private readonly IAppScaffold appScaffold;
        private readonly Stores.AppService.IdAppService _idAppService;
        private List<CustomerDistance> cpDistance = null;
        /// <summary>
        /// Holds the sorted Fb list from the last rebuild. Later pages slice it instead of querying
        /// again, and only a page-1 request or a null cache rebuilds it.
        /// </summary>
        private List<CustomerDistance> fbDistance = null;
        public CustomerService(DbContextBase dbContextBase)
            : base(dbContextBase)
        {
            appScaffold = StoreRoom.Default.AppScaffold;
            _idAppService = new Stores.AppService.IdAppService(dbContextBase);
        }

        /// <summary>
        /// 保存数据之前的处理
        /// </summary>
        /// <param name="connection"> 数据库连接 </param>
        /// <param name="items"> 后续要保存的数据 </param>
        /// <param name="isFull"> 是否全量下载 </param>
        /// <param name="cancellationToken"> 取消令牌 </param>
        /// <returns></returns>
        public override List<CustomerEntity> Before(SQLiteConnection connection, List<CustomerEntity> items, bool isFull, CancellationToken cancellationToken = default)
        {
            // Customers that still have local changes not yet uploaded are dropped from the
            // incoming download, so server data does not overwrite those edits.
            var customerIds = connection.GetUnUploadCustIds();
            if (customerIds?.Count > 0)
            {
                items = items.Where(r => !customerIds.Contains(r.Id)).ToList();
            }

            foreach (var customer in items)
            {
                // On cancellation the loop stops, but the list still goes to base.Before with
                // pinyin filled only for the items already visited.
                if (cancellationToken.IsCancellationRequested)
                {
                    break;
                }
                // Pinyin columns are recomputed from the name for downloaded rows, in the same way
                // the create and update paths fill them.
                customer.PinyinFull = PinyinHelper.GetPinyin(customer.Name, string.Empty);
                customer.PinyinAbbr = PinyinHelper.GetInitial(customer.Name);
            }
            return base.Before(connection, items, isFull, cancellationToken);
        }
        /// <summary>
        /// Reorders, in place, the visited customers at the head of the list by their latest
        /// SignInTime, newest first. The input must already place every visited customer ahead of
        /// the others, as GetFbCustomer's sort does. Ids must be unique, or ToDictionary throws.
        /// </summary>
        private void OrderBySignTime<T>(SQLiteConnection connect,List<T> customerList ,Func<T,bool>funcHasVisit,Func<T, long>  funcId)where T : class{
            // Collects the leading run of visited customers and stops at the first unvisited one.
            var customerHasVisitList = new List<T>();
             foreach (var item in customerList)
            {
                var hasVisit = funcHasVisit(item);
                if (hasVisit)
                {
                    customerHasVisitList.Add(item);
                }else{
                    break;
                }
            }
            // With one or zero visited customers there is nothing to reorder.
            if(customerHasVisitList.Count>1) //签到门店超过1条才需要排序
            {
                //then by 签到时间
                var  ids=customerHasVisitList.Select(r=>(object)funcId(r)).ToList();
                // Returns one row per customer that has visit rows, carrying its latest
                // SignInTime, newest first.
                var signSql= "select CustId,Max(SignInTime) as VisitTime from visit where CustId in ("+string.Join(",", ids.Select(_ => "?"))+") group by CustId order by VisitTime desc";
                var signTimeList=connect.Query<Stores.Dto.CustomerSignTime>(signSql,ids.ToArray());
                var hasVisitdict =customerHasVisitList.ToDictionary(r=>funcId(r));
                var orderBySignTimeList=signTimeList.ToDictionary(r=>r.CustId);
                // Counts the visited customers that have no visit row; they are placed after the
                // ones that do.
                var diff= customerHasVisitList.Count-signTimeList.Count;//多少个签过到，但是签到表没有数据
                var index = 0;
                // Trace: visited A, B, C in distance order, with sign-in rows for C (newer) and A,
                // and none for B. signTimeList is [C, A] and diff is 1. i=0 writes C to slot 0.
                // i=1 writes A to slot 1, and since B has no row, index becomes 1 and B goes to
                // slot 1+2-1=2. The result is C, A, B, and slots after 2 are untouched.
                for(int i=0;i<customerHasVisitList.Count;i++)
                {
                  if(i<=signTimeList.Count-1)
                  {
                    var custId=signTimeList[i].CustId;
                    customerList[i]=hasVisitdict[custId];
                  }
                  // Customers without a row keep their distance order and fill the slots right
                  // after those with rows.
                  if(diff>0)
                  {
                    var custId=funcId(customerHasVisitList[i]);
                    if(!orderBySignTimeList.ContainsKey(custId))
                    {
                        index+=1;
                        customerList[index+signTimeList.Count-1]=hasVisitdict[custId];
                    }
                  }
                }
            }
        }

        /// <summary>
        /// A zero latitude or longitude counts as unlocated and gets double.MaxValue, so such
        /// customers sort after every located customer.
        /// </summary>
        private double GetDistance(double currentLatitude, double currentLongitude, double latitude, double longitude)
        {
            if (latitude == 0 || longitude == 0)
                return double.MaxValue;
            else
                return appScaffold.CalculateDistance(currentLatitude, currentLongitude, latitude, longitude);
        }

        /// <summary>
        /// Returns one page of Fb customers (id, coordinates and HasVisit) together with the total
        /// count of all matches.
        /// </summary>
        private Tuple<List<CustomerDistance>, int> GetFbCustomer(SQLiteConnection connect, CustomerQueryCondition condition, Stores.ORM.PageQuery pageQuery)
        {
            // The full sorted list is rebuilt on page 1 or when nothing is cached. Other pages
            // reuse fbDistance, so a filter change takes effect only after a page-1 request.
            if (pageQuery.PageIndex == 1 || null == fbDistance)
            {
                var customerPName = "cust";
                // IsDetailDownloaded is cleared because its clause refers to customer_fb_detail,
                // which this query does not join. This also changes the caller's condition object.
                condition.IsDetailDownloaded = null;
                var whereInfo = GetFBQuery(condition, customerPName);
                var getFields = new List<string>()
                {
                     customerPName+".Id",customerPName+".Latitude",customerPName+".Longitude",customerPName+".HasVisit","0 as Distance"
                };
                var getDistanceSql = $"select "+string.Join(",",getFields)+" from customer as "+customerPName+"";
                getDistanceSql += " " + whereInfo.Item1;
                var dataList = connect.Query<CustomerDistance>(getDistanceSql, whereInfo.Item2.ToArray());
                dataList.ForEach((item) =>
                {
                    // condition.Latitude and Longitude must have values here, or .Value throws
                    // InvalidOperationException.
                    item.Distance = GetDistance(condition.Latitude.Value, condition.Longitude.Value, item.Latitude, item.Longitude);
                });
                // Visited customers come first, and each group is ordered nearest first;
                // OrderBySignTime then reorders the visited group by sign-in time.
                dataList = dataList.OrderByDescending(r => r.HasVisit).ThenBy(r => r.Distance).ToList();
                this.OrderBySignTime(connect,dataList,r => r.HasVisit, r => r.Id);
                fbDistance = dataList;

            }
            // Paging is 1-based: page 3 with size 20 skips 40 and takes up to 20. The second tuple
            // item is the count of the whole cached list.
            return new Tuple<List<CustomerDistance>, int>(fbDistance.Skip((pageQuery.PageIndex - 1) * pageQuery.PageSize).Take(pageQuery.PageSize).ToList(), fbDistance.Count);
        }

        /// <summary>
        /// 获取C端门店详情
        /// </summary>
        /// <param name="id"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<Data.Models.Customer.Cp.ListItemDto> QueryCpCustomerItemByIdAsync(long id, CancellationToken cancellationToken = default)
        {
            var customerPName = "cust";
            string whereSql = "where " + customerPName + ".Id = ? ";
            var selectFields = GetListItemDtoSelectFields(customerPName);
            // IsDetailDownloaded is 1 when a customer_cp_detail row with the same id exists and 0
            // otherwise; a missing customer returns null.
            var customerSql = "select " + string.Join(",", selectFields) + ",customer_cp_detail.Id is not null as IsDetailDownloaded" + " from customer  as " + customerPName + "" +
                " left join customer_cp_detail on " + customerPName + ".Id=customer_cp_detail.Id " +
                " " + whereSql;
            var customers = await QueryAsync<Data.Models.Customer.Cp.ListItemDto>(customerSql, id);
            return customers.FirstOrDefault();
        }
        /// <summary>
        /// 获取F端门店详情
        /// </summary>
        /// <param name="id"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<CustomerQueryRetDto> QueryFbCustomerItemByIdAsync(long id, CancellationToken cancellationToken = default)
        {
            var customerPName = "cust";
            string whereSql = "where " + customerPName + ".Id = ? ";
            var selectFields = GetCustomerQueryRetSelectFields(customerPName);
            // Same shape as the Cp query, but joined to customer_fb_detail and mapped to
            // CustomerQueryRetDto.
            var customerSql = "select " + string.Join(",", selectFields) + ",customer_fb_detail.Id is not null as IsDetailDownloaded" + " from customer  as " + customerPName + "" +
                " left join customer_fb_detail on " + customerPName + ".Id=customer_fb_detail.Id " +
                " " + whereSql;
            var customers = await QueryAsync<CustomerQueryRetDto>(customerSql, id);
            return customers.FirstOrDefault();
        }

        /// <summary>
        /// Column list for the Cp list and detail queries. Aliases such as CustTypeId as
        /// CustomerTypeId and PhotoUrl as PhotoPath map columns onto DTO property names, and
        /// Distance is a 0 placeholder.
        /// </summary>
        private List<string> GetListItemDtoSelectFields(string customerPName)
        {
            var list = new List<string>();
            list.Add(customerPName + ".Id");
            list.Add(customerPName + ".Address");
            list.Add(customerPName + ".BranchId");
            list.Add(" 0 as Distance");
            list.Add(customerPName + ".Code");
            list.Add(customerPName + ".CompanyId");
            list.Add(customerPName + ".Contactor");
            list.Add(customerPName + ".CustChannelTypeId");
            list.Add(customerPName + ".CustomerSystemId as CustSystemId");
            list.Add(customerPName + ".CustTypeId as CustomerTypeId");
            list.Add(customerPName + ".DistributorContractId");
            list.Add(customerPName + ".DistributorId");
            list.Add(customerPName + ".DoBillDate");
            list.Add(customerPName + ".GeoHashCode");
            list.Add(customerPName + ".HasVisit");
            list.Add(customerPName + ".IsGold");
            list.Add(customerPName + ".IsRelFcCust");
            list.Add(customerPName + ".IsValid");
            list.Add(customerPName + ".KeySrcType");
            list.Add(customerPName + ".Latitude");
            list.Add(customerPName + ".Longitude");
            list.Add(customerPName + ".Name");
            list.Add(customerPName + ".OrgId");
            list.Add(customerPName + ".PhotoId");
            list.Add(customerPName + ".PhotoUrl as PhotoPath");
            list.Add(customerPName + ".PhotoKey");
            list.Add(customerPName + ".RegionFullPath");
            list.Add(customerPName + ".RegionId");
            list.Add(customerPName + ".Status");
            list.Add(customerPName + ".TelePhone");
            list.Add(customerPName + ".Type");
            list.Add(customerPName + ".VisitDate");
            list.Add(customerPName + ".MyVisitDate");
            list.Add(customerPName + ".IsShop");
            list.Add(customerPName + ".AMapPoiId");
            list.Add(customerPName + ".IsTryAss");
            list.Add(customerPName + ".CustomerLable");
            list.Add(customerPName + ".CustomerLableName");
            list.Add(customerPName + ".IsAmapCompleted"); //是否已完善，只有高德补充的会用到
            list.Add(customerPName + ".IsAutoCreateFromAmap"); //是否从高德生成
            list.Add(customerPName + ".VerifyType");
            list.Add(customerPName + ".VerifyStatus");
            list.Add(customerPName + ".VerifyRemark");
            list.Add(customerPName + ".StdCustInvestType");// 标准门店投资类型
            list.Add(customerPName + ".StdCustFarmersMarketAttr");// 标准门店农批属性
            list.Add(customerPName + ".StdCustClassification"); //标准门店类型
            list.Add(customerPName + ".StdCustVisitFrequency"); //门店拜访频次
            list.Add(customerPName + ".RennorixCouponAmount"); // 优惠券金额
            list.Add(customerPName + ".IsShopTop as IsShopTop");
            return list;
        }
        /// <summary>
        /// 根据标准客户 查询门店
        /// </summary>
        /// <param name="standardCustomerI"></param>
        /// <returns></returns>
        public async Task<List<CustomerEntity>> GetByStandardCustomerAsync(long standardCustomerI)
        {
            // Returns every local customer row linked to the given standard customer id, or an
            // empty list when there are none.
            return await DbContext.Table<CustomerEntity>().Where(t => t.StdCustId == standardCustomerI).ToListAsync();
        }
        /// <summary>
        /// Column list for Fb queries, with aliases that map onto CustomerQueryRetDto names;
        /// PhotoUrl is read twice, once as FullPhotoPath and once as PhotoPath.
        /// </summary>
        private List<string> GetCustomerQueryRetSelectFields(string customerPName)
        {
            var list = new List<string>();
            list.Add(customerPName + ".Id");
            list.Add(customerPName + ".Code");
            list.Add(" 0 as Distance");
            list.Add(customerPName + ".CompanyId");
            list.Add(customerPName + ".CustTypeId");
            list.Add(customerPName + ".DistributorId");
            list.Add(customerPName + ".DoBillDate");
            list.Add(customerPName + ".HasVisit");
            list.Add(customerPName + ".IsRelFcCust");
            list.Add(customerPName + ".IsValid");
            list.Add(customerPName + ".Latitude");
            list.Add(customerPName + ".Longitude");
            list.Add(customerPName + ".Name");
            list.Add(customerPName + ".VisitDate");
            list.Add(customerPName + ".BussLineId");
            list.Add(customerPName + ".BranchId as CompBranchId");
            list.Add(customerPName + ".ModifyTime");
            list.Add(customerPName + ".SourceSysType as SourceSysTypeId");
            list.Add(customerPName + ".CustChannelTypeId");
            list.Add(customerPName + ".Contactor as CustContactor");
            list.Add(customerPName + ".TelePhone as ContactTel");
            list.Add(customerPName + ".CustomerLable");
            list.Add(customerPName + ".PhotoUrl as FullPhotoPath");
            list.Add(customerPName + ".IsImageStore");
            list.Add(customerPName + ".PinCode");
            list.Add(customerPName + ".ChainId");
            list.Add(customerPName + ".ChainName");
            list.Add(customerPName + ".Address as CustAddr");
            list.Add(customerPName + ".CustomerLableName");
            list.Add(customerPName + ".CustomerSalesLabel");
            list.Add(customerPName + ".IsChain");
            list.Add(customerPName + ".IsDalviTorCust");
            list.Add(customerPName + ".DalviTorClass");//N类客户类型
            list.Add(customerPName + ".PhotoUrl as PhotoPath");
            list.Add(customerPName + ".IsChain");
            list.Add(customerPName + ".IsShop as IsFromShop");//是否需要查询
            list.Add(customerPName + ".AMapPoiId");//高德Id
            list.Add(customerPName + ".IsTryAss");//是否永续
            list.Add(customerPName + ".IsAutoCreateFromAmap");//自动生成
            list.Add(customerPName + ".IsAmapCompleted");//补充信息
            list.Add(customerPName + ".StdCustInvestType");// 标准门店投资类型
            list.Add(customerPName + ".StdCustFarmersMarketAttr");// 标准门店农批属性
            list.Add(customerPName + ".StdCustVisitFrequency"); // 标准门店拜访频次 
            list.Add(customerPName + ".StdCustClassification"); // 标准门店类型
            list.Add(customerPName + ".RennorixCouponAmount"); // 优惠券金额
            return list;
        }

        /// <summary>
        ///  获取今天起五天以内的拜访计划数据
        /// </summary>
        /// <param name="connect">数据库连接</param>
        /// <param name="custIds">客户集合</param>
        /// <returns></returns>
        public Dictionary<long, DateTime> GetCustomerVisitDates(SQLiteConnection connect, List<long> custIds)
        {
            // Finds, for each customer, the earliest valid plan day from today through today plus
            // four, a five-day window with both ends included. Customers with no plan in that
            // window are absent from the result.
            var querySql = $@"select ct.Id as Id,Min(plan.VisitDay) as NextVisitDate from customer as ct
                        join visitplan_schedule as plan 
                        on ct.Id=plan.CustId and plan.IsValid =1
                        where ct.Id in ({string.Join(",",custIds.Select(r=>"?"))}) 
                        
                        and Date(plan.VisitDay) >= Date(?) and Date(plan.VisitDay)<=Date(?)
                        group by ct.Id";
            var paramList = new List<object>();
            paramList.AddRange(custIds.Select(r => (object)r));
            // Parameters follow the placeholders: the customer ids first, then the start and end
            // dates.
            paramList.Add(DateTime.Today);
            paramList.Add(DateTime.Today.AddDays(4));
            var list = connect.Query<CustomerVisitDate>(querySql,paramList.ToArray());
            // The group by yields one row per customer, so ToDictionary meets no duplicate keys.
            return list.ToDictionary(r => r.Id, v => v.NextVisitDate);
        }

        /// <summary>
        /// Builds the WHERE clause and its parameter list together. Each appended "?" is matched by
        /// a parameter added in the same branch, so the two must stay in the same order.
        /// </summary>
        private Tuple<string,List<object>> GetFBQuery(CustomerQueryCondition condition,string customerPName){
            var queryParams = new List<object>();
            StringBuilder sb=new StringBuilder();
            // Every query is limited to valid customers of the Fb business line.
            sb.Append(" where "+customerPName+".BussLineId = ? and "+customerPName+".IsValid =1"); // 餐饮业务条线
            queryParams.Add((int)BusinessLineEnum.Fb); 
            if (condition.IsShop.HasValue)
            {
                sb.Append(" and "+customerPName+".IsShop = ?");
                queryParams.Add(condition.IsShop.Value ? 1 : 0);
            }
            if (condition.Ids?.Count > 0)
            {
                sb.Append(" and "+customerPName+".Id in (" + string.Join(",", condition.Ids.Select(r => "?")) + ")");
                queryParams.AddRange(condition.Ids.Select(t => (object)t).ToList());
            }
            if (!condition.CodeOrName.IsNull())
            {
                // The search text is matched anywhere in code, name, address and both pinyin
                // columns, so five copies of the same pattern are added.
                sb.Append(" and ("+customerPName+".Code like ? or "+customerPName+".Name like ? or "+customerPName+".Address like ? or "+customerPName+".PinyinAbbr like ? or "+customerPName+".PinyinFull like ? ) ");
                queryParams.Add("%" + condition.CodeOrName + "%");
                queryParams.Add("%" + condition.CodeOrName + "%");
                queryParams.Add("%" + condition.CodeOrName + "%");
                queryParams.Add("%" + condition.CodeOrName + "%");
                queryParams.Add("%" + condition.CodeOrName + "%");
            }
            if (!condition.PinCode.IsNull())
            {
                sb.Append(" and "+customerPName+".PinCode like ? ");
                queryParams.Add("%" + condition.PinCode + "%");
            }
            if (!condition.DetalAddr.IsNull())
            {
                sb.Append(" and "+customerPName+".Address like ? ");
                queryParams.Add("%" + condition.DetalAddr + "%");
            }
            if (condition.CustChannelTypeIds?.Count > 0)
            {
                sb.Append(" and "+customerPName+".CustChannelTypeId in (" + string.Join(",", condition.CustChannelTypeIds.Select(r => "?")) + ") ");
                queryParams.AddRange(condition.CustChannelTypeIds.Select(t => (object)t).ToList());
            }
            if (condition.CustomerLables?.Count > 0)
            {
                sb.Append(" and "+customerPName+".CustomerLable in (" + string.Join(",", condition.CustomerLables.Select(r => "?")) + ") ");
                queryParams.AddRange(condition.CustomerLables.Select(t => (object)t).ToList());
            }
            if (condition.CustTypeIds?.Count > 0)
            {
                sb.Append(" and "+customerPName+".CustTypeId in (" + string.Join(",", condition.CustTypeIds.Select(r => "?")) + ") ");
                queryParams.AddRange(condition.CustTypeIds.Select(t => (object)t).ToList());
            }
            if (condition.PriceSetId.HasValue)
            {
                // The price-set and employee filters use EXISTS subqueries correlated on the
                // customer alias, so a customer with several matching links still appears once.
                var existsSql = $"select CustomerId from price_set_customer_rel where price_set_customer_rel.CustomerId={customerPName}.Id and PriceSetId=? and IsValid=1";
                sb.Append(" and EXISTS ("+existsSql+")");
                queryParams.Add(condition.PriceSetId.Value);
            }
            if (condition.CompBranchId.HasValue)
            {
                sb.Append(" and "+customerPName+".BranchId =? ");
                queryParams.Add(condition.CompBranchId);
            }
            if (condition.IsValid.HasValue)
            {
                sb.Append(" and "+customerPName+".IsValid = ? ");
                queryParams.Add(condition.IsValid.Value ? 1 : 0);
            }
            if (condition.IsWelnoto.HasValue)
            {
                sb.Append(" and "+customerPName+".IsWelnoto = ? ");
                queryParams.Add(condition.IsWelnoto.Value ? 1 : 0);
            }
            if(condition.CustRegionId.HasValue){
                sb.Append(" and "+customerPName+".RegionId = ? ");
                queryParams.Add(condition.CustRegionId.Value);
            }
            if (condition.EmpIds?.Count > 0)
            {
                var existsSql = $"select CustId from customer_employee_rel where customer_employee_rel.CustId={customerPName}.Id and EmpId in (" +
                                string.Join(",", condition.EmpIds.Select(r => "?")) + ") and IsValid=1";
                sb.Append(" and EXISTS ("+existsSql+")");
                queryParams.AddRange(condition.EmpIds.Select(t => (object)t).ToList());
            }
            // Types 1 to 3 mean a plan day today, tomorrow or the day after, and 4 means signed in
            // today; other values are ignored. When 4 is present, the two parts are joined by OR
            // inside parentheses; otherwise the plan part is ANDed on its own.
            if (condition.NextVisitTypes?.Count > 0 && condition.NextVisitTypes.Any(r => r >= 1 &&r<= 4))
            {
                var hasSign = condition.NextVisitTypes.Any(r=>r==4);
                if (hasSign)
                {
                    sb.Append(" and ( ");
                    sb.Append(" ( HasVisit = ? and Date("+customerPName+".VisitDate) = Date(?) ) ");
                    queryParams.Add(1);
                    queryParams.Add(DateTime.Today);
                }
                // Example: types {4, 2} produce "( (HasVisit = ? and Date(VisitDate) = Date(?)) or
                // EXISTS(... and ( Date(VisitDay) = Date(?) ) ) )" with parameters 1, today and
                // today plus one.
                var visitType= new List<int> { 1,2,3 };
                var visitTypes= condition.NextVisitTypes.Where(r=>visitType.Contains(r)).ToList();
                if (visitTypes.Count > 0)
                {
                    if (hasSign)
                    {
                        sb.Append(" or EXISTS(");
                    }
                    else
                    {
                        sb.Append(" and EXISTS(");
                    }
                    sb.Append($"select CustId from visitplan_schedule where visitplan_schedule.CustId={customerPName}.Id  and IsValid=1 and (");
                    for (int i = 0; i < visitTypes.Count; i++)
                    {
                        switch (visitTypes[i])
                        {
                            case 1: // 今日拜访
                            case 2: // 明日拜访
                            case 3: // 后日拜访
                                {
                                    sb.Append($" Date(VisitDay) = Date(?) ");
                                    // Type 1 maps to today, 2 to tomorrow and 3 to the day after,
                                    // because the offset is the type minus one.
                                    queryParams.Add(DateTime.Today.AddDays(visitTypes[i] - 1));
                                    break;
                                }
                        }

                        if (i != visitTypes.Count - 1)
                        {
                            sb.Append(" or ");
                        }
                    }
                    sb.Append(") )");
                }
                if (hasSign)
                {
                    sb.Append(" ) ");
                }
            }
            if(condition.IsImageStore.HasValue)
            {
                sb.Append(" and "+customerPName+".IsImageStore = ? ");
                queryParams.Add(condition.IsImageStore.Value? 1 : 0);
            }
            if (condition.IsDalviTorCust.HasValue)
            {
                sb.Append(" and "+customerPName+".IsDalviTorCust = ? ");
                queryParams.Add(condition.IsDalviTorCust.Value ? 1 : 0);
            }
            if (condition.DalviTorClass.HasValue)
            {
                sb.Append(" and "+customerPName+".DalviTorClass = ? ");
                queryParams.Add((int)condition.DalviTorClass.Value);
            }
            // Located means a non-empty GeoHashCode, not non-zero coordinates.
            if (condition.IsLocation.HasValue && condition.IsLocation.Value)
            {
                sb.Append(" and "+customerPName+".GeoHashCode is not null and "+customerPName+".GeoHashCode <> ''");
            }
            // This clause names customer_fb_detail, so it works only in a query that joins that
            // table.
            if(condition.IsDetailDownloaded.HasValue)
            {
                if (condition.IsDetailDownloaded.Value)
                {
                    sb.Append(" and customer_fb_detail.Id is not null ");
                }else{
                    sb.Append(" and customer_fb_detail.Id is null ");
                }
            }
            return new Tuple<string, List<object>>(sb.ToString(), queryParams);
        }


        /// <summary>
        /// 查看临时存储的客户数据总量
        /// </summary>
        public async Task<int> GetAllCountAsync()
        {
            // Counts every customer row in the local table.
            return await Repository.CountAsync(query => query.Where(t => true));
        }
        /// <summary>
        /// 更新标准门店信息
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        /// <exception cref="CaltaRo1Exception"></exception>
        public async Task<bool> UpdateStandardCustomerAsync(UpdateMobileStdCustDto dto)
        {
            // Updates only the location, main photo and remark of a standard customer, under the
            // same once-per-month location rule as UpdateAsync; both the customer and its detail
            // row must exist.
            await DbContext.RunInTransactionAsync(context =>
            {
                var customer = context.Find<CustomerEntity>(dto.Id);
                if (customer == null)
                {
                    throw new CaltaRo1Exception("标准门店信息不存在");
                }
                var customerCpDetail = context.Find<CustomerCpDetailEntity>(dto.Id);
                if (customerCpDetail == null)
                {
                    throw new CaltaRo1Exception("标准门店信息不存在");
                }
                if (DetectGeolocationChange(customerCpDetail, dto.Latitude, dto.Longitude))
                {
                    var sysParams = context.GetEntity<SysParamEntity>(t => t.KeyName == "DisableLatitudeAndlongitudeModifyCheck");
                    if (sysParams?.KeyValue != "1" && customerCpDetail.LastModifyLocationTime.ToString("yyyyMM") == DateTime.Today.ToString("yyyyMM") && customerCpDetail.LocationChanged)
                    {
                        throw new CaltaRo1Exception("定位每个自然月只支持修改一次");
                    }
                    customer.Longitude = dto.Longitude;
                    customer.Latitude = dto.Latitude;
                    customerCpDetail.Longitude= dto.Longitude;
                    customerCpDetail.Latitude= dto.Latitude;
                    customerCpDetail.LastModifyLocationTime = DateTime.Now;
                    customerCpDetail.LocationChanged = true;
                }

                // 照片
                var photo = dto.Photos.Where(r => r.PhotoTypeId == 1).FirstOrDefault();
                // The first type-1 photo sets the customer's PhotoKey and PhotoUrl; with none,
                // both are cleared. dto.Photos must not be null.
                customer.PhotoKey = photo?.PhotoKey;
                customer.PhotoUrl = photo?.PhotoPathUrl;
                customer.SetLocalUpdateState();
                context.Update(customer);

                customerCpDetail.Remark = dto.Remark;
                customerCpDetail.SetLocalUpdateState();
                context.Update(customerCpDetail);
                var customerPhotos = context.Table<CustomerPhotoEntity>().Where(r => r.CustId == customer.Id).ToList();
                var keys = dto.Photos.Select(r => r.PhotoKey).ToList(); ;
                // Photos are matched by PhotoKey: a stored photo whose key is still in the DTO is
                // kept and removed from the DTO list, and any other stored photo is deleted. With
                // stored keys {a, b} and DTO keys {b, c}, a is deleted, b is kept and only c is
                // inserted.
                customerPhotos.ForEach(customerPhoto =>
                {
                    if (keys.Contains(customerPhoto.PhotoKey))  // 原来数据已存在，则从本次保存所有数据中删除。
                    {
                        dto.Photos.RemoveAll(t => t.PhotoKey == customerPhoto.PhotoKey);
                    }
                    else
                    {
                        context.Delete<CustomerPhotoEntity>(customerPhoto.Id);
                    }
                });

                // The remaining DTO photos become new rows with Snowflake ids. InsertAll
                // enumerates this query after the loop above has trimmed the list.
                var photoEnties = dto.Photos.Select(item => new CustomerPhotoEntity
                {
                    Id = Snowflake.GetInstance().Next(),
                    CustId = customer.Id,
                    PhotoKey=item.PhotoKey,
                    PhotoTypeId=item.PhotoTypeId,
                    State=EntityState.Added,
                    CreateTime=DateTime.Now,
                    ModifyTime=DateTime.Now,
                    IsValid=true,
                });
                context.InsertAll(photoEnties,true);
            });
            return true;
        }
        /// <summary>
        /// 计算下一个 id
        /// </summary>
        public long GenerateId(SQLiteConnection connect)
        {
            // If any customer has a positive LocalId, the result is the highest LocalId plus one.
            // Otherwise it is the highest Id above 1900000000 among Type 1 rows plus one, or
            // 1900000001 when there is none. For instance, no LocalId rows and a top Type 1 id of
            // 1900000042 give 1900000043.
            var seedId = 1900000000L;
            var maxEntity = connect.Where<CustomerEntity>(r => r.LocalId > 0).OrderByDescending(r=>r.LocalId).FirstOrDefault();
            if (null == maxEntity)
            {
                var t= connect.Where<CustomerEntity>(query => query.Id > seedId && query.Type == 1).OrderByDescending(r=>r.Id).FirstOrDefault();
                if (null != t)
                {
                    seedId = t.Id;
                }
            }
            else
            {
               seedId =maxEntity.LocalId;
            }

            return seedId + 1;
        }

        /// <summary>
        ///     检查地理位置是否发生变化
        /// </summary>
        /// <typeparam name="TEntity">实体类（必须实现了接口IHasGeolocation和IEntity&lt;long&gt;）</typeparam>
        /// <param name="entity">实在类对象</param>
        /// <param name="latitude">纬度</param>
        /// <param name="longitude">经度</param>
        private static bool DetectGeolocationChange<TEntity>(TEntity entity, double latitude, double longitude)
            where TEntity : IHasGeolocation, IEntity<long>
        {
            // Coordinates count as changed on any difference, however small; a NaN difference
            // compares false and counts as unchanged.
            if (Math.Abs(entity.Latitude - latitude) > 0)
            {
                return true;
            }
            if (Math.Abs(entity.Longitude - longitude) > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 获取当前业务条线，当前门店，指定渠道，下未签退的门店
        /// </summary>
        /// <param name="businessLineId">业务条线Id</param>
        /// <param name="channelTypeCodes">渠道编码数组</param>
        /// <param name="custIds"></param>
        /// <returns></returns>
        public async Task<List<SignInQueryRetDto>> GetNotSignOutCustomersAsync(long businessLineId, List<string> channelTypeCodes, List<long> custIds = null)
        {
            // Returns customers signed in today, optionally limited to a business line, a set of
            // customer ids and a set of channel types, reading Id, Code, Name and VisitDate from
            // the customer table.
            var result = new List<SignInQueryRetDto>();
            await DbContext.RunInTransactionAsync((conn) =>
            {
                // Each passed id is replaced by the id GetLatestId returns for the customer
                // module, within the same transaction.
                custIds = custIds?.Select(r=>_idAppService.GetLatestId(conn,r,OfflineModule.Customer)).ToList();
                // Channel codes are turned into channel type ids. When no code matches, the
                // channel filter is left out rather than matching nothing.
                var channels =conn.GetScalars<CustomerChannelTypeEntity,long>(" Code in ("+string.Join(",",channelTypeCodes.Select(r=>"?"))+")",channelTypeCodes.Select(r=>(object)r).ToList(),"Id");
                //SQL条件参数
                var parames = new List<object>();
                var whereSql = new StringBuilder();
                // Today's sign-in is read from HasVisit and VisitDate, and VisitDate is also
                // returned as SignInTime.
                whereSql.Append(" HasVisit=1 and Date(VisitDate)=Date(?)");
                parames.Add(DateTime.Today);
                // A business line of 0 or less means no line filter, and an empty or null id list
                // means no id filter.
                if (businessLineId > 0)
                {
                    whereSql.Append("and BussLineId=?");
                    parames.Add(businessLineId);
                }

                if (custIds?.Count > 0)
                {
                    whereSql.Append("and Id in ("+string.Join(",",custIds.Select(r=>"?"))+")");
                    parames.AddRange(custIds.Select(r=>(object)r));
                }
                if (channels.Count > 0)
                {
                    whereSql.Append("and CustChannelTypeId in("+string.Join(",",channels.Select(r=>"?"))+")");
                    parames.AddRange(channels.Select(r=>(object)r));
                }
                var fileds = new List<string> { "Id as CustId", "Code as CustCode", "Name as CustName","VisitDate","VisitDate as SignInTime"};
                result = conn.Query<SignInQueryRetDto>($"select {string.Join(",", fileds)} from customer where {whereSql}", parames.ToArray());
            });
            // result is assigned inside the callback, so it holds the query rows once the
            // transaction task completes.
            return result;
        }
    }
}
