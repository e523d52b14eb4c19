/*
 * Partial customer application service members that read terminal links, standard-customer
 * extension rows, addresses, employees and branch channel relations from the local SQLite store
 * through _dbContext, or pass the work to _customerService and _visitPlanScheduleService. Async
 * methods either await table queries directly or run synchronous connection work inside
 * RunInTransactionAsync, where the callback writes its result into a captured local read after the
 * await. QueryStdTerminalCustomerAddress and CreateOrUpdateVisitPlan take a caller-supplied
 * SQLiteConnection instead of using _dbContext.
 */
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Account;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Customer.Cp;
using LanvoBex.Mobile.Data.Models.Customer.Employ;
using LanvoBex.Mobile.Data.Models.Visit;
using LanvoBex.Mobile.Stores.Dto;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Stores.Service;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace LanvoBex.Mobile.Stores.AppService
{
    /// <summary>
    /// 客户应用服务
    /// </summary>
    public partial class CustomerAppService
    {
        /// <summary>
        /// 检查是否坐标修改
        /// </summary>
        /// <typeparam name="TEntity"></typeparam>
        /// <param name="entity"></param>
        /// <param name="latitude">纬度</param>
        /// <param name="longitude">经度</param>
        /// <returns></returns>
        private static bool DetectGeolocationChange<TEntity>(TEntity entity, double latitude, double longitude)
            where TEntity : IHasGeolocation, IEntity<long>
        {
            // Any nonzero difference counts as a change, with no tolerance: a stored 31.2 against
            // 31.2000001 returns true. Latitude is checked first, and longitude only when latitude
            // matches exactly.
            if (Math.Abs(entity.Latitude - latitude) > 0)
            {
                return true;
            }
            else if (Math.Abs(entity.Longitude - longitude) > 0)
            {
                return true;
            }
            return false;
        }

        public async Task<List<long>> GetTerminalIdsAsync(long customerId)
        {
            // Only valid extension rows are kept, and each row's CustomerId is a terminal linked
            // to the standard customer, so an unknown id yields an empty list.
            var stdCusts = await _dbContext.Table<CustomerStdExtEntity>().Where(t => t.StdCustId == customerId && t.IsValid).ToListAsync();
            return stdCusts.Select(s => s.CustomerId).ToList();
        }

        public async Task<List<CustomerStdExtDto>> GetCustomerStdExtListAsync(long stdCustId)
        {
            // Unlike GetTerminalIdsAsync this does not filter on IsValid, so invalid links are
            // returned too, with IsValid copied into each DTO.
            var exts = await _dbContext.Table<CustomerStdExtEntity>().Where(t => t.StdCustId == stdCustId).ToListAsync();
            var dtos = exts.Select(t => new CustomerStdExtDto
            {
                Id = t.Id,
                CustId = t.CustomerId,
                BranchId = t.BranchId,
                CompanyId = t.CompanyId,
                DistributorId = t.DistributorId,
                StdCustId = t.StdCustId,
                IsValid = t.IsValid,
                IsWelnoto = t.IsWelnoto,
                CustomerCode = t.CustomerCode,
                CustomerName = t.CustomerName,
                CustTypeId = t.CustTypeId
            }).ToList();
            return dtos;
        }

        /// <summary>
        /// 未签退客户
        /// </summary>
        /// <param name="businessLineId">业务线</param>
        /// <param name="channelTypeCodes">渠道编码</param>
        /// <returns></returns>
        public async Task<List<SignInQueryRetDto>> GetNotSignOutCustomersAsync(long businessLineId, params string[] channelTypeCodes)
        {
            // With no codes passed, params gives an empty array and an empty list goes to the
            // service; the third argument is always null here.
            var results = await _customerService.GetNotSignOutCustomersAsync(businessLineId, channelTypeCodes.ToList(), null);
            return results;
        }

        public void CreateOrUpdateVisitPlan(SQLiteConnection conn, List<VisitPlanScheduleEntity> visitPlans, CancellationToken cancellationToken = default)
        {
            // Runs synchronously on the caller's connection; the null and false arguments are
            // fixed, so only the plans and token vary between calls.
            _visitPlanScheduleService.Initialize(conn, visitPlans, null, false, cancellationToken);
        }

        /// <summary>
        /// 通过Id查询餐饮客户
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Task<ListItemDto> QueryCpCustomerItemByIdAsync(long id, CancellationToken cancellationToken = default)
        {
            return _customerService.QueryCpCustomerItemByIdAsync(id, cancellationToken);
        }

        public Task<CustomerQueryRetDto> QueryFbCustomerItemByIdAsync(long id, CancellationToken cancellationToken = default)
        {
            return _customerService.QueryFbCustomerItemByIdAsync(id, cancellationToken);
        }

        public async Task<List<EmployeeDto>> QueryEmployeesByCustomerIdAsync(long customerId, CancellationToken cancellationToken = default)
        {
            // The transaction callback assigns this captured local, so the value returned after
            // the await is whatever the query produced inside the transaction.
            List<EmployeeDto> result = default;
            var context = _dbContext;
            await context.RunInTransactionAsync(connection => result = connection.QueryEmployeesByCustomerId(customerId));
            return result;
        }

        private List<StdCustomerAddressDto> QueryStdTerminalCustomerAddress(SQLiteConnection connection, CustomerAddressTypeEnum addressType, List<long> stdCustomerIds, bool limitOne = false)
        {
            // Null and empty input both return null rather than an empty list, so callers must
            // check for null; this also avoids building an empty IN () clause.
            if (stdCustomerIds == null || !stdCustomerIds.Any())
                return null;

            // Argument order must match the placeholders: std.IsValid, one per id,
            // address.IsValid, then AddressType. For ids [5, 9], args become [1, 5, 9, 1,
            // (int)addressType].
            var args = stdCustomerIds.Cast<object>().ToList();
            args.Insert(0, 1);
            args.Add(1);
            args.Add((int)addressType);

            var sb = $"select std.StdCustId, address.Id,address.RegionId,address.CustId,address.AddressType,address.Address,address.Remark,address.Contactor,address.Telephone,address.IsValid from customer_address as address inner join customer_std_ext as std on std.IsValid = ? and std.StdCustId in ({string.Join(",", stdCustomerIds.Select(c => "?"))}) and std.CustomerId = address.CustId where address.IsValid = ? and address.AddressType = ?";
            if (limitOne)
            {
                // In SQLite, grouping keeps one row per StdCustId and takes the non-aggregated
                // address columns from one row of that group, with no ordering guarantee.
                sb = $"{sb} group by std.StdCustId";
            }
            var result = connection.Query<StdCustomerAddressDto>(sb, args.ToArray());
            return result;
        }

        /// <summary>
        /// 查询是否存在特定通路的户头
        /// </summary>
        /// <param name="bussinessId"></param>
        /// <param name="branchId"></param>
        /// <returns></returns>
        public async Task<bool> QuerySpecialChannelDistributorAsync(long bussinessId, long branchId)
        {
            // Set inside the transaction callback; it stays 0 when the branch has no positive
            // SrcMdpId, which makes the result false.
            int count = 0;
            await _dbContext.RunInTransactionAsync(context =>
              {
                  // A missing branch, a disabled branch and a missing contract distributor each
                  // throw CaltaRo1Exception instead of returning false.
                  var branch = context.GetEntity<BranchEntity>(branchId);
                  if (branch == null)
                  {
                      throw new CaltaRo1Exception($"户头{branchId}不存在");
                  }
                  if (!branch.IsValid)
                  {
                      throw new CaltaRo1Exception($"户头{branch.Name}（{branch.Code}）被已被禁用。");
                  }

                  var contractDistributor = context.GetEntity<DistributorContractEntity>(branch.DistributorContractId);
                  if (contractDistributor == null)
                  {
                      throw new CaltaRo1Exception($"签约经销商{branch.DistributorContractId}不存在");
                  }

                  // A relation must match the business line, the branch's SrcMdpId, one of the two
                  // MdpCustType codes and distribution channel 01; any single match makes the
                  // result true.
                  if (branch.SrcMdpId > 0)
                  {
                      //户头可用
                      var rels = context.Where<BranchBusinessLineRelEntity>(t => t.BussLineId == bussinessId
                             && t.CustMdpId == branch.SrcMdpId
                             && (t.MdpCustType == "17258" || t.MdpCustType == "132")
                             && t.DistributionChannel == "01");
                      // Only existence matters, because the count is reduced to count > 0 on
                      // return.
                      count = rels.Count();
                  }
              });
            return count > 0;
        }

        internal static TOut Apply<TIn, TOut>(TIn input, Func<TIn, TOut> asFunc)
        {
            // Calls asFunc once with input and returns its result, so a value can be transformed
            // inline inside an expression.
            return asFunc(input);
        }
    }
}
