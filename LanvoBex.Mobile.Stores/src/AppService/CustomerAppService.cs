/*
 * Builds paged customer search results with names resolved from related tables, product line
 * labels and a next visit type, and fetches one catering customer's detail. The constructor builds
 * most services on the single DbContextBase it receives, and takes the rest from
 * StoreRoom.Default. SearchAsync runs the page query and every lookup inside one
 * RunInTransactionAsync callback, filling the page items in place, then returns the total count
 * with those items. ToNextVisitType turns a planned visit date into the type code and label that
 * the search shows. RequestCustomerDetail passes a one-item id list to GetFbCustomerDetailDto.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Stores.Service;

namespace LanvoBex.Mobile.Stores.AppService
{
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

        private readonly CustomerDownloadRecordService _downloadRecordService;

        private readonly DbContextBase _dbContext;

        private readonly CustomerFbDetailService _fbDetailService;

        private readonly CustomerCpDetailService _cpDetailService;

        private IdAppService _idAppService;

        /// <summary>
        /// Services built here all share the given dbContext. The download record, Fb detail and Cp
        /// detail services are resolved from StoreRoom.Default instead of being built on this
        /// context.
        /// </summary>
        public CustomerAppService(DbContextBase dbContext)
        {
            _dbContext = dbContext;
            appScaffold = StoreRoom.Default.AppScaffold;
            _customerService = new CustomerService(dbContext);
            _customerChannelTypeService = new CustomerChannelTypeService(dbContext);
            _customerTypeChannelTypeRelService = new CustomerTypeChannelTypeRelService(dbContext);
            _customerTimelineService = new CustomerTimelineService(dbContext);
            _addressService = new CustomerAddressService(dbContext);
            _regionService = new RegionService(dbContext);
            _priceSetService = new PriceSetService(dbContext);
            _chainSystemService = new ChainSystemService(dbContext);
            _visitPlanScheduleService = new VisitPlanScheduleService(dbContext);
            _downloadRecordService = StoreRoom.Default.GetService<CustomerDownloadRecordService>();
            _idAppService = new IdAppService(dbContext);
            _fbDetailService = StoreRoom.Default.GetService<CustomerFbDetailService>();
            _cpDetailService = StoreRoom.Default.GetService<CustomerCpDetailService>();
        }

        /// <summary>
        ///     搜索客户分页
        /// </summary>
        public async Task<Tuple<long, List<CustomerQueryRetDto>>> SearchAsync(CustomerQueryCondition request, int pagesize = 10,
            int pagenum = 1, string sort = "", CancellationToken cancellationToken = default)
        {
            // Declared outside the callback so that the page filled inside the transaction can be
            // returned after it finishes.
            PagedResultDto<CustomerQueryRetDto> result = null;
            await _dbContext.RunInTransactionAsync(conn =>
            {
                result = _customerService.GetFoodCustomerPage(conn, request, new PageQuery
                {
                    PageIndex = pagenum,
                    PageSize = pagesize
                });
                // The lookups run only when the page has rows. If result is null, the ?.
                // comparison is false and the lookup block is skipped.
                if(result?.TotalCount > 0)
                {
                    // Ids are deduplicated so that each lookup query receives each key once, even
                    // when several rows share a value.
                    var custIds = result.Items.Select(r => r.Id).Distinct().ToList();
                    var custChannelTypeIds = result.Items.Select(r => r.CustChannelTypeId).Distinct().ToList();
                    // CustTypeId is converted through its string form to a long so that it can key
                    // CustomerTypeEntity ids. The same conversion is repeated when the key is read
                    // back.
                    var custTypeIds = result.Items.Select(r => Convert.ToInt64(r.CustTypeId.ToString())).Distinct().ToList();
                    var bussLineIds = result.Items.Select(r => r.BussLineId).Distinct().ToList();
                    var compBranchIds = result.Items.Select(r => r.CompBranchId).Distinct().ToList();
                    var custChannelTypeDictory = conn.GetEntitiesByIds<CustomerChannelTypeEntity>(custChannelTypeIds).ToDictionary(r => r.Id, r => r.Name);
                    var custTypeDictory = conn.GetEntitiesByIds<CustomerTypeEntity>(custTypeIds).ToDictionary(r => r.Id, r => r.Name);
                    var bussLineDict = conn.GetEntitiesByIds<BusinessLineEntity>(bussLineIds).ToDictionary(r => r.Id, r => r.Name);
                    var branchDict = conn.GetEntitiesByIds<BranchEntity>(compBranchIds).ToDictionary(r => r.Id, r => r.Name);
                    var sourceSysTypeIds = result.Items.Select(r => r.SourceSysTypeId).Distinct().ToList();
                    var customerSystemDict = conn.GetEntitiesByIds<CustomerSystemEntity>(sourceSysTypeIds)
                        .ToDictionary(r => r.Id, r => r.Name);
                    // Product lines for every customer on the page come from one query, then are
                    // grouped by CustId into label lists.
                    var spls = conn.GetEntities<CustomerSaleProdLineEntity>(q => q.Where(r => custIds.Contains(r.CustId)));
                    var customerSaleProdLineDictory = spls.GroupBy(r => r.CustId).ToDictionary(r => r.Key, r => r.Select(p => new ProductLineLabel()
                    {
                        CustId = p.CustId,
                        ExtProdlineName = p.ExtProdlineName,
                        ProdlineLable = p.ProdlineLable
                    }).ToList());
                    // Each customer's planned visit date is mapped by ToNextVisitType to a (type,
                    // desc) pair keyed by customer id.
                    var nextVisitTypeDict = _customerService.GetCustomerVisitDates(conn, custIds).ToDictionary(d => d.Key, d => ToNextVisitType(d.Value));
                    // Items are changed in place. A failed lookup leaves an empty string instead
                    // of throwing, so rows that reference missing records still display.
                    result.Items.ForEach(r =>
                    {
                        r.CustomerTypChannelType = custChannelTypeDictory.ContainsKey(r.CustChannelTypeId) ? custChannelTypeDictory[r.CustChannelTypeId] : "";
                        r.CustomerType = custTypeDictory.ContainsKey(Convert.ToInt64(r.CustTypeId.ToString())) ? custTypeDictory[Convert.ToInt64(r.CustTypeId.ToString())] : "";
                        r.BusinessLine =
                            bussLineDict.ContainsKey(r.BussLineId) ? bussLineDict[r.BussLineId] : "";
                        r.CompBranch = branchDict.ContainsKey(r.CompBranchId) ? branchDict[r.CompBranchId] : "";
                        r.SourceSystem= customerSystemDict.ContainsKey(r.SourceSysTypeId) ? customerSystemDict[r.SourceSysTypeId] : "";
                        // A SaleDivisionId of 1 gives the 事业部 label, and any other value,
                        // including 0, gives 分支机构.
                        r.SaleDivision = r.SaleDivisionId == 1  ? "事业部" : "分支机构";
                        r.ProductLineLabels = customerSaleProdLineDictory.ContainsKey(r.Id)
                            ? customerSaleProdLineDictory[r.Id]
                            : new List<ProductLineLabel>();
                        // Example: labels with ExtProdlineName values A and B give "A、B", and
                        // their ProdlineLable values are joined with " | ". A customer with no
                        // product lines gets an empty list and empty strings.
                        r.ExtProdlineName = string.Join("、", r.ProductLineLabels.Select(r => r.ExtProdlineName));
                        r.ProdlineLable = string.Join(" | ", r.ProductLineLabels.Select(r => r.ProdlineLable));
                        // Customers without a visit date get type 0 and an empty description.
                        r.CustVisitTypeId = nextVisitTypeDict.ContainsKey(r.Id) ? nextVisitTypeDict[r.Id].type : 0;
                        r.CustVisitTypeDesc = nextVisitTypeDict.ContainsKey(r.Id) ? nextVisitTypeDict[r.Id].desc : "";
                    });
                   
                }
                
            });

            return new Tuple<long, List<CustomerQueryRetDto>>(result.TotalCount, result.Items);
        }

        /// <summary>
        /// 计划拜访日转为下次拜访类型：1今天 2明天 3后天，更晚的以日期描述
        /// </summary>
        private static (int type, string desc) ToNextVisitType(DateTime visitDate)
        {
            // Only the date parts are compared, so the time of day is ignored. A past date gives a
            // negative count.
            var days = (visitDate.Date - DateTime.Today).Days;
            switch (days)
            {
                case 0:
                    return (1, "今天");
                case 1:
                    return (2, "明天");
                case 2:
                    return (3, "后天");
                default:
                    // Example: a date five days ahead gives days 5, so type 6 with an "MM-dd"
                    // description. A date one day past gives days -1, so type 0.
                    return (days + 1, visitDate.ToString("MM-dd"));
            }
        }


        /// <summary>
        ///     获取餐饮客户详情
        /// </summary>
        public async Task<CustomerDetailDto> RequestCustomerDetail(long customerId, CancellationToken cancellationToken = default)
        {
            // The single id is wrapped in a list to reuse the batch detail lookup. FirstOrDefault
            // returns null when no detail comes back.
            var details = await GetFbCustomerDetailDto(new List<long> { customerId });
            
            return details.FirstOrDefault();
        }

    }
}
