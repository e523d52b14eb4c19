using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Customer.Visit;
using LanvoBex.Mobile.Data.Models.KeyAccount;
using LanvoBex.Mobile.Data.Models.KeyAccount.Commerce;
using LanvoBex.Mobile.Data.Models.KeyAccount.Consumption;
using LanvoBex.Mobile.Data.Models.KeyAccount.KaCondiment;
using LanvoBex.Mobile.Data.Models.KeyAccount.Potential;
using LanvoBex.Mobile.Data.Models.Kv;
using LanvoBex.Mobile.Data.Models.Personnel;
using LanvoBex.Mobile.Data.Models.VisitActive;
using LanvoBex.Mobile.Data.Request.Activities;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Data.Request.Kv;
using LanvoBex.Mobile.Data.Request.Kv.Consumption;
using LanvoBex.Mobile.Data.Request.Personnel;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Data.Request.VisitActive;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Kv.OriginalResult;

namespace LanvoBex.Mobile.Service.Interfaces
{
    /// <summary>
    /// Contract for key-account customers and the records attached to them: sales write fields and
    /// sales entries, visits and actions with their replies, potential customers, food court, hotel
    /// and commerce customers, cooperation products, sales volume photos and consumption records.
    /// Every member returns a task. Several calls return a bare object where no typed result is
    /// declared. List queries take QueryPageParams; QueryEmployeesAsync instead takes a page number
    /// and page size directly, and its parameter text gives defaults of 1 and 200, but the
    /// signature declares no defaults, so callers must pass both. QueryLovValuesAsync accepts a
    /// null condition, which is its default, and QueryCommerceCustomerCooperationsAsync defaults
    /// the customer id to zero. Hotel and food court customers share KaCondimentDto but use
    /// separate create, get and update calls.
    /// </summary>
    public interface IKaService
    {
        /// <summary>
        /// Get hotel sales info
        /// </summary>
        /// <param name="customerId">CustomerIds</param>
        Task<OriginalSaleWriteFieldDto> GetHotelSaleInfoWriteFieldsAsync(long customerId);

        /// <summary>
        /// Add hotel sales
        /// </summary>
        /// <param name="model">SaleInfoDto</param>
        /// <param name="customerId">CustomerIds</param>
        Task<bool> AddHotelSalesWriteAsync(SaleInfoDto model, long customerId);

        /// <summary>
        /// Get All sales info
        /// </summary>
        /// <param name="customerId">CustomerIds</param>
        Task<OriginalSaleWriteFieldDto> GetSaleInfoWriteFieldsAsync(long customerId);

        /// <summary>
        /// Add sales
        /// </summary>
        /// <param name="model">SaleInfoDto</param>
        /// <param name="customerId">CustomerIds</param>
        Task<bool> AddSalesWriteAsync(SaleInfoDto model, long customerId);

        /// <summary>
        /// Add VisitOrAction
        /// </summary>
        /// <param name="createDto">VisitOrActionResult</param>
        Task<IdModel> AddVisitOrActionInfoAsync(VisitOrActionBase createDto);

        /// <summary>
        /// Update VisitOrAction
        /// </summary>
        /// <param name="updateDto">VisitOrActionUpdateBase</param>
        /// <param name="id">VisitorActionId</param>
        Task<bool> UpdateVisitOrActionInfoAsync(VisitOrActionBase updateDto, long id);

        /// <summary>
        /// Get Of VisitOrAction List
        /// </summary>
        /// <param name="model">VisitOrActionQueryDto</param>
        /// <param name="queryPage">Parameters for the query</param>
        Task<List<VisitOrActionResult>> GetVisitOrActionListAsync(VisitOrActionQueryDto model, QueryPageParams queryPage);

        /// <summary>
        /// Add Reply
        /// </summary>
        /// <param name="model">ReplyDto</param>
        Task<VisitOrActiveReply> AddReplyAsync(ReplyDto model);

        /// <summary>
        /// Get of Visit And Active
        /// </summary>
        /// <param name="customerId">CustomerId</param>
        /// <param name="detailType">The VisitOrAction type</param>
        Task<VisitOrActionResult> GetVisitOrActionAsync(long customerId, CustomerVisitType detailType);
        /// <summary>
        /// Create key account customer
        /// </summary>
        /// <param name="createDto">Param object</param>
        Task<CustomerKvDto> CreateKvCustomerAsync(CustomerKvDto createDto);
        /// <summary>
        /// Update key account customer
        /// </summary>
        /// <param name="updateDto">Param object</param>
        /// <param name="id">CustomerId</param>
        Task<CustomerKvDto> UpdateKvCustomerAsync(CustomerKvDto updateDto, long id);
        /// <summary>
        /// Get key account customer detail info
        /// </summary>
        /// <param name="id">CustomerId</param>
        Task<CustomerKvDto> GetKvCustomerAsync(long id);
        /// <summary>
        /// Get key account list
        /// </summary>
        /// <param name="condition">ConditionGroup</param>
        /// <param name="pageParams">Parameters for the query</param>
        /// <param name="cancellationToken">Token used to cancel this request.</param>
        Task<PagedResultDto<CustomerKvListItemDto>> QueryKvCustomerListAsync(KvCustomerListQueryCondition condition,
            QueryPageParams pageParams, CancellationToken cancellationToken = default);
        /// <summary>
        /// Get VisitOrAction List
        /// </summary>
        /// <param name="empId">EmpId</param>
        /// <param name="custId">custId</param>
        /// <param name="selectDate">selectDate</param>
        /// <param name="pageParams">Parameters for the query</param>
        Task<PagedResultDto<VisitOrActionResult>> GetKvVisitListDtoAsync(long empId,long custId,System.DateTime selectDate, QueryPageParams pageParams);

        /// <summary>
        /// Get public code
        /// </summary>
        /// <param name="lovValuesQueryCondition">LovValuesQueryCondition</param>
        Task<LovTypeResultDto> QueryLovValuesAsync(LovValuesQueryCondition lovValuesQueryCondition=null);

        /// <summary>
        /// Get Employee of Kv customer
        /// </summary>
        /// <param name="condition">KaEmployeeQueryCondition</param>
        /// <param name="pageNo">Page index.default:【1】</param>
        /// <param name="pageSize">Size per page.default:【200】</param>
        Task<List<KaSalesmanDto>> QueryEmployeesAsync(KaEmployeeQueryCondition condition,
            int pageNo, int pageSize);

        /// <summary>
        /// Get if the key account customer has filled in the sales
        /// </summary>
        /// <param name="customerId">CustomerId</param>
        Task<bool> GetHasFilledSalesInfoAsync(long customerId);

        /// <summary>
        /// Clear reply list information
        /// </summary>
        /// <param name="customerId">CustomerId</param>
        Task<object> ClearReplyWithCustomerIdAsync(long customerId);

        /// <summary>
        /// Create potential customer
        /// </summary>
        /// <param name="createDto">Param object</param>
        Task<PotentialCustomerDto> CreatePotentialCustomerAsync(PotentialCustomerDto createDto);
        /// <summary>
        /// Get potential customer info
        /// </summary>
        /// <param name="id">Customer Id</param>
        Task<PotentialCustomerUpdateDto> GetPotentialCustomerAsync(long id);
        /// <summary>
        /// Create Food court customer
        /// </summary>
        /// <param name="createDto">Param object</param>
        Task<KaCondimentDto> CreateKaCondimentAsync(KaCondimentDto createDto);
        /// <summary>
        /// Get Food court customer info
        /// </summary>
        /// <param name="id">CustomerId</param>
        Task<KaCondimentDto> GetKaCondimentAsync(long id);
        /// <summary>
        /// Update Food court customer info
        /// </summary>
        /// <param name="id">CustomerId</param>
        /// <param name="updateDto">Param object</param>
        Task<KaCondimentDto> UpdateKaCondimentAsync(long id, KaCondimentDto updateDto);
        /// <summary>
        /// Create Hotel customer
        /// </summary>
        /// <param name="createDto">Param object</param>
        Task<KaCondimentDto> CreateKaHotelAsync(KaCondimentDto createDto);
        /// <summary>
        /// Get Hotel customer info
        /// </summary>
        /// <param name="id">CustomerId</param>
        Task<KaCondimentDto> GetKaHotelAsync(long id);
        /// <summary>
        /// Update Hotel customer info
        /// </summary>
        /// <param name="id">CustomerId</param>
        /// <param name="updateDto">Param object</param>
        Task<KaCondimentDto> UpdateKaHotelAsync(long id, KaCondimentDto updateDto);

        /// <summary>
        /// Get list of dynamic types of cooperative products related to the customer type
        /// </summary>
        /// <param name="type">KaCustomerType</param>
        /// <param name="cancellationToken">Token used to cancel this request.</param>
        Task<List<CooperationProductTypeDto>> QueryCooperationProductsAsync(KaCustomerType type, CancellationToken cancellationToken = default);
        /// <summary>
        /// Get sales volume photos in-stock photos
        /// </summary>
        /// <param name="id">CustomerId</param>
        Task<SalesStoreVolumeAndPhotosDto> GetAllSalesVolumeAndPhotosAsync(long id);
        /// <summary>
        /// Add or Update sales volume photos in-stock photos
        /// </summary>
        /// <param name="id">CustomerId</param>
        /// <param name="info">SalesStoreVolumeAndPhotosDto</param>
        Task<object> CreateOrUpdateAllSalesVolumeAndPhotosAsync(long id, SalesStoreVolumeAndPhotosDto info);
        /// <summary>
        /// Get store list of key accounts related to customer type and filter conditions
        /// </summary>
        /// <param name="input">Condition</param>
        /// <param name="pageParams">Parameters for the query</param>
        /// <param name="cancellationToken">Token used to cancel this request.</param>
        Task<PagedResultDto<SalesStoreListDto>> QuerySalesStoreListAsync(SalesStoreQueryCondition input,
            QueryPageParams pageParams, CancellationToken cancellationToken = default);

        /// <summary>
        /// Home page keyboard key customer's visits and events
        /// </summary>
        /// <param name="condition">Condition</param>
        /// <param name="pageParams">Parameters for the query</param>
        /// <param name="cancellationToken">Token used to cancel this request.</param>
        Task<PagedResultDto<KaCustomerVisitActiveSummaryDto>> QueryCustomerVisitActivesAsync(KaCustomerVisitActiveQueryCondition condition,
            QueryPageParams pageParams, CancellationToken cancellationToken = default);
        /// <summary>
        /// Get Visit and Active list
        /// </summary>
        /// <param name="model">VisitOrActionQueryDto</param>
        /// <param name="queryPage">Parameters for the query</param>
        Task<List<VisitOrActionResult>> QueryVisitActiveListAsync(VisitOrActionQueryDto model, QueryPageParams queryPage);

        /// <summary>
        /// Create consumption
        /// </summary>
        /// <param name="param">Param Object</param>
        Task<object> CreateConsumptionAsync(ConsumptionParam param);
        /// <summary>
        /// Update Consumption
        /// </summary>
        /// <param name="id">Consumption Id</param>
        /// <param name="param">Param Object</param>
        Task<object> UpdateConsumptionAsync(long id, ConsumptionParam param);
        /// <summary>
        /// Get Consumption detail info
        /// </summary>
        /// <param name="id">Consumption Id</param>
        Task<ConsumptionInfoDto> GetConsumptionAsync(long id);
        /// <summary>
        /// Get Consumption list
        /// </summary>
        /// <param name="condition">Condition</param>
        /// <param name="pageParams">Page Params</param>
        /// <param name="cancellationToken">Token used to cancel this request.</param>
        Task<PagedResultDto<ConsumptionInfoDto>> QueryConsumptionListAsync(ConsumptionListQueryCondition condition,
            QueryPageParams pageParams, CancellationToken cancellationToken = default);
        /// <summary>
        /// Get summary list of Consumption
        /// </summary>
        /// <param name="condition">Condition</param>
        /// <param name="pageParams">Page Params</param>
        /// <param name="cancellationToken">Token used to cancel this request.</param>
        Task<List<ConsumptionGroupInfoDto>> QueryConsumptionSummaryAsync(ConsumptionSummaryQueryCondition condition,
            QueryPageParams pageParams, CancellationToken cancellationToken = default);
        /// <summary>
        /// Get Consumption screen filter fields
        /// </summary>
        /// <param name="condition">ScreenCondition</param>
        /// <param name="cancellationToken">Token used to cancel this request.</param>
        Task<ConsumptionSelectItemDto> QueryConsumptionSelectItemAsync(ConsumptionSelectItemParam condition, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get subdivision of Consumption list
        /// </summary>
        /// <param name="condtion">Condition</param>
        /// <param name="pageParams">Page Params</param>
        /// <param name="cancellationToken">Token used to cancel this request.</param>
        Task<PagedResultDto<ConsumptionCategoryDto>> QueryConsumptionCategoryListAsync(ConsumptionCategoryQueryCondition condtion, QueryPageParams pageParams, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get Customer cooperation product
        /// </summary>
        /// <param name="custId">CustomerId</param>
        Task<List<Kacustomerconsprod>> QueryCommerceCustomerCooperationsAsync(long custId=0);
        /// <summary>
        /// Create Customer cooperation product
        /// </summary>
        /// <param name="param">Customer cooperation product</param>
        Task<object> CreateCommerceCustomerAsync(CommerceCustomerDto param);
        /// <summary>
        /// Update Staff information for business customers(Commerce)
        /// </summary>
        /// <param name="customerId">CustomerId</param>
        /// <param name="param">Customer cooperation product</param>
        Task<object> UpdateCommerceCustomerAsync(long customerId, CommerceCustomerDto param);
        /// <summary>
        /// Get Staff information for business customers(Commerce)
        /// </summary>
        /// <param name="customerId">CustomerId</param>
        Task<CommerceCustomerDto> GetCommerceCustomerAsync(long customerId);

        /// <summary>
        /// Query Employee Personnel info list.
        /// </summary>
        /// <param name="condition">Query Condition.</param>
        /// <param name="queryPageParams">The QueryPage.</param>
        /// <param name="cancellationToken">Token used to cancel this request.</param>
        Task<PagedResultDto<PersonnelListItemDto>> QueryEmployeePersonnelInfoListAsync(PersonnelListQueryCondition condition,
            QueryPageParams queryPageParams, CancellationToken cancellationToken = default);
    }
}
