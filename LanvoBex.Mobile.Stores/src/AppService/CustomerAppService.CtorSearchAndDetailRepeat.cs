 /*
  * Builds the customer-profile application service over one shared database context and serves two
  * reads: a paged customer search and a single-customer detail lookup. The search fetches a page
  * of customer rows. It then batch-loads the channel types, customer types, business lines,
  * branches, source systems, sold product lines and next visit dates for just those rows, and
  * copies the resolved names onto each row, all inside one transaction on the same connection. The
  * detail lookup wraps one id in a list and delegates to the batch detail method, keeping the
  * first result.
  */
 using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Stores;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Stores.Service;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Stores.AppService
{
    /// <summary>
    /// 客户档案服务
    /// </summary>
    public partial class CustomerAppService
    {
        private readonly IAppScaffold appScaffold;
        private readonly CustomerService _customerService;
        private readonly ICustomerChannelTypeService _customerChannelTypeService;
        private readonly ICustomerTypeChannelTypeRelService _customerTypeChannelTypeRelService;
        private readonly ICustomerTimelineService _customerTimelineService;
        private readonly IRegionService _regionService;
        private readonly IPriceSetService _priceSetService;
        private readonly ChainSystemService _chainSystemService;
        private readonly VisitPlanScheduleService _visitPlanScheduleService;
        private readonly ICustomerAddressService _addressService;
        /// <summary>
        /// Every service below is built on this same context, so the search and the services' own
        /// queries work against the same database.
        /// </summary>
        private readonly DbContextBase _dbContext;
        private IdAppService _idAppService;
        /// <summary>
        /// Creates each domain service from the passed context; only appScaffold is taken from the
        /// process-wide StoreRoom default instead.
        /// </summary>
        public CustomerAppService(DbContextBase dbContext)
        {
            _dbContext = dbContext;
            this.appScaffold = StoreRoom.Default.AppScaffold;
            _customerService = new CustomerService(dbContext);
            _customerChannelTypeService = new CustomerChannelTypeService(dbContext);
            _customerTypeChannelTypeRelService = new CustomerTypeChannelTypeRelService(dbContext);
            _customerTimelineService = new CustomerTimelineService(dbContext);
            _addressService = new CustomerAddressService(dbContext);
            _regionService = new RegionService(dbContext);
            _priceSetService = new PriceSetService(dbContext);
            _chainSystemService = new ChainSystemService(dbContext);
            _visitPlanScheduleService = new VisitPlanScheduleService(dbContext);
            _idAppService = new IdAppService(dbContext);
        }

        /// <summary>
        /// 客户档案-搜索
        /// </summary>
        /// <param name="request"></param>
        /// <param name="cancellationToken"></param>
        /// <param name="pagesize">分页大小</param>
        /// <param name="pagenum">页码</param>
        /// <returns></returns>
        public async Task<Tuple<long, List<CustomerQueryRetDto>>> SearchAsync(CustomerQueryCondition request,
            int pagesize = 10, int pagenum = 1, string sort = "", CancellationToken cancellationToken = default)
        {
            // Declared outside the transaction callback because it is assigned inside that lambda
            // and read after the transaction completes.
            PagedResultDto<CustomerQueryRetDto> result = null;
            await _dbContext.RunInTransactionAsync(conn =>
            {
                result = _customerService.GetFoodCustomerPage(conn, request, pageQuery: new PageQuery
                {
                    PageIndex = pagenum,
                    PageSize = pagesize
                });

                // A null result or a zero total skips the enrichment, so an empty page costs no
                // further queries.
                if (result?.TotalCount > 0)
                {
                    // Ids are de-duplicated so each lookup below asks for a key once, however many
                    // rows on the page share it.
                    var custIds = result.Items.Select(r => r.Id).Distinct().ToList();
                    var custChannelTypeIds = result.Items.Select(r => r.CustChannelTypeId).Distinct().ToList();
                    // The customer type id is turned into a long through its string form before it
                    // is used as a key for the type lookup.
                    var custTypeIds = result.Items.Select(r => Convert.ToInt64(r.CustTypeId.ToString())).Distinct().ToList();
                    var bussLineIds = result.Items.Select(r => r.BussLineId).Distinct().ToList();
                    var branchIds = result.Items.Select(r => r.CompBranchId).Distinct().ToList();
                    var sourceSysTypeIds = result.Items.Select(r => r.SourceSysTypeId).Distinct().ToList();

                    var custChannelTypes = conn.GetEntitiesByIds<CustomerChannelTypeEntity>(custChannelTypeIds);
                    var custTypes = conn.GetEntitiesByIds<CustomerTypeEntity>(custTypeIds);
                    var bussLines = conn.GetEntitiesByIds<BusinessLineEntity>(bussLineIds);
                    var branches = conn.GetEntitiesByIds<BranchEntity>(branchIds);
                    // Product lines are selected by owning customer rather than by id, keeping
                    // only valid rows for customers on this page.
                    var customerSaleProdLines = conn.GetEntities<CustomerSaleProdLineEntity>(query => query.Where(r => r.IsValid && custIds.Contains(r.CustId)));// 客户下面经营的产品线的集合
                    var customerSysTypes = conn.GetEntitiesByIds<CustomerSystemEntity>(sourceSysTypeIds);

                    // Each lookup becomes an id-to-name map so the per-row loop resolves names
                    // without issuing more queries.
                    var custChannelTypeDictory = custChannelTypes.ToDictionary(r => r.Id, r => r.Name);
                    var custTypeDictory = custTypes.ToDictionary(r => r.Id, r => r.Name);
                    var bussLineDict = bussLines.ToDictionary(r => r.Id, r => r.Name);
                    var branchDict = branches.ToDictionary(r => r.Id, r => r.Name);
                    var customerSystemDict = customerSysTypes.ToDictionary(r => r.Id, r => r.Name);
                    // Groups product lines per customer, so a customer with three valid lines maps
                    // to a list of three labels.
                    var customerSaleProdLineDictory = customerSaleProdLines.GroupBy(r => r.CustId).ToDictionary(r => r.Key,
                        r => r.Select(p => new ProductLineLabel
                        {
                            CustId = p.CustId,
                            ExtProdlineName = p.ExtProdlineName,
                            ProdlineLable = p.ProdlineLable,
                        }).ToList());

                    // Next visit dates for all customers on the page come from one call keyed by
                    // customer id.
                    var nextVisitTypeDict = _customerService.GetCustomerVisitDates(conn, custIds);
                    result.Items.ForEach(item =>
                    {
                        // A row whose referenced id has no loaded entity gets a null name instead
                        // of throwing a missing-key error; the same holds for the four lookups
                        // below.
                        var custChannelTypeName = (custChannelTypeDictory.ContainsKey(item.CustChannelTypeId)
                            ? custChannelTypeDictory[item.CustChannelTypeId]
                            : null);
                        var custTypeName = (custTypeDictory.ContainsKey(item.CustTypeId)
                            ? custTypeDictory[item.CustTypeId]
                            : null);
                        var bussLineName = (bussLineDict.ContainsKey(item.BussLineId)
                            ? bussLineDict[item.BussLineId]
                            : null);
                        var branchName = (branchDict.ContainsKey(item.CompBranchId)
                            ? branchDict[item.CompBranchId]
                            : null);
                        var sourceSysTypeName = (customerSystemDict.ContainsKey(item.SourceSysTypeId)
                            ? customerSystemDict[item.SourceSysTypeId]
                            : null);

                        // Customers with no valid product lines get an empty list, not null.
                        var prodlineLable = customerSaleProdLineDictory.ContainsKey(item.Id)
                                    ? customerSaleProdLineDictory[item.Id]
                                    : new();
                        // 有拜访计划
                        if (nextVisitTypeDict.ContainsKey(item.Id))
                        {
                            // Only customers with an entry in the map have their NextVisitTime
                            // replaced; the others keep the value the page query returned.
                            item.NextVisitTime = nextVisitTypeDict[item.Id];
                        }
                        // Whole days from today to the next visit, truncated toward zero: a visit
                        // 2.5 days ahead gives 2, a visit at midnight one day before today gives
                        // -1, and no date leaves it null.
                        int? nextVisitType = item.NextVisitTime.HasValue ? (int)(item.NextVisitTime.Value - DateTime.Today).TotalDays : null;

                        item.CustChannelTypeName = custChannelTypeName;
                        item.CustTypeName = custTypeName;
                        item.BussLineName = bussLineName;
                        item.CompBranchName = branchName;
                        item.ProdlineLables = prodlineLable;
                        item.SourceSysTypeName = sourceSysTypeName;
                        item.NextVisitType = nextVisitType;
                    });
                }
            });
            // Pairs the total count across all pages with only the current page's items.
            return new Tuple<long, List<CustomerQueryRetDto>>(result.TotalCount, result.Items);
        }


        /// <summary>
        /// 得到客户明细
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<CustomerDetailDto> RequestCustomerDetail(long customerId, CancellationToken cancellationToken = default)
        {
            // Reuses the batch detail method with a one-element id list; when it returns no rows,
            // FirstOrDefault yields the type's default value.
            var result = (await this.GetFbCustomerDetailDto(customerIds: new() { customerId })).FirstOrDefault();

            return result;
        }
    }
}
