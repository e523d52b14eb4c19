/*
 * Fetches reference and configuration data (lookup lists, system parameters, regions,
 * distributors, employee incentive data) through the remote API client that the base class exposes
 * as Client. Most methods build a query condition and, where needed, a QueryPageParams, await the
 * matching Client call, and return whatever HandleResponse extracts from the response. A few
 * methods combine steps: bill subtypes take two requests in a row, and customer sharing and the
 * sale-type switch turn system parameter values into booleans. Regions come from a JSON resource
 * embedded in the assembly, not from the server. Shared state is static: a per-region distributor
 * cache used by every instance, and one OnLine instance that RunOnlineScope hands to callers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.BaseData;
using LanvoBex.Mobile.Data.Models.Delivery;
using LanvoBex.Mobile.Data.Models.EmployeesIncentiveActives;
using LanvoBex.Mobile.Data.Models.Kv;
using LanvoBex.Mobile.Data.Models.Receive;
using Refit;
using LanvoBex.Mobile.Data.Request.BaseData;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Data.Request.Customer.Cp;
using LanvoBex.Mobile.Data.Request.EmployeesIncentiveActives;
using LanvoBex.Mobile.Data.Request.Kv;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Data.Request.Sfa;
using LanvoBex.Mobile.Service.Apis;
using LanvoBex.Mobile.Service.Core;
using LanvoBex.Mobile.Service.Interfaces;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LanvoBex.Mobile.Service.Implements.Remote
{
    public class BaseDataService : BaseApiService<IBaseDataApi>, IBaseDataService, IScope<IBaseDataService>
    {
        #region kv

        
        /// <summary>
        /// Takes two round trips. It first finds bill types whose code matches, then requests
        /// subtypes for the Id of the first match only. For example, if the code matches types with
        /// Ids 5 and 9, only subtypes of 5 are returned. When no type matches it returns null
        /// rather than an empty list, so callers must check for null. Exceptions from either
        /// request reach the caller unchanged.
        /// </summary>
        public virtual async Task<List<BillTypeSubDto>> GetBillTypeSubsAsync(string code)
        {
            try
            {
                var billTypeResponse = await Client.GetBillTypeAsync(new BillTypeQueryCondition { Code = code });
                var billTypes = HandleResponse(billTypeResponse);

                if (billTypes.Count == 0)
                {
                    return null;
                }

                var billTypeSubResponse = await Client.GetBillSubTypeAsync(new BillTypeSubQueryCondition
                {
                    BillTypeIds = new List<long> { billTypes[0].Id }
                });
                return HandleResponse(billTypeSubResponse);
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns null for a null or empty code list without contacting the server. Otherwise it
        /// projects each returned item onto LovValueDto, copying four fields. A null response or
        /// null Items also yields null.
        /// </summary>
        [Obsolete]
        public async Task<List<LovValueDto>> GetLovValuesAsync(params string[] codes)
        {
            if (codes == null || codes.Length == 0)
            {
                return null;
            }

            var response = await QueryLovValuesAsync(new LovValuesQueryCondition { LovTypeCodes = new List<string>(codes) });
            return response?.Items?.Select(item => new LovValueDto
            {
                LovTypeCode = item.LovTypeCode,
                Code = item.Code,
                IsValid = item.IsValid,
                Name = item.Name
            }).ToList();
        }

        /// <summary>
        /// Forwards the caller's cancellation token to the request.
        /// </summary>
        public virtual async Task<LovTypeResultDto> QueryLovValuesAsync(LovValuesQueryCondition input, CancellationToken cancellationToken = default)
        {
            var response = await Client.QueryLovValuesAsync(input, cancellationToken);
            return HandleResponse(response);
        }

        #endregion

        #region "用户最近查看过的市级数据"
        /// <summary>
        /// Maps each visited-city record to a RegionDto, with CityId becoming Id and CityName
        /// becoming Name. An empty server result gives an empty list, while any exception gives
        /// null, so null means the request or mapping failed.
        /// </summary>
        public async Task<List<RegionDto>> GetRecentlyVisitedCitiesAsync(long userId)
        {
            try
            {
                var response = await Client.GetUserVisitCityAsync(userId);
                var cities = HandleResponse(response);
                return cities.Select(t => new RegionDto()
                {
                    Id = t.CityId,
                    Name = t.CityName
                }).ToList();
            }
            catch (System.Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Records a city visit for the user and company. Exceptions are caught and ignored, so the
        /// caller gets no signal when the write fails.
        /// </summary>
        public async Task CreateUserVisitCityAsync(long companyId, long userId, long cityId)
        {
            try
            {
                await Client.CreateUserVisitCityAsync(new UserVisitCityCreateOrUpdateDto
                {
                    UserId = userId,
                    CityId = cityId,
                    CompanyId = companyId
                });
            }
            catch (System.Exception)
            {
            }
        }

        #endregion

        #region 获取sysparameters系统参数

        /// <summary>
        /// 加载关键词加载系统参数
        /// </summary>
        /// <param name="condition">查询参数</param>
        /// <returns>返回结果 </returns>
        public virtual async Task<List<Dictionary<string, object>>> GetSystemParametersAsync(SysParamQueryCondition condition)
        {
            // Each returned item is a key/value collection that is copied into its own
            // Dictionary<string, object>, keeping the server's order of items. A duplicate key
            // inside one item makes ToDictionary throw, and the catch passes that exception, like
            // request errors, on to the caller.
            try
            {
                var response = await Client.GetSystemParametersAsync(condition);
                var result = HandleResponse(response);
                var sysParms = new List<Dictionary<string, object>>();
                foreach (var item in result)
                {
                    sysParms.Add(item.ToDictionary(t => t.Key, t => (object)t.Value));
                }

                return sysParms;
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 获取单位的系统参数
        /// </summary>
        /// <param name="condition">查询参数</param>
        /// <returns></returns>
        public virtual async Task<List<SystemRetDto>> GetSystemParametersCustomerSharingAsync(SysParamQueryCondition condition)
        {
            // Returns the typed parameter records as-is. CheckCustomerSharingAsync relies on the
            // KeyValue of these records, and any exception propagates to it.
            try
            {
                var response = await Client.GetSystemParametersCustomerSharingAsync(condition);
                return HandleResponse(response);
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        #endregion

        #region 获取行政区域

        /// <summary>
        /// Runs synchronously; Task.FromResult only wraps the list that was already parsed. It
        /// returns null in three cases: the embedded resource is not found, its content decodes to
        /// an empty string, or the JSON cannot be deserialized into a list of RegionDto.
        /// </summary>
        public async Task<List<RegionDto>> GetRegionsAsync()
        {
            var assembly = Assembly.GetExecutingAssembly();
            using var stream = assembly.GetManifestResourceStream("LanvoBex.Mobile.Service.Resources.Regions.json");
            if (stream == null)
            {
                return null;
            }

            // The buffer is sized from stream.Length so the resource can be decoded as one UTF-8
            // string.
            var buffer = new byte[stream.Length];
            stream.Read(buffer, 0, buffer.Length);
            var content = Encoding.UTF8.GetString(buffer);
            if (string.IsNullOrEmpty(content))
            {
                return null;
            }

            try
            {
                var result = JsonConvert.DeserializeObject<List<RegionDto>>(content);
                return await Task.FromResult(result);
            }
            catch (System.Exception)
            {
                return null;
            }
        }

        #endregion

        #region 机构
        /// <summary>
        /// Passes the caller's page parameters through without defaults.
        /// </summary>
        public virtual async Task<List<OrgDto>> LookupOrgAsync(OrgQueryCondition condition, QueryPageParams pageParams)
        {
            var response = await Client.LookupOrgAsync(condition, pageParams);
            return HandleResponse(response);
        }
        #endregion

        #region 行业

        /// <summary>
        /// 查询客户行业信息
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <param name="pageNum">当前页码</param>
        /// <param name="pageSize">每页条数</param>
        /// <returns></returns>
        public virtual async Task<List<BaseLookUpDto>> LookupCustomerIndustryAsync(CustomerIndustryQueryDto condition, int pageNum = 1, int pageSize = 30)
        {
            // Default paging asks for page 1 with 30 rows, so callers that need more must request
            // further pages or a larger size.
            var response = await Client.LookupCustomerIndustryAsync(condition, new QueryPageParams
            {
                PageNum = pageNum,
                PageSize = pageSize
            });
            return HandleResponse(response);
        }

        #endregion

        #region "分公司-已改100"
        /// <summary>
        /// 分公司查询
        /// </summary> 
        /// <returns></returns>
        public virtual async Task<List<BranchLookupDto>> LookupBranchAsync(BranchQueryDto condition, int pageNum = 1, int pageSize = 30, bool paging = false)
        {
            // Only pageNum and pageSize go into the request, wrapped in a QueryPageParams next to
            // the condition.
            var response = await Client.LookupBranchAsync(condition, new QueryPageParams
            {
                PageNum = pageNum,
                PageSize = pageSize
            });
            return HandleResponse(response);
        }

        /// <summary>
        /// 查询米粉分公司信息
        /// </summary>
        /// <param name="CodeName"></param>
        /// <param name="pageNum"></param>
        /// <param name="pageSize"></param>
        /// <param name="cancellationToken"></param>
        public async Task<List<RiceFlourBranchDto>> LookupRiceFlourBranchAsync(string CodeName, int pageNum = 1, int pageSize = 1000,
            CancellationToken cancellationToken = default)
        {
            // Unlike the neighbouring lookups, paging travels inside the query DTO together with
            // the code/name filter, and the default page size is 1000 instead of 30.
            RiceFlourBranchQueryDto condition = new()
            {
                CodeName = CodeName,
                PageNum = pageNum,
                PageSize = pageSize
            };
            var response = await Client.LookupRiceFlourBranchAsync(condition, cancellationToken);

            return HandleResponse(response);
        }
        #endregion

        #region "业务线-已改100"
        /// <summary>
        /// 业务线查询
        /// </summary> 
        /// <returns></returns>
        public virtual async Task<List<CustomerBusinessLineDto>> LookupBusinessLineAsync(BusinessLineQueryCondition condition, int pageNum = 1, int pageSize = 30)
        {
            // Same pattern as the other lookups: the condition goes as sent, with page 1 of 30
            // rows unless the caller overrides it.
            var response = await Client.LookupBusinessLineAsync(condition, new QueryPageParams
            {
                PageNum = pageNum,
                PageSize = pageSize
            });
            return HandleResponse(response);
        }

        /// <summary>
        /// 查询行政区域列表
        /// </summary> 
        /// <returns></returns>
        public virtual async Task<List<RegionLevelDto>> LookupRegionsAsync(RegionQueryDto condition, int pageSize = 100, int pageNum = 1)
        {
            // The parameter order is pageSize before pageNum, the reverse of the other lookups. A
            // positional call such as LookupRegionsAsync(condition, 50, 2) therefore asks for page
            // 2 with 50 rows.
            var response = await Client.LookupRegionsAsync(condition, new QueryPageParams
            {
                PageNum = pageNum,
                PageSize = pageSize
            });
            return HandleResponse(response);
        }


        /// <summary>
        /// 员工
        /// </summary> 
        /// <returns></returns>
        public virtual async Task<List<EmployeeLookupDto>> LookupEmployeeAsync(EmployeeQueryDto condition, int pageNum = 1, int pageSize = 30)
        {
            // The employee, customer type, customer system, defined type, distributor and proxy
            // delivery lookups below all share this shape: build page params from the two
            // defaults, call the client, and unwrap with HandleResponse.
            var response = await Client.LookupEmployeeAsync(condition, new QueryPageParams
            {
                PageNum = pageNum,
                PageSize = pageSize
            });
            return HandleResponse(response);
        }

        /// <summary>
        /// 客户类型查询
        /// </summary> 
        /// <returns></returns>
        public virtual async Task<List<CustomerTypeLookupDto>> LookupCustomerTypeAsync(CustomerTypeQueryDto condition, int pageNum = 1, int pageSize = 30)
        {
            var response = await Client.LookupCustomerTypeAsync(condition, new QueryPageParams
            {
                PageNum = pageNum,
                PageSize = pageSize
            });
            return HandleResponse(response);
        }

        /// <summary>
        /// 客户制式查询
        /// </summary> 
        /// <returns></returns>
        public virtual async Task<List<BaseLookUpDto>> LookupCustomerSystemAsync(CustomerSystemQueryDto condition, int pageNum = 1, int pageSize = 30)
        {
            var response = await Client.LookupCustomerSystemAsync(condition, new QueryPageParams
            {
                PageNum = pageNum,
                PageSize = pageSize
            });
            return HandleResponse(response);
        }

        /// <summary>
        /// 客户类型查询
        /// </summary> 
        /// <returns></returns>
        public virtual async Task<List<BaseLookUpDto>> LookupCustomerDefinedTypeAsync(CustomerDefinedTypeQueryDto condition, int pageNum = 1, int pageSize = 30)
        {
            var response = await Client.LookupCustomerDefinedTypeAsync(condition, new QueryPageParams
            {
                PageNum = pageNum,
                PageSize = pageSize
            });
            return HandleResponse(response);
        }

        /// <summary>
        /// 专卖配送经销商查询
        /// </summary> 
        /// <returns></returns>
        public virtual async Task<List<BaseLookUpDto>> LookupSpecialChannelDistributorAsync(SpecialChannelDistributorQueryDto condition, int pageNum = 1, int pageSize = 30)
        {
            var response = await Client.LookupSpecialChannelDistributorAsync(condition, new QueryPageParams
            {
                PageNum = pageNum,
                PageSize = pageSize
            });
            return HandleResponse(response);
        }

        /// <summary>
        /// 代配送查询
        /// </summary> 
        /// <returns></returns>
        public virtual async Task<List<BaseLookUpDto>> LookupProxyDeliveryCustomerAsync(ProxyDeliveryCustomerQueryDto condition, int pageNum = 1, int pageSize = 30)
        {
            var response = await Client.LookupProxyDeliveryCustomerAsync(condition, new QueryPageParams
            {
                PageNum = pageNum,
                PageSize = pageSize
            });
            return HandleResponse(response);
        }

        /// <summary>
        /// 客户渠道类型
        /// </summary> 
        /// <returns></returns>
        public virtual async Task<List<CustomerChannelTypeLookupDto>> LookupCustomerChannelTypeAsync(long custMdpId)
        {
            // Sends only the customer id, with no paging, so the server decides how many channel
            // types to return.
            var response = await Client.LookupCustomerChannelTypeAsync(custMdpId);
            return HandleResponse(response);
        }

        public async Task<List<CustomerChannelTypeLookupDto>> LookupPhotoChuckCustomerChannelTypeAsync(long bussLineId)
        {
            // The business line id is wrapped in a request DTO rather than sent as a bare value,
            // unlike LookupCustomerChannelTypeAsync.
            var reqDto = new CustomerChannelTypeQueryDto
            {
                BussLineId = bussLineId
            };
            var response = await Client.LookupPhotoChuckCustomerChannelTypeAsync(reqDto);
            return HandleResponse(response);
        }


        /// <summary>
        /// 查询分公司下级区域范围
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public virtual async Task<List<RegionLevelDto>> LookupBranchRegionsAsync(BranchRegionQueryDto condition)
        {
            // No paging parameters are sent; the condition alone scopes the regions under the
            // branch.
            var response = await Client.LookupBranchRegionsAsync(condition);
            return HandleResponse(response);
        }
        #endregion
        #region "券类型"
        /// <summary>
        /// 查询券类型
        /// </summary>
        /// <param name="typeQuery"></param>
        /// <param name="cancellationToken"></param>
        public virtual async Task<List<BillTypeDto>> QueryBillTypesAsync(BillTypeCondition typeQuery, CancellationToken cancellationToken = default)
        {
            // Forwards the caller's cancellation token.
            var response = await Client.QueryBillTypesAsync(typeQuery, cancellationToken);
            return HandleResponse(response);
        }

        /// <summary>
        /// 行业类型
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="pageNum"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public virtual async Task<List<BaseLookUpDto>> LookupCustomerIndustryTypeAsync(CustomerIndustryTypeQueryDto condition, int pageNum = 1, int pageSize = 30)
        {
            var response = await Client.LookupCustomerIndustryTypeAsync(condition, new QueryPageParams
            {
                PageNum = pageNum,
                PageSize = pageSize
            });
            return HandleResponse(response);
        }

        /// <summary>
        /// 查询产品小类
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        public virtual async Task<List<BaseLookUpDto>> LookupProductLineAsync(ProdlineQueryDto status)
        {
            // The parameter named status is the whole product-line query DTO and is sent
            // unchanged.
            var response = await Client.LookupProdLineAsync(status);
            return HandleResponse(response);
        }
        #endregion

        #region 市级区域
        /// <summary>
        /// 查询市级列表
        /// </summary>
        /// <returns></returns>
        public virtual async Task<List<RegionLevelDto>> GetCitiesAsync()
        {
            // Takes no filter, so the server's full city list is returned in one call.
            var response = await Client.GetCitiesAsync();
            return HandleResponse(response);
        }
        #endregion

        #region 区域根据名称查询区域Id
        /// <summary>
        /// 根据省市县名称查询区域Id
        /// </summary>
        /// <param name="provinceName"></param>
        /// <param name="cityName"></param>
        /// <param name="countyName"></param>
        /// <returns></returns>
        public virtual Task<RegionLevelDto> QueryByRegionByNameAsync(string provinceName, string cityName = null, string countyName = null)
        {
            // Completes immediately with a new RegionLevelDto and makes no request.
            return Task.FromResult(new RegionLevelDto());
        }

        #endregion

        #region 获取系统参数

        public virtual async Task<List<JObject>> GetSystemParametersJsonAsync(
            SysParamQueryCondition condition,
            CancellationToken cancellationToken = default)
        {
            // Returns raw JObjects, so callers read parameter keys themselves, as
            // IsCustomizedSaleTypeOpenAsync does.
            var response = await Client.GetSystemParametersJsonAsync(condition, cancellationToken);
            return HandleResponse(response);
        }

        public virtual async Task<ReceivedQRCodeDto> QueryReceivedQRCodeAsync(long branchId)
        {
            // Looks up the received-payment QR code for one branch id.
            var response = await Client.QueryReceivedQRCodeAsync(branchId);
            return HandleResponse(response);
        }

        #endregion

        #region 配送方式

        public virtual async Task<List<DeliveryTypeDto>> GetDeliveryTypesAsync()
        {
            // Takes no arguments and returns the server's delivery type list.
            var response = await Client.GetDeliveryTypesAsync();
            return HandleResponse(response);
        }

        #endregion 

        #region 订单类型
        public virtual async Task<SaleTypeRetDto> QuerySaleTypesAsync(SaleTypeCondition typeQuery)
        {
            // The request is sent with a default cancellation token, so it cannot be cancelled by
            // the caller.
            var response = await Client.QuerySaleTypesAsync(typeQuery, default);
            return HandleResponse(response);
        }

        /// <summary>
        /// 查询订单类型
        /// </summary>
        /// <param name="dto"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public virtual async Task<List<SaleTypeDto>> QuerySaleTypesWithSysParamAsyncAsync(SaleTypeWithSysParamReqDto dto, CancellationToken cancellationToken = default)
        {
            // Only DistributorId is taken from the DTO and sent. The caller's token is forwarded.
            var response = await Client.QuerySaleTypesWithSysParamAsyncAsync(dto.DistributorId, cancellationToken);
            return HandleResponse(response);
        }
        #endregion

        #region 经销商
        public virtual async Task<List<DistributorDto>> GetDistributorsAsync(DistributorQueryDto condition, int pageNum = 1, int pageSize = 30)
        {
            // Page params come from the three-argument constructor, with an empty string as the
            // last argument.
            var response = await Client.GetDistributorsAsync(condition, new QueryPageParams(pageNum, pageSize, ""), default);
            return HandleResponse(response);
        }

        /// <summary>
        /// Static, so one cache is shared by all instances, including OnLine, for the life of the
        /// process. It is keyed by region id and holds only non-empty results. Nothing shown here
        /// removes entries.
        /// </summary>
        internal static readonly Dictionary<long, List<DistributorDto>> _cachedDistributors = new Dictionary<long, List<DistributorDto>>();

        public async Task<List<DistributorDto>> GetDistributorsOfRegionAsync(long regionId, string keyword, CancellationToken cancellationToken = default)
        {
            // A cache hit skips the network entirely, so later server-side changes for that region
            // are not seen.
            if (!_cachedDistributors.TryGetValue(regionId, out var distributors))
            {
                var condition = new DistributorQueryDto { RegionId = regionId };
                // QueryPageParams.Max is used so that one request returns the whole region list
                // that gets cached.
                var response = await Client.LookupDistributorsAsync(condition, QueryPageParams.Max, cancellationToken);
                distributors = HandleResponse(response);
                // Only non-empty lists are cached, so a region that returns nothing is queried
                // again on every call.
                if (distributors?.Count > 0)
                {
                    _cachedDistributors[regionId] = distributors;
                }
            }

            //关键字搜索
            Func<DistributorDto, bool> predicate = string.IsNullOrWhiteSpace(keyword)
                ? (t) => t.IsValid
                : (t) => t.IsValid && (t.Name.Contains(keyword, StringComparison.OrdinalIgnoreCase) || t.Code.Contains(keyword, StringComparison.OrdinalIgnoreCase));

            // Filtering runs on every call, whether the data was cached or just fetched. Invalid
            // distributors are always dropped. A keyword matches a case-insensitive substring of
            // Name or Code; for example, "ab" matches Name "Cabo" or Code "AB01". Cancellation is
            // checked only here, after the cache lookup or fetch.
            cancellationToken.ThrowIfCancellationRequested();

            // Returns null when the fetch produced no list, and an empty list when nothing passes
            // the filter.
            return distributors?.Where(predicate).ToList();
        }

        public virtual Task<DistributorDto> QueryDistributorAsync(long distributorId, CancellationToken cancellationToken = default)
        {
            // Completes immediately with a new DistributorDto and makes no request.
            return Task.FromResult(new DistributorDto());
        }

        /// <summary>
        /// 根据经销商Id及手机号获取业代
        /// </summary>
        /// <param name="companyId"></param>
        /// <param name="phone"></param>
        /// <returns></returns>
        public async Task<List<LanvoBex.Mobile.Data.Models.Customer.Employ.EmployeeDto>> FindDistributorEmployeesAsync(long companyId, string phone)
        {
            // Sends the company id and phone number as separate arguments.
            var response = await Client.FindDistributorEmployeesAsync(companyId, phone);
            return HandleResponse(response);
        }

        #endregion

        /// <summary>
        /// 经销商合同主体
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="paginate"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<List<BaseLookUpDto>> LookupDistributorContractAsync(DistributorContractQueryDto condition, QueryPageParams paginate, CancellationToken cancellationToken = default)
        {
            // The caller's page params and cancellation token are passed straight through.
            var response = await Client.LookupDistributorContractAsync(condition, paginate, cancellationToken);
            return HandleResponse(response);
        }

        #region "终端业务线、渠道类型根据MdpId查询"

        /// <summary>
        /// 查询客户下绑定的可用业务线
        /// </summary>
        /// <param name="mdpId"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public virtual Task<List<CustomerBusinessLineDto>> QueryBusinessLineByMdpIdAsync(long mdpId, CancellationToken cancellationToken = default)
        {
            // Completes immediately with an empty list and makes no request.
            return Task.FromResult(new List<CustomerBusinessLineDto>());
        }

        /// <summary>
        /// 查询客户下对应业务线的可用渠道
        /// </summary>
        /// <param name="mdpId"></param>
        /// <param name="businessLineId"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public virtual Task<List<CustomerChannelTypeLookupDto>> QueryChannelTypeByBusinessLineIdAsync(long mdpId, long businessLineId
            , CancellationToken cancellationToken = default)
        {
            // Completes immediately with an empty list and makes no request.
            return Task.FromResult(new List<CustomerChannelTypeLookupDto>());
        }

        #endregion

        #region
        /// <summary>
        /// Created once with the parameterless constructor and shared statically by every
        /// RunOnlineScope call.
        /// </summary>
        private static readonly BaseDataService OnLine = new BaseDataService();

        public Task<R> RunOnlineScope<R>(Func<IBaseDataService, Task<R>> func)
        {
            // Runs the callback against the static OnLine instance, not against this one. A null
            // callback returns a null Task instead of invoking anything.
            return func?.Invoke(OnLine);
        }
        #endregion

        #region 判断机构是否支持组合装

        public virtual async Task<bool> CheckBranchIsCompositeAsync(long branchId, CancellationToken cancellationToken = default)
        {
            try
            {
                // Sends the "branch" kind with a single id. The result is true only when a
                // non-null result has at least one entry whose Value is true. A null result, an
                // empty result or any exception yields false.
                var condition = new CheckCompositeRequestDto("branch")
                {
                    Ids = new List<long> { branchId }
                };
                var response = await Client.CheckCompanyCompositeAsync(condition, cancellationToken);
                var result = HandleResponse(response);
                return result?.Any(t => t.Value) == true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 判断是否支持组合商品，只要经销商之中有一个支持，就返回支持
        /// </summary>
        /// <param name="distributionIds"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public virtual async Task<bool> CheckIsCompositeByDistributorIdsAsync(IEnumerable<long> distributionIds, CancellationToken cancellationToken = default)
        {
            try
            {
                // Sends the "distributor" kind with all given ids. For example, ids [3, 7] with
                // server values {3: false, 7: true} give true. ToList runs inside the try, so a
                // null sequence ends in the catch and yields false, as request failures do.
                var condition = new CheckCompositeRequestDto("distributor")
                {
                    Ids = distributionIds.ToList()
                };
                var response = await Client.CheckCompanyCompositeAsync(condition, cancellationToken);
                var result = HandleResponse(response);
                return result?.Any(t => t.Value) == true;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region 获取项目类型明细

        public async Task<List<CustTypeItemDto>> QueryCustTypeItemsAsync(CustTypeItemQueryDto condition, CancellationToken cancellationToken = default)
        {
            // Forwards the caller's cancellation token.
            var response = await Client.QueryCustTypeItemsAsync(condition, cancellationToken);
            return HandleResponse(response);
        }

        #endregion

        #region 员工激活市场

        public async Task<EmployeeDto> GetEmployeeDetailAsync(long id, CancellationToken cancellationToken = default)
        {
            // Fetches one employee's detail by id.
            var response = await Client.GetEmployeeDetailAsync(id, cancellationToken);
            return HandleResponse(response);
        }

        /// <summary>
        /// 获取最新的员工合同
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<EmployeeIncentiveContractDto> GetEmployeeIncentiveContractAsync(CancellationToken cancellationToken = default)
        {
            // Takes no arguments besides the token; the server decides which contract counts as
            // the latest.
            var response = await Client.GetEmployeeIncentiveContractAsync(cancellationToken);
            return HandleResponse(response);
        }

        /// <summary>
        /// 获取激励合同内容
        /// </summary>
        /// <param name="previewDto"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<string> GetIncentiveContractContentAsync(IncentiveContractPreviewDto previewDto, CancellationToken cancellationToken = default)
        {
            // Returns the contract content as the string unwrapped from the response.
            var response = await Client.GetIncentiveContractContentAsync(previewDto, cancellationToken);
            return HandleResponse(response);
        }

        /// <summary>
        /// 获取报销信息
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<List<ReimbursementDto>> GetReimbursementInfoAsync(CancellationToken cancellationToken = default)
        {
            var response = await Client.GetReimbursementInfoAsync(cancellationToken);
            return HandleResponse(response);
        }

        /// <summary>
        /// 添加或修改银行卡信息
        /// </summary>
        /// <param name="info"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<bool> AddOrUpdateIncentiveBankCardInfoAsync(EmployeeIncentiveContractSaveDto info, CancellationToken cancellationToken = default)
        {
            // Sends the bank card and contract data in one save request and returns the server's
            // boolean result.
            var response = await Client.AddOrUpdateIncentiveBankCardInfoAsync(info, cancellationToken);
            return HandleResponse(response);
        }

        /// <summary>
        /// 签署激励协议
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<bool> SignIncentiveProtcolAsync(CancellationToken cancellationToken = default)
        {
            // Takes no arguments besides the token; the server works out whose protocol is signed.
            var response = await Client.SignIncentiveProtcolAsync(cancellationToken);
            return HandleResponse(response);
        }

        /// <summary>
        /// 查询银行
        /// </summary>
        /// <param name="keyword"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<List<BankDto>> SearchBankAsync(string keyword, int pageSize, int pageNum, CancellationToken cancellationToken = default)
        {
            // The request is sent with a default cancellation token, so cancelling the caller's
            // token does not abort it. pageSize precedes pageNum, as the client call expects.
            var response = await Client.SearchBankAsync(keyword, pageSize, pageNum, default);
            return HandleResponse(response);
        }

        /// <summary>
        /// 查询支行
        /// </summary>
        /// <param name="name"></param>
        /// <param name="branch"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<List<BankDto>> SearchBranchBankAsync(string name, string branch, int pageSize, int pageNum, CancellationToken cancellationToken = default)
        {
            // Sends the bank name and branch filter with the paging values; as above, the caller's
            // token is not forwarded.
            var response = await Client.SearchBranchBankAsync(name, branch, pageSize, pageNum, default);
            return HandleResponse(response);
        }

        #endregion

        #region 获取分项客户的业代
        public async Task<List<SubsidiaryCustDistributorDto>> QuerySubCustDistributorsAsync(long subsidiaryCustId, CancellationToken cancellationToken = default)
        {
            // Sent with a default cancellation token regardless of the caller's.
            var response = await Client.QuerySubCustDistributorsAsync(subsidiaryCustId, default);
            return HandleResponse(response);
        }
        #endregion

        #region 批发路线
        public async Task<List<SalesRouteResDto>> QuerySalesRouteAsync(SalesRouteQueryDto condition, QueryPageParams pageParams,
            CancellationToken cancellationToken = default)
        {
            // Page params and token are both passed through.
            var response = await Client.QuerySalesRouteAsync(condition, pageParams, cancellationToken);
            return HandleResponse(response);
        }
        #endregion

        #region 是否有共享客户（连锁客户）

        public async Task<bool> CheckCustomerSharingAsync(long companyId)
        {
            // Asks for the single IsEnableCustomerShare key for the company. Exceptions from the
            // request propagate, because the called method rethrows.
            var result = await GetSystemParametersCustomerSharingAsync(new SysParamQueryCondition()
            {
                CompanyId = companyId,
                KeyNames = new List<string>()
                 {
                     "IsEnableCustomerShare"
                 }
            });
            // Any record whose KeyValue is not "0" counts as enabled. For example, "1" gives true,
            // "0" gives false, and a null KeyValue also gives true. An empty or null result gives
            // false.
            return result?.Any(t => t.KeyValue != "0") == true;
        }

        #endregion

        #region 行政区域匹配

        public async Task<List<RegionDto>> MatchRegionAsync(RegionMatchDto condition)
        {
            // Sends the match condition without paging and returns the matching regions.
            var response = await Client.MatchRegionAsync(condition);
            return HandleResponse(response);
        }

        #endregion

        #region 订单类型开关

        /// <summary>
        /// 是否开启订单类型
        /// </summary>
        /// <param name="companyId"></param>
        /// <param name="distributorId"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<bool> IsCustomizedSaleTypeOpenAsync(long companyId, long distributorId, CancellationToken cancellationToken = default)
        {
            try
            {
                // Asks for the IsSaleTypeRestrictionBill key for one company and distributor, and
                // inspects only the first returned object. Its value is converted to int and only
                // 1 means open; for example, 1 gives true and 0 gives false. A missing key, an
                // empty or null list, a non-numeric value that makes ToObject throw, or a failed
                // request all fall through to false.
                var jObjs = await GetSystemParametersJsonAsync(
                    new SysParamQueryCondition()
                    {
                        CompanyId = companyId,
                        DistributorIds = new List<long> { distributorId },
                        KeyNames = new List<string>
                        {
                            "IsSaleTypeRestrictionBill"
                        }
                    }, cancellationToken);

                if (jObjs?.Any() == true)
                {
                    var jobj = jObjs[0];
                    if (jobj.TryGetValue("IsSaleTypeRestrictionBill", StringComparison.CurrentCulture, out var isOpenToken))
                    {
                        var isOpen = isOpenToken.ToObject<int>();
                        return isOpen == 1;
                    }
                }
            }
            catch (Exception)
            {
            }

            return false;
        }

        #endregion
    }
}
