using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Interface;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Account;
using LanvoBex.Mobile.Data.Models.Author;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Customer.Cp;
using LanvoBex.Mobile.Data.Models.Customer.Employ;
using LanvoBex.Mobile.Data.Models.Customer.Std;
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
            // Any non-zero difference counts as a change; there is no tolerance. For example,
            // 31.2300001 vs 31.23 returns true, and a NaN coordinate never registers a change.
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
            // Only valid std-ext rows are returned, while GetCustomerStdExtListAsync below returns
            // invalid rows too.
            var stdCusts = await _dbContext.Table<CustomerStdExtEntity>().Where(t => t.StdCustId == customerId && t.IsValid).ToListAsync();
            return stdCusts.Select(s => s.CustomerId).ToList();
        }

        public async Task<List<CustomerStdExtDto>> GetCustomerStdExtListAsync(long stdCustId)
        {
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
            // The params array becomes a list. Calling with no codes passes an empty list, not
            // null.
            var results = await _customerService.GetNotSignOutCustomersAsync(businessLineId, channelTypeCodes.ToList(), null);
            return results;
        }

        public void CreateOrUpdate(SQLiteConnection conn, List<CustomerEntity> customerEntities, CancellationToken cancellationToken = default)
        {
            _customerService.Initialize(conn, customerEntities, null, false, cancellationToken);

            // Customers that still have unuploaded local data are dropped before the detail rows
            // are refreshed, so local edits to their Cp/Fb details are not overwritten. The
            // Initialize call above runs before this filter and receives the full list.
            var customerIds = conn.GetUnUploadCustIds();
            if (customerIds?.Count > 0)
                customerEntities = customerEntities.Where(r => !customerIds.Contains(r.Id)).ToList();
            customerEntities.GroupBy(r => r.BussLineId)
                .ToDictionary(r => r.Key, r => r.ToList())
                .ForEach(item =>
                {
                    // ToDictionary throws on a duplicate Id, so each business-line group must hold
                    // at most one entity per customer Id.
                    var customerChannelEntities = item.Value.ToDictionary(r => r.Id);
                    var customerIdList = customerChannelEntities.Select(r => r.Key).ToList();
                    //餐饮-特通,重点客户合同（通路）
                    if (item.Key == 100000041L)
                    {
                        // Only detail rows that already exist are refreshed. Rows are never
                        // inserted here, and a customer with no detail row is left without one.
                        var cateringChannelEntities = conn.GetEntitiesByIds<CustomerCpDetailEntity>(customerIdList);
                        foreach (var customerCpDetailEntity in cateringChannelEntities)
                        {
                            // This lookup always succeeds because the detail rows were fetched by
                            // exactly these dictionary keys.
                            var customerChannelEntity = customerChannelEntities[customerCpDetailEntity.Id];
                            customerCpDetailEntity.Name = customerChannelEntity.Name;
                            customerCpDetailEntity.Code = customerChannelEntity.Code;
                            customerCpDetailEntity.Address = customerChannelEntity.Address;
                            customerCpDetailEntity.Longitude = customerChannelEntity.Longitude;
                            customerCpDetailEntity.Latitude = customerChannelEntity.Latitude;
                            customerCpDetailEntity.IsWelnoto = customerChannelEntity.IsWelnoto;
                            customerCpDetailEntity.BranchId = customerChannelEntity.BranchId;
                            customerCpDetailEntity.CustChannelTypeId = customerChannelEntity.CustChannelTypeId;
                            customerCpDetailEntity.CustTypeId = customerChannelEntity.CustTypeId;
                            customerCpDetailEntity.CustGroupId = customerChannelEntity.CustGroupId;
                            customerCpDetailEntity.BussLineId = customerChannelEntity.BussLineId;
                            customerCpDetailEntity.SourceSysType = customerChannelEntity.SourceSysType;
                            customerCpDetailEntity.Contactor = customerChannelEntity.Contactor;
                            customerCpDetailEntity.RegionId = customerChannelEntity.RegionId;
                            customerCpDetailEntity.RegionFullPath = customerChannelEntity.RegionFullPath;
                            customerCpDetailEntity.RegionFullName = customerChannelEntity.RegionFullName;
                            customerCpDetailEntity.CustomerSystemId = customerChannelEntity.CustomerSystemId;
                            customerCpDetailEntity.StdCustId = customerChannelEntity.StdCustId;
                            customerCpDetailEntity.CompanyId = customerChannelEntity.CompanyId;
                            customerCpDetailEntity.DistributorId = customerChannelEntity.DistributorId;
                            customerCpDetailEntity.DistributorContractId = customerChannelEntity.DistributorContractId;
                            customerCpDetailEntity.CustomerLevelId = customerChannelEntity.CustomerLevelId;
                            customerCpDetailEntity.IsGold = customerChannelEntity.IsGold;
                            customerCpDetailEntity.Status = customerChannelEntity.Status;
                            customerCpDetailEntity.GeoHashCode = customerChannelEntity.GeoHashCode;
                            // The second argument is passed as false for every updated detail row.
                            conn.Update(customerCpDetailEntity, false);
                        }
                    }
                    //快消-流通渠道客户详情
                    else if (item.Key == 100000042L)
                    {
                        var flowChannelEntities = conn.GetEntitiesByIds<CustomerFbDetailEntity>(customerIdList);
                        foreach (var fbDetailEntity in flowChannelEntities)
                        {
                            var customerChannelEntity = customerChannelEntities[fbDetailEntity.Id];
                            fbDetailEntity.Code = customerChannelEntity.Code;
                            fbDetailEntity.Name = customerChannelEntity.Name;
                            fbDetailEntity.BussLineId = customerChannelEntity.BussLineId;
                            fbDetailEntity.CustChannelTypeId = customerChannelEntity.CustChannelTypeId;
                            fbDetailEntity.CustTypeId = customerChannelEntity.CustTypeId;
                            fbDetailEntity.Longitude = customerChannelEntity.Longitude;
                            fbDetailEntity.Latitude = customerChannelEntity.Latitude;
                            fbDetailEntity.IsWelnoto = customerChannelEntity.IsWelnoto;
                            fbDetailEntity.BranchId = customerChannelEntity.BranchId;
                            fbDetailEntity.CompanyId = customerChannelEntity.CompanyId;
                            fbDetailEntity.DistributorId = customerChannelEntity.DistributorId;
                            fbDetailEntity.DistributorContractId = customerChannelEntity.DistributorContractId;
                            fbDetailEntity.GeoHashCode = customerChannelEntity.GeoHashCode;
                            fbDetailEntity.PinCode = customerChannelEntity.PinCode;
                            fbDetailEntity.CustomerLable = customerChannelEntity.CustomerLable;
                            fbDetailEntity.CustomerLableName = customerChannelEntity.CustomerLableName;
                            fbDetailEntity.IsImageStore = customerChannelEntity.IsImageStore;
                            fbDetailEntity.IsChain = customerChannelEntity.IsChain;
                            fbDetailEntity.ChainId = customerChannelEntity.ChainId;
                            fbDetailEntity.ChainName = customerChannelEntity.ChainName;
                            fbDetailEntity.CustomerSalesLabel = customerChannelEntity.CustomerSalesLabel;
                            fbDetailEntity.MarketId = customerChannelEntity.MarketId;
                            fbDetailEntity.MarketName = customerChannelEntity.MarketName;

                            // The Fb branch copies a different field set than the Cp branch, for
                            // example PinCode and chain and market data, but not Address or the
                            // Region fields.
                            fbDetailEntity.DalviTorClass = customerChannelEntity.DalviTorClass;
                            fbDetailEntity.IsDalviTorCust = customerChannelEntity.IsDalviTorCust;
                            conn.Update(fbDetailEntity, false);
                        }
                    }
                });
        }

        public void CreateOrUpdateVisitPlan(SQLiteConnection conn, List<VisitPlanScheduleEntity> visitPlans, CancellationToken cancellationToken = default)
        {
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

        public void DeleteCustomers(SQLiteConnection conn, List<long> customerIds, CancellationToken cancellationToken = default)
        {
            // The args list has one object per placeholder, in order: the State value first, then
            // one id per "?" in the IN list. With ids [7, 9] this gives args [0, 7, 9] and "?,?".
            var args = new List<object> { 0 };
            args.AddRange(customerIds.Select(r => (object)r));
            var ids = string.Join(",", customerIds.Select(r => "?"));
            string sql = " {0} <> ? and {1} in ({2})";

            List<long> custIds = new List<long>();
            // Each lookup binds the same args list, with the leading 0 filling the "State <> ?"
            // slot and the customer ids filling the IN list. So every query here reads "rows whose
            // State is not 0 for these ids", and those customers are held back from deletion.
            var providerCustIds = conn.GetScalars<CustomerEntity, long>(string.Format(sql, "State", "Id", ids), args, "Id");
            //供应商
            custIds.AddRange(providerCustIds);
            var soCustIds = conn.GetScalars<SaleOrderEntity, long>(string.Format(sql, "State", "CustId", ids), args, "CustId");
            //销量订单
            custIds.AddRange(soCustIds);

            var sedoCustIds = conn.GetScalars<SedoOrderEntity, long>(string.Format(sql, "State", "CustId", ids), args, "CustId");
            //销量核实订单
            custIds.AddRange(sedoCustIds);
            var activityCustIds = conn.GetScalars<ActivityCheckEntity, long>(string.Format(sql, "State", "ShopId", ids), args, "ShopId");
            //活动
            custIds.AddRange(activityCustIds);
            var visitCustIds = conn.GetScalars<VisitEntity, long>(string.Format(sql, "State", "CustId", ids), args, "CustId");
            //走访
            custIds.AddRange(visitCustIds);

            // Questionnaire rows count as pending only when they are not drafts (IsDraft=0). A
            // customer whose questionnaires are all drafts can still be deleted.
            var questCustIds = conn.GetScalars<QuestionnaireInfoEntity, long>(string.Format(sql, "State", "CustId", ids) + " and IsDraft=0", args, "CustId");
            //E-店面问卷
            custIds.AddRange(questCustIds);
            var questStdCustIds = conn.GetScalars<QuestionnaireInfoEntity, long>(string.Format(sql, "State", "StandardCustId", ids) + " and IsDraft=0", args, "StandardCustId");
            //E-店面问卷（标准客户账号）
            custIds.AddRange(questStdCustIds);
            var questSaleStandardTerminalCustCustIds = conn.GetScalars<SaleStandardInfoEntity, long>(string.Format(sql, "State", nameof(SaleStandardInfoEntity.TerminalCustomerId), ids) + " and IsDraft=0", args, nameof(SaleStandardInfoEntity.TerminalCustomerId));// 销售指标问卷-终端客户Id 20220228
            custIds.AddRange(questSaleStandardTerminalCustCustIds);
            var questSaleStandardStdCustCustIds = conn.GetScalars<SaleStandardInfoEntity, long>(string.Format(sql, "State", nameof(SaleStandardInfoEntity.StandardId), ids) + " and IsDraft=0", args, nameof(SaleStandardInfoEntity.StandardId));// 销售指标问卷-标准客户Id 20220228
            custIds.AddRange(questSaleStandardStdCustCustIds);

            custIds = custIds.Distinct().ToList();
            if (custIds.Count > 0)
            {
                //包含未上传的数据
                //修改
                conn.UpdateIsValidByIds<CustomerEntity>(custIds, false, "Id");
            }
            // The split is disjoint: customers with any non-zero-State row in the tables above are
            // only marked invalid and kept, and the rest are hard-deleted. An id that never
            // appears in any of those tables is always deleted.
            customerIds = customerIds.Except(custIds).ToList();
            // If customerIds is empty the IN list becomes "()". The null-conditional here does not
            // guard against a null argument, because customerIds was already enumerated above.
            if (customerIds?.Count > 0)
            {
                //不包含未上传数据的
                //删除
                conn.BeachDelete<CustomerEntity, long>(customerIds, "Id");
                // The Cp and Fb detail rows share the customer's Id, so they are deleted by "Id"
                // like the customer row itself. Visits are removed by their "CustId" instead.
                conn.BeachDelete<CustomerCpDetailEntity, long>(customerIds, "Id");
                conn.BeachDelete<CustomerFbDetailEntity, long>(customerIds, "Id");
                conn.BeachDelete<VisitEntity, long>(customerIds, "CustId");
                conn.DeleteCustExtends(customerIds);
            }
        }

        public async Task<List<EmployeeDto>> QueryEmployeesByCustomerIdAsync(long customerId, CancellationToken cancellationToken = default)
        {
            List<EmployeeDto> result = default;
            var context = _dbContext;
            await context.RunInTransactionAsync(connection => result = connection.QueryEmployeesByCustomerId(customerId));
            return result;
        }

        public async Task<List<CustomerContactDto>> QueryCustomerContactAsync(long customerId)
        {
            // Non-positive ids return null, not an empty list. Ids that match none of the id kinds
            // checked below also fall through to null.
            if (customerId <= 0)
                return null;

            //Local Customer Id 或 终端客户 Id 时, 查询 [customer_address] 地址
            if (CustomerConstants.IsLocalCustomerId(customerId) || CustomerConstants.IsTerminalCustomerId(customerId))
            {
                // A null address result becomes an empty list, so callers get an empty list rather
                // than null for local and terminal ids.
                return await _addressService.QueryByCustomerAsync(new List<long> { customerId }, CustomerAddressTypeEnum.WorkLocation)
                    .ContinueWith(task => task.Result?.Select(r => new CustomerContactDto
                    {
                        CustId = customerId,
                        Contactor = r.Contactor,
                        Remark = r.Remark,
                        Telephone = r.Telephone
                    }).ToList() ?? new List<CustomerContactDto>());
            }

            //标准客户 Id 时, 查询终端客户联系人
            if (CustomerConstants.IsStandardCustomerId(customerId))
            {
                var result = new List<CustomerContactDto>();
                // The contact rows are collected inside the transaction callback, and the
                // continuation hands back the list that the callback filled.
                return await _dbContext.RunInTransactionAsync(connection =>
                {
                    var stdTableName = connection.Table<CustomerStdExtEntity>().Table.TableName;
                    var contactTableName = connection.Table<CustomerStdContactEntity>().Table.TableName;
                    // The three parameters fill contact.IsValid, std.IsValid and std.StdCustId in
                    // that order. Only valid contacts of valid terminal links are returned.
                    var sql = $"select contact.* from {stdTableName} as std inner join {contactTableName} as contact on contact.IsValid = ? and contact.CustId = std.CustomerId where std.IsValid = ? and std.StdCustId = ?";
                    result.AddRange(connection.Query<CustomerContactDto>(sql, 1, 1, customerId));
                }).ContinueWith(task => result);
            }
            return null;
        }


        public async Task<List<CustomerAddressDto>> QueryAddressAsync(long customerId, CustomerAddressTypeEnum addressType)
        {
            if (customerId <= 0)
                return null;

            //Local Customer Id 或 终端客户 Id 时, 查询 [customer_address] 地址
            if (CustomerConstants.IsLocalCustomerId(customerId) || CustomerConstants.IsTerminalCustomerId(customerId))
            {
                return await _addressService.QueryByCustomerAsync(new List<long> { customerId }, addressType)
                    .ContinueWith(task => task.Result?.Select(r => r.Dto()).ToList() ?? new List<CustomerAddressDto>());
            }

            //标准客户 Id 时, 查询终端客户地址
            if (CustomerConstants.IsStandardCustomerId(customerId))
            {
                var result = new List<CustomerAddressDto>();
                return await _dbContext.RunInTransactionAsync(connection =>
                {
                    // The Cast works because StdCustomerAddressDto is used as a CustomerAddressDto
                    // here. The list holds the addresses of every valid terminal customer linked
                    // to the standard customer.
                    result = QueryStdTerminalCustomerAddress(connection, addressType, new List<long> { customerId }).Cast<CustomerAddressDto>().ToList();
                }).ContinueWith(task => result, TaskContinuationOptions.AttachedToParent);
            }
            return null;
        }

        private List<StdCustomerAddressDto> QueryStdTerminalCustomerAddress(SQLiteConnection connection, CustomerAddressTypeEnum addressType, List<long> stdCustomerIds, bool limitOne = false)
        {
            // A null or empty id list returns null, not an empty list.
            if (stdCustomerIds == null || !stdCustomerIds.Any())
                return null;

            // The parameter order must follow the placeholders: the std.IsValid flag first, then
            // the ids in the IN list, then address.IsValid, then AddressType. For ids [5, 6] and
            // type 2 this gives [1, 5, 6, 1, 2].
            var args = stdCustomerIds.Cast<object>().ToList();
            args.Insert(0, 1);
            args.Add(1);
            args.Add((int)addressType);

            var sb = $"select std.StdCustId, address.Id,address.RegionId,address.CustId,address.AddressType,address.Address,address.Remark,address.Contactor,address.Telephone,address.IsValid from customer_address as address inner join customer_std_ext as std on std.IsValid = ? and std.StdCustId in ({string.Join(",", stdCustomerIds.Select(c => "?"))}) and std.CustomerId = address.CustId where address.IsValid = ? and address.AddressType = ?";
            if (limitOne)
            {
                // When limitOne is set, grouping by StdCustId keeps one address row per standard
                // customer. SQLite picks which row is kept.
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
            int count = 0;
            await _dbContext.RunInTransactionAsync(context =>
              {
                  // A missing branch, a disabled branch, or a missing contract distributor throws
                  // instead of returning false. Only a branch with no source MDP id, or one with
                  // no matching relations, yields false.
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

                  // A SrcMdpId of zero or less skips the relation lookup and leaves count at 0.
                  if (branch.SrcMdpId > 0)
                  {
                      //户头可用
                      var rels = context.Where<BranchBusinessLineRelEntity>(t => t.BussLineId == bussinessId
                             && t.CustMdpId == branch.SrcMdpId
                             && (t.MdpCustType == "17258" || t.MdpCustType == "132")
                             && t.DistributionChannel == "01");
                      // Any single matching business-line relation, with one of the two MDP
                      // customer types and distribution channel "01", makes the result true.
                      count = rels.Count();
                  }
              });
            return count > 0;
        }

        /// <summary>
        /// This runs the given projection on the input and returns its result unchanged.
        /// </summary>
        internal static TOut Apply<TIn, TOut>(TIn input, Func<TIn, TOut> asFunc)
        {
            return asFunc(input);
        }
    }
}
