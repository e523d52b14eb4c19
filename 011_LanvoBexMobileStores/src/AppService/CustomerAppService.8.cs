using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Contracts.Shared;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Customer.Common;
using LanvoBex.Mobile.Data.Shared;
using LanvoBex.Mobile.Stores.Converter;
using LanvoBex.Mobile.Stores.Dto;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Entity.MdmResolve;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Stores.ORM.Query;
using LanvoBex.Mobile.Stores.Service;
using LanvoBex.Mobile.Stores.Service.SaleCheckModelService;
using LanvoBex.Mobile.Stores.Service.SystemService;
using SQLite;

namespace LanvoBex.Mobile.Stores.AppService
{
    /// <summary>
    /// 客户管理应用服务
    /// </summary>
    public partial class CustomerAppService
    {
        /// <summary>
        /// 查询客户联系人
        /// </summary>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public async Task<List<CustomerContactDto>> QueryCustomerContactAsync(long customerId)
        {
            // Non-positive ids return null rather than an empty list.
            if (customerId <= 0) return null;
            //本地客户
            if (CustomerConstants.IsLocalCustomerId(customerId) || CustomerConstants.IsTerminalCustomerId(customerId))
            {
                var customerIds = new List<long>() { customerId };
                return await _addressService.QueryByCustomerAsync(customerIds, CustomerAddressTypeEnum.Contact)
                .ContinueWith(task =>
                {
                    // A null address result becomes an empty list. Each contact carries the
                    // requested id as CustId.
                    return task.Result?.Select(r => new CustomerContactDto
                    {
                        CustId = customerId,
                        Contactor = r.Contactor,
                        Remark = r.Remark,
                        Telephone = r.Telephone,
                    }).ToList() ?? new List<CustomerContactDto>();
                }) ;
              
            }
            //标准客户
            else if (CustomerConstants.IsStandardCustomerId(customerId))
            {
                List<CustomerContactDto> result = new List<CustomerContactDto>();
                return await _dbContext.RunInTransactionAsync(connection =>
                {
                    TableQuery<CustomerStdExtEntity> extEntities = connection.Table<CustomerStdExtEntity>();
                    TableQuery<CustomerStdContactEntity> addressEntities = connection.Table<CustomerStdContactEntity>();
                    string stdTableName = extEntities.Table.TableName;
                    string stdAddressTableName = addressEntities.Table.TableName;
                    // Lists the valid contacts of every customer whose valid ext row points at
                    // this standard customer. Columns map onto CustomerContactDto by name.
                    // Arguments follow placeholder order: contact.IsValid, std.IsValid, StdCustId.
                    var query = $"select contact.* from {stdTableName} as std inner join {stdAddressTableName} as contact on contact.IsValid = ? and contact.CustId = std.CustomerId where std.IsValid = ? and std.StdCustId = ?";
                    result.AddRange(connection.Query<CustomerContactDto>(query, 1, 1, customerId));
                }).ContinueWith(task => result);
            }
            // An id that is not local, terminal or standard also returns null.
            return null;
        }

        /// <summary>
        /// 查询客户地址
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="addressType"></param>
        /// <returns></returns>
        public async Task<List<CustomerAddressDto>> QueryAddressAsync(long customerId, CustomerAddressTypeEnum addressType)
        {
            if( customerId <= 0) return null;
            //本地客户
            if (CustomerConstants.IsLocalCustomerId(customerId) || CustomerConstants.IsTerminalCustomerId(customerId))
            {
                var customerIds = new List<long>() { customerId };
               return await _addressService.QueryByCustomerAsync(customerIds, addressType)
               .ContinueWith(task =>
               {
                   // A null address result becomes an empty list.
                   return task.Result?.Select(r => r.Dto()).ToList() ?? new List<CustomerAddressDto>();
               });
            }
            //标准客户
            else if (CustomerConstants.IsStandardCustomerId(customerId))
            {
                List<CustomerAddressDto> result = new List<CustomerAddressDto>();
                return await _dbContext.RunInTransactionAsync(connection =>
                {
                    // The list is replaced inside the transaction and read by the continuation
                    // after it. Every row must be a CustomerAddressDto for Cast to succeed.
                    result = QueryStdTerminalCustomerAddress(connection, addressType, new List<long> { customerId }).Cast<CustomerAddressDto>().ToList();

                }).ContinueWith(task=> result, TaskContinuationOptions.AttachedToParent);
            }
            return null;
        }

        private List<StdCustomerAddressDto> QueryStdTerminalCustomerAddress(SQLiteConnection connection, CustomerAddressTypeEnum addressType, List<long> stdCustomerIds, bool limitOne = false)
        {
            if (stdCustomerIds == null || !stdCustomerIds.Any())
            {
                // A null or empty id list returns null, not an empty list.
                return null;
            }
            // Arguments must follow the placeholder order: std.IsValid, then one per id in the IN
            // list, then address.IsValid and AddressType. For ids [7, 9] the array is [1, 7, 9, 1,
            // (int)addressType].
            var customerIdList = stdCustomerIds.Cast<object>().ToList();
            customerIdList.Insert(0, 1);
            customerIdList.Add(1);
            customerIdList.Add((int)addressType);

            // One placeholder per id. The list is never empty here because of the guard above, so
            // the IN clause is never "in ()".
            var sql = $"select std.StdCustId, address.Id,address.RegionId,address.CustId,address.AddressType,address.Address,address.Remark,address.Contactor,address.Telephone,address.IsValid from customer_address as address inner join customer_std_ext as std on std.IsValid = ? and std.StdCustId in ({string.Join(",", stdCustomerIds.Select(c => "?"))}) and std.CustomerId = address.CustId where address.IsValid = ? and address.AddressType = ?";
            if (limitOne)
            {
                // With limitOne, each standard customer gives one row. SQLite takes the ungrouped
                // address columns from a single row of that group.
                sql += " group by std.StdCustId";
            }
            return connection.Query<StdCustomerAddressDto>(sql, customerIdList.ToArray());
        }

        /// <summary>
        /// 查询是否特约渠道经销商
        ///  合作伙伴类经销商：合作伙伴类型账套+分销渠道为“01”
        ///  经销商，且特约渠道经销商
        /// </summary>
        /// <param name="bussinessId"></param>
        /// <param name="branchId"></param>
        /// <returns></returns>
        public async Task<bool> QuerySpecialChannelDistributorAsync(long bussinessId, long branchId)
        {
            int count = 0;
            await _dbContext.RunInTransactionAsync(connection => {
                // A missing branch, a disabled branch or a missing contract throws from inside the
                // transaction, so the caller gets the exception instead of false.
                var branch = connection.GetEntity<BranchEntity>(branchId);
                if (branch == null)
                {
                    throw new CaltaRo1Exception($"户头{branchId}不存在");
                }
                if (branch.IsValid == false)
                {
                    throw new CaltaRo1Exception($"户头{branch.Name}（{branch.Code}）被已被禁用。");
                }
                var contract = connection.GetEntity<DistributorContractEntity>(branch.DistributorContractId);
                if (contract == null)
                {
                    throw new CaltaRo1Exception($"签约经销商{branch.DistributorContractId}不存在");
                }
                // When SrcMdpId is zero or less, no relation is counted and the result is false.
                if (branch.SrcMdpId > 0)
                {
                    // Only partner-type relations of this business line whose distribution channel
                    // is "01" count.
                    count = connection.Where<BranchBusinessLineRelEntity>(t => t.BussLineId == bussinessId && t.CustMdpId == branch.SrcMdpId && (t.MdpCustType == "17258" || t.MdpCustType == "132") && t.DistributionChannel == "01").Count();
                }
            });

            return count > 0;
        }

        /// <summary>
        /// 设置高德POI关联
        /// </summary>
        /// <param name="id"></param>
        /// <param name="dto"></param>
        /// <returns></returns>
        public async Task SetAmapPoiAssociateAsync(long id, AmapPoiAssociateDto dto)
        {
            await _dbContext.RunInTransactionAsync(context =>
            {
                CustomerCpDetailEntity entity = context.GetEntity<CustomerCpDetailEntity>(id);
                // Linking a point writes only the point fields. Otherwise only the unlink reason
                // and remark are written. Missing region or coordinates are stored as 0.
                if (dto.AmapPoiCustomer != null)
                {
                    entity.AmapPoiAddress = dto.AmapPoiCustomer.Address;
                    entity.AmapPoiId = dto.AmapPoiCustomer.AmapId;
                    entity.AmapPoiName = dto.AmapPoiCustomer.Name;
                    entity.AmapPoiType = dto.AmapPoiCustomer.Type;
                    entity.AmapPoiTypeCode = dto.AmapPoiCustomer.TypeCode;
                    entity.AmapPoiRegionId = dto.AmapPoiCustomer.RegionId.GetValueOrDefault();
                    entity.AmapPoiRegionFullName = dto.AmapPoiCustomer.RegionFullName;
                    entity.AmapPoiRegionFullPath = dto.AmapPoiCustomer.RegionFullPath;
                    entity.AmapPoiGeoHashCode = dto.AmapPoiCustomer.GeoHashCode;
                    entity.Latitude = dto.AmapPoiCustomer.Latitude.GetValueOrDefault();
                    entity.Longitude = dto.AmapPoiCustomer.Longitude.GetValueOrDefault();
                }
                else
                {
                    entity.UnAssReason = dto.UnAssReason;
                    entity.UnAssRemark = dto.UnAssRemark;
                }
            });
        }

        /// <summary>
        /// 客户下载记录
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <param name="downloadStates"></param>
        /// <returns></returns>
        public Task<List<CustomerDownloadRecordDto>> GetDownloadRecordListAsync(DownloadState[] downloadStates, CancellationToken cancellationToken = default(CancellationToken))
        {
            return _downloadRecordService.GetDownloadRecordListAsync(downloadStates);
        }

        /// <summary>
        /// 查询客户自定义属性
        /// </summary>
        /// <returns></returns>
        public async Task<List<CustomAttributeDto>> GetCustomAttributeAsync(long distributorId, CancellationToken cancellationToken)
        {
            var result = await _dbContext.Table<CustomerDefinedAttributeEntity>().Where(query => query.DistributorId == distributorId).ToListAsync();

            // Cancellation is checked only after the query has finished. The query itself runs to
            // completion.
            cancellationToken.ThrowIfCancellationRequested();
            return result.Select(r => new CustomAttributeDto
            {
                Attribute = (CustomerAttributeName)r.Code,
                AttributeName = r.Name,
                AttributeType = r.AttributeType,
                IsMustRequired = r.IsNeedValue,
                DistributorId = r.DistributorId,
            }).ToList();
        }

        public Task<(long stdCustId, string stdCustName, string stdCustCode)> GetStandardCustomerInfoByTerminalIdAsync(long terminalId,BusinessLineEnum businessLine, CancellationToken cancellationToken = default)
        {
            // Free-beverage terminals read the fb detail and return empty name and code. Other
            // lines read the cp detail. An unknown terminal gives id 0, and on the cp path null
            // name and code.
            if(businessLine == BusinessLineEnum.FreeBeverage)
            {
                return _fbDetailService.GetEntityAsync(q=>q.Where(w=>w.Id == terminalId))
                    .ContinueWith((task) => { return (task.Result?.StdCustId ?? 0, "", ""); }, cancellationToken);
            }
            return _cpDetailService.GetEntityAsync(q => q.Where(w => w.Id == terminalId))
                .ContinueWith((task) => { return (task.Result?.StdCustId ?? 0, task.Result?.StdCustName, task.Result?.StdCustCode); }, cancellationToken);
        }

        /// <summary>
        /// 客户主表是否存在
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public Task<bool> IsCustomerMainTableExistAsync(long customerId, CancellationToken cancellationToken = default(CancellationToken))
        {
            // If the token is cancelled before the count completes, the continuation does not run
            // and the returned task ends cancelled.
            return _customerService.CountAsync(q => q.Where(entity => entity.Id == customerId))
                .ContinueWith(task => task.Result > 0, cancellationToken, TaskContinuationOptions.ExecuteSynchronously, TaskScheduler.Default);
        }
    }
}
