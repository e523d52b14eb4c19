/*
 * Answers customer queries mostly from the local store through CustomerAppService, and routes some
 * writes and review reads to the inherited CustomerService implementation. Operations that change
 * shared data (creating or editing FB customers, linking Amap POIs, relating controlled customers)
 * call the base method first and then record the outcome locally. For created and edited
 * customers, the data upload service is then given the identifiers that tie the local and
 * base-side records together. FetchCustomersByIdAsync downloads customers by id through the
 * inherited client and reconciles the local tables in one transaction. It deletes requested ids
 * the server no longer returns and upserts the rest along with their visit plans.
 */
using LanvoBex.Mobile.Common;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Customer.Cp;
using LanvoBex.Mobile.Data.Models.Employ;
using LanvoBex.Mobile.Data.Models.Visit;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Data.Request.Customer.Cp;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Service.Extensions;
using LanvoBex.Mobile.Service.Implements.Remote;
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Stores;
using LanvoBex.Mobile.Stores.AppService;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Helpers;
using LanvoBex.Mobile.Stores.ORM;
using Newtonsoft.Json.Linq;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using LanvoBex.Mobile.Data.Shared;
using Refit;
using LanvoBex.Mobile.Data.Models.Customer.Common;
using LanvoBex.Mobile.Data.Models.Customer.Employ;
using LanvoBex.Mobile.Data.Request.Customer.Common;

namespace LanvoBex.Mobile.Service.Implements.Local
{
    /// <summary>
    /// Overrides CustomerService so that reads come from local storage unless a review or eager
    /// flag asks for the inherited behaviour.
    /// </summary>
    public class LocalCustomerService : CustomerService
    {
        /// <summary>
        /// Local customer store used by almost every member here; it is resolved once from the
        /// shared StoreRoom in the constructor.
        /// </summary>
        private readonly CustomerAppService customerAppService;
        private readonly SedoOrderAppService _sedoOrderAppService;
        /// <summary>
        /// Told about successful customer creations and edits so the local record can be matched to
        /// the identifiers returned by the base implementation.
        /// </summary>
        private readonly IDataUploadService _dataUploadService;
        /// <summary>
        /// The services are looked up at construction time, so StoreRoom.Default and the
        /// Xamarin.Forms DependencyService registrations must exist before this class is created.
        /// </summary>
        public LocalCustomerService()
        {
            customerAppService = StoreRoom.Default.GetService<CustomerAppService>();
            _sedoOrderAppService = StoreRoom.Default.GetService<SedoOrderAppService>();
            _dataUploadService = DependencyService.Get<IDataUploadService>();
        }


        #region 客户主页

        public override Task<Tuple<long, List<CustomerQueryRetDto>>> SearchAsync(CustomerQueryCondition request, int pagesize = 10, int pagenum = 1, string sort = "", CancellationToken cancellationToken = default)
         => customerAppService.SearchAsync(request, pagesize, pagenum, sort,cancellationToken);
        /// <summary>
        /// Runs the same local search as SearchAsync; the FB variant adds no extra filtering here.
        /// </summary>
        public override async Task<Tuple<long, List<CustomerQueryRetDto>>> FbCustomerSearchAsync(CustomerQueryCondition condition, int pageSize = 10, int pageNum = 1, string sort = "", CancellationToken cancellationToken = default)
        {
            var result = await customerAppService.SearchAsync(condition, pageSize, pageNum, sort, cancellationToken);
            return result;
        }
        #endregion



        /// <summary>
        /// Paged CP customer list is read from the local store only, with the condition passed
        /// through unchanged.
        /// </summary>
        public override Task<PagedResultDto<ListItemDto>> QueryCpCustomerListAsync(
           ListQueryCondition condition,
           CancellationToken cancellationToken = default)
        {
            return customerAppService.QueryCpCustomerListAsync(condition, cancellationToken);
        }

        public override async Task<CustomerForSelectDto> GetCustomerBaseInfoAsync(long id)
        {
            return await customerAppService.GetCustomerBaseInfoAsync(id);
        }
        public override async Task<List<CustomerQueryRetDto>> CpCustomerSearchAsync(CpCustomerQueryCondition request, CancellationToken cancellationToken = default)
        {
            return await customerAppService.CpCustomerSearchAsync(request, cancellationToken);
        }

  

 

        #region 客户选项值加载
        public override Task<List<CustomerChannelTypeLookUpDto>> GetCustomerChannelTypesAsync(CustomerChannelTypeQueryCondition request, int pagesize = 10, int pagenum = 1, string sort = "")
        => customerAppService.GetCustomerChannelTypesAsync(request, pagesize, pagenum, sort);
        public override Task<List<CustomerTypeLookUpDto>> GetCustomerTypesAsync(CustomerTypeQueryCondition request, int pagesize = 10, int pagenum = 1, string sort = "")
        => customerAppService.GetCustomerTypesAsync(request, pagesize, pagenum, sort);

        #endregion
        #region 筛选条件
        /// <summary>
        /// 获取客户状态
        /// </summary>
        public override Task<Dictionary<string, CustomerLabelState>> GetCustomerStatus(long bussLineId, bool showCount = false)
        => customerAppService.GetCustomerStatus(bussLineId, showCount);
        /// <summary>
        /// 获取下次拜访时间列表
        /// </summary>
        public override Task<Dictionary<string, int>> GetCustomerNextVisitFilters(long bussLineId, bool showCount = false)
        => customerAppService.GetCustomerNextVisitFilters(bussLineId, showCount);
        /// <summary>
        /// Unlike the status and next-visit filters, this defaults showCount to true.
        /// </summary>
        public override Task<Dictionary<string, string>> GetCustomerTagFilters(long bussLineId, bool showCount = true)
        => customerAppService.GetCustomerTagFilters(bussLineId, showCount);
        public override Task<List<CpFilterItemDto<CpActiveType>>> QueryCpActiveFilterAsync(CancellationToken cancellationToken = default)
         => customerAppService.QueryCpActiveFilterAsync();
        public override Task<List<CpFilterItemDto<LatelyVisitType>>> QueryCpLatelyVisitFilterAsync(CancellationToken cancellationToken = default)
        => customerAppService.QueryCpLatelyVisitFilterAsync(cancellationToken);
        public override Task<List<CpFilterItemDto<CpPlanVisitType>>> QueryCpPlanVisitFilterAsync(CancellationToken cancellationToken = default) =>
        customerAppService.QueryCpPlanVisitFilterAsync(cancellationToken);


        #endregion

        /// <summary>
        /// Business item lists are not served locally; both overloads defer to the inherited
        /// implementation.
        /// </summary>
        public override async Task<CustomerBusinessItemCollectionDto> QueryCpBusinessItemListAsync(long[] custIds, int? type = null)
        {
            return await base.QueryCpBusinessItemListAsync(custIds, type);
        }


        public override async Task<CustomerBusinessItemCollectionDto> QueryBusinessItemListAsync(long custId, int? type = null)
        {
            return await base.QueryBusinessItemListAsync(custId, type);
        }

        /// <summary>
        /// Review mode needs the inherited detail lookup, while the normal path reads the locally
        /// stored customer detail.
        /// </summary>
        public override Task<CustomerDetailDto> RequestCustomerDetail(long customerId, bool isReview = false, CancellationToken cancellationToken = default)
        {
            if (isReview)
            {
                return base.RequestCustomerDetail(customerId, isReview, cancellationToken);
            }

            return customerAppService.RequestCustomerDetail(customerId, cancellationToken);
        }

        /// <summary>
        /// 查询非CP经销商待创建客户
        /// </summary>
        public override Task<List<StandardCustomerLookupDto>> LookupStandardCustomerAsync(StandardCustomerQueryDto condition,
            int pageNum = 1, int pageSize = 30)
        {
            return customerAppService.LookupStandardCustomerAsync(condition, pageNum, pageSize);
        }

        /// <summary>
        /// Same split as RequestCustomerDetail: review reads go to the base implementation, others
        /// to the local store.
        /// </summary>
        public override Task<CustomerCpDto> GetCpCustomerAsync(long id, bool isReview = false)
        {
            if (isReview)
            {
                return base.GetCpCustomerAsync(id, isReview);
            }
            return customerAppService.GetCpCustomerAsync(id);
        }


        public override Task<StandardCustomerDetailDto> GetStandardCustomerAsync(long id)
        {
            return customerAppService.GetStandardCustomerAsync(id);
        }

        /// <summary>
        /// remoteEager skips the local store entirely and lets the base implementation create the
        /// CP customer.
        /// </summary>
        public override Task<CreateCustomerResultDto> CreateAsync(CustomerCpCreateDto dto, bool remoteEager = false)
        {
            if (remoteEager)
            {
                return base.CreateAsync(dto, remoteEager);
            }
            return customerAppService.CreateAsync(dto);
        }

        /// <summary>
        /// In review mode the caller's dto is changed in place to mark it as a shop review before
        /// it is handed to the base update. The flag stays set on that object after the call.
        /// </summary>
        public override Task<CreateCustomerResultDto> UpdateAsync(CustomerCpUpdateDto dto, bool isReview = false)
        {
            if (isReview)
            {
                dto.IsShopReview = true;
                return base.UpdateAsync(dto, isReview);
            }
            return customerAppService.UpdateAsync(dto);
        }


        public override Task<bool> UpdateStandardCustomerAsync(UpdateMobileStdCustDto dto)
        => customerAppService.UpdateStandardCustomerAsync(dto);

        /// <summary>
        /// The order matters: the base creation runs first, so if it throws, nothing is written
        /// locally or uploaded.
        /// </summary>
        public override async Task<CreateCustomerResultDto> CreateCustomer(CustomerDetailDto createDto)
        {

            var remote = await base.CreateCustomer(createDto);
            var local = await customerAppService.CreateCustomer(createDto);
            // Pairs the new local id with the remote id, code and chain system so the upload
            // service can link the two records.
            await _dataUploadService.UploadFbCustomerCreatedSucceedAsync(local.Id, remote.Id, remote.Code, remote.ChainSystem);
            // The caller receives the base result, not the local one.
            return remote;
        }


        /// <summary>
        /// Edits follow the same order as creation: base edit first, then local edit.
        /// </summary>
        public override async Task<CreateCustomerResultDto> EditCustomer(CustomerDetailDto updateDto, long id, bool isReview = false)
        {
            var remote = await base.EditCustomer(updateDto, id, isReview);
            var local = await customerAppService.EditCustomer(updateDto, id);

            // The upload notification is sent only when the local edit produced a result;
            // otherwise only the base result is returned.
            if (null != local)
            {
                await _dataUploadService.UploadFbCustomerUpdateSucceedAsync(remote.Id, remote.ChainSystem);
            }
            return remote;
        }

        public override Task<CustomerCompBranchListDto> GetCompBranchListAsync()
        => customerAppService.GetCompBranchListAsync();

        /// <summary>
        /// Region data for the base class's region handling is read from the local store.
        /// </summary>
        protected override Task<List<RegionDetailResultDto>> QueryRegionListAsync()
        {
            return customerAppService.QueryRegionListAsync();
        }

        public override Task<List<PriceSetDto>> GetPriceSetAsync(long distributorId)
        => customerAppService.GetPriceSetAsync(distributorId);

        public override Task<List<ChainStoreDto>> QueryChainStoreListAsync(ChainStoreQueryCondition condition, QueryPageParams pageParams,
           CancellationToken cancellationToken = default)
        => customerAppService.QueryChainStoreListAsync(condition, pageParams, cancellationToken);


        /// <summary>
        /// The total is the count of customers held locally, not a server-side count.
        /// </summary>
        public override async Task<long> QueryAllCustomerCountAsync(CancellationToken cancellationToken = default)
        {
            return await customerAppService.GetCountAsync();
        }

        #region 客户下载


        /// <summary>
        /// Not an override, so callers must hold this concrete type to check whether a customer is
        /// downloaded for a business line.
        /// </summary>
        public async Task<bool> DetectIsDownloadedAsync(long id, long businessLineId)
        {
            return await customerAppService.DetectIsDownloadedAsync(id, businessLineId);
        }

        public override async Task<List<long>> GetTerminalIdsAsync(long customerId)
        {
            return await customerAppService.GetTerminalIdsAsync(customerId);
        }

        public override async Task<List<CustomerStdExtDto>> GetCustomerStdExtListAsync(long stdCustId)
        {
            return await customerAppService.GetCustomerStdExtListAsync(stdCustId);
        }

        public override async Task<List<SignInQueryRetDto>> GetNotSignOutCustomersAsync(long businessLineId, string[] channelTypeCodes)
        {
            return await customerAppService.GetNotSignOutCustomersAsync(businessLineId, channelTypeCodes);
        }

        #endregion


        /// <summary>
        /// Downloads the given ids through the inherited Client and makes the local store match the
        /// reply. Example: requesting [1, 2, 3] when the server returns customers 1 and 3 deletes
        /// customer 2 locally and upserts 1 and 3.
        /// </summary>
        public override async Task<List<DownloadCustomerDto>> FetchCustomersByIdAsync(List<long> condition, CancellationToken cancellationToken = default)
        {

            var response = await Client.QueryCustomersByIdAsync(condition, cancellationToken);
            // A null handled response returns an empty list and leaves the local store untouched.
            var result = HandleResponse(response);
            if (result == null) return new List<DownloadCustomerDto>();
            // A missing customer list is treated as empty, which means every requested id is then
            // deleted locally.
            result.CustomerList ??= new List<DownloadCustomerDto>();
            // Deletions, customer upserts and visit-plan upserts share one transaction, so they
            // are saved together or not at all.
            await StoreRoom.Default.DbContext.RunInTransactionAsync(conn =>
            {
                // Only ids that were both requested and returned count as kept; returned customers
                // that were not requested are still upserted below.
                var keep = result.CustomerList.Select(r => r.Id).Intersect(condition).ToList();
                //待删除
                if (keep.Count != condition.Count)
                {
                    // Except yields distinct ids, so a duplicated id in the request cannot be
                    // listed for deletion twice.
                    var removeIds = condition.Except(keep).ToList();
                    customerAppService.DeleteCustomers(conn, removeIds, cancellationToken);
                }
                // Each downloaded customer is converted to its stored entity form and inserted or
                // updated on the transaction's connection.
                customerAppService.CreateOrUpdate(conn, result.CustomerList.Select(item => item.ToSaveToEntity()).ToList(), cancellationToken);
                // Visit plans are written only when the response contains at least one schedule
                // entry.
                if (result.VisitPlanSchedule?.Any() == true)
                {
                    customerAppService.CreateOrUpdateVisitPlan(conn, result.VisitPlanSchedule.Select(item => item.ToSaveToEntity()).ToList(), cancellationToken);
                }
                
            });
            // The returned list is the server's customer list, not a fresh read of the local
            // store.
            return result.CustomerList;
        }

        public override Task<List<EmployeeDto>> QueryEmployeesByCustomerIdAsync(long id, CancellationToken cancellationToken = default)
        {
            return customerAppService.QueryEmployeesByCustomerIdAsync(id, cancellationToken);
        }

        public override Task<List<CustomerPriceSetDto>> QueryCustomerPriceSetAsync(List<CustomerPriceSetCondition> conditions)
        {
            return customerAppService.QueryPriceSetAsync(conditions);
        }

        public override Task<ListItemDto> QueryCpCustomerItemByIdAsync(long id, CancellationToken cancellationToken = default)
               => customerAppService.QueryCpCustomerItemByIdAsync(id, cancellationToken);

        public override Task<CustomerQueryRetDto> QueryFbCustomerItemByIdAsync(long id, CancellationToken cancellationToken = default)
           => customerAppService.QueryFbCustomerItemByIdAsync(id, cancellationToken);

        /// <summary>
        /// Only addresses of the contactor address type are returned, read from local storage.
        /// </summary>
        public override Task<List<CustomerAddressDto>> QueryCustomerContactorAddressAsync(long customerId, CancellationToken cancellationToken = default)
            => customerAppService.QueryAddressAsync(customerId, CustomerAddressTypeEnum.ContactorAddresss);
        public override Task<List<CustomerContactDto>> QueryCustomerContactAsync(long customerId, CancellationToken cancellationToken = default)
        {
            return customerAppService.QueryCustomerContactAsync(customerId);
        }
        public override Task<bool> QuerySpecialChannelDistributorAsync(long bussinessId, long branchId)
        {
            return customerAppService.QuerySpecialChannelDistributorAsync(bussinessId, branchId);
        }

        /// <summary>
        /// After the base submission succeeds, the same unassociation reason, remark and POI are
        /// stored against the terminal customer locally. AmapId is null when no POI customer was
        /// supplied.
        /// </summary>
        public override async Task<object> SubmitRelateMisControlCustAsync(MisControlRelateReqDto dto, CancellationToken cancellationToken = default)
        {
            var result = await base.SubmitRelateMisControlCustAsync(dto, cancellationToken);
            await customerAppService.SetAmapPoiAssociateAsync(dto.TerminalCustomerId, new AmapPoiAssociateDto
            {
                UnAssReason = dto.UnAssReason,
                UnAssRemark = dto.UnAssRemark,
                AmapId = dto.AmapPoiCustomer?.AmapId,
                AmapPoiCustomer = dto.AmapPoiCustomer
            });
            return result;
        }

        /// <summary>
        /// The base link runs first; the local association is saved only if that call does not
        /// throw, and the base result is returned.
        /// </summary>
        public override async Task<bool> LinkAmapAsync(long terminalId, long standardId, AmapPoiAssociateDto dto, CancellationToken cancellationToken = default)
        {
            var result = await base.LinkAmapAsync(terminalId, standardId, dto, cancellationToken);
            await customerAppService.SetAmapPoiAssociateAsync(terminalId, dto);
            return result;
        }

        /// <summary>
        /// 获取客户下载列表
        /// </summary>
        public override Task<List<CustomerDownloadRecordDto>> GetCustomerDownloadRecordListAsync(DownloadState[] downloadStates, CancellationToken cancellationToken = default)
        {
            return customerAppService.GetDownloadRecordListAsync(downloadStates, cancellationToken);
        }

        /// <summary>
        /// 查询终端自定义属性接口
        /// </summary>
        public override Task<List<CustomAttributeDto>> QueryCustomAttributeAsync(long distributorId, CancellationToken cancellationToken = default)
        {
            return customerAppService.GetCustomAttributeAsync(distributorId, cancellationToken);
        }

        /// <summary>
        /// The tuple comes from the local store by terminal id and business line.
        /// </summary>
        public override Task<(long StdCustId, string CustName, string AmmapId)> GetStandardCustomerInfoByTerminalIdAsync(long terminalId, BusinessLineEnum businessLine, CancellationToken cancellationToken = default)
         => customerAppService.GetStandardCustomerInfoByTerminalIdAsync(terminalId, businessLine, cancellationToken);

        /// <summary>
        /// Customer attributes are always read through the inherited implementation, even offline.
        /// </summary>
        public override Task<List<CustomerAttributeRetDto>> QueryCustomerAttributeAsync(long custId, CancellationToken cancellationToken = default)
       =>base.QueryCustomerAttributeAsync(custId, cancellationToken);

        /// <summary>
        /// Group-user CP creation always uses the inherited implementation and writes nothing
        /// locally here.
        /// </summary>
        public override async Task<CreateCustomerResultDto> CreateCpCustomerByGroupUserAsync(CustomerCpCreateDto dto)
        {
            return await base.CreateCpCustomerByGroupUserAsync(dto);
        }
    }
}
