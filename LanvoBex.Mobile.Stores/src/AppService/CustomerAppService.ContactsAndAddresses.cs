/*
 * Reads a customer's contacts and addresses by two routes, chosen by the kind of customer id:
 * local and terminal ids go through the address service, and standard ids run SQL inside a
 * database transaction. The other methods write a map POI association onto a detail row, read
 * custom attribute definitions for a distributor, find a terminal's standard customer by business
 * line, and check that a main-table row exists. Non-positive ids, and ids that match none of the
 * recognised kinds, give null rather than an empty list. Most results are built in continuations
 * that read the service task's Result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Shared;
using LanvoBex.Mobile.Stores.Dto;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Stores.Service;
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
            // Zero or negative ids return null, not an empty list, so callers must handle null.
            if (customerId <= 0) return null;
            //本地客户
            if (CustomerConstants.IsLocalCustomerId(customerId) || CustomerConstants.IsTerminalCustomerId(customerId))
            {
                // The address service takes a list of ids, so the single id is wrapped in a
                // one-item list.
                var customerIds = new List<long>() { customerId };
                return await _addressService.QueryByCustomerAsync(customerIds, CustomerAddressTypeEnum.Contact)
                .ContinueWith(task =>
                {
                    // Only the contact fields are copied, and CustId comes from the argument
                    // rather than the row; a null service result becomes an empty list.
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
                // The list is filled inside the transaction callback and handed back by the
                // continuation, which runs after the callback has finished.
                List<CustomerContactDto> result = new List<CustomerContactDto>();
                return await _dbContext.RunInTransactionAsync(connection =>
                {
                    TableQuery<CustomerStdExtEntity> extEntities = connection.Table<CustomerStdExtEntity>();
                    TableQuery<CustomerStdContactEntity> addressEntities = connection.Table<CustomerStdContactEntity>();
                    // Table names are read from the ORM mappings, so the SQL follows whatever
                    // tables the entities are mapped to.
                    string stdTableName = extEntities.Table.TableName;
                    string stdAddressTableName = addressEntities.Table.TableName;
                    // The join goes from the standard id through the ext table's CustomerId to the
                    // contact rows. The three placeholders are bound in order: 1 (contact valid),
                    // 1 (ext row valid) and customerId. Selected columns fill CustomerContactDto
                    // by matching column names.
                    var query = $"select contact.* from {stdTableName} as std inner join {stdAddressTableName} as contact on contact.IsValid = ? and contact.CustId = std.CustomerId where std.IsValid = ? and std.StdCustId = ?";
                    result.AddRange(connection.Query<CustomerContactDto>(query, 1, 1, customerId));
                }).ContinueWith(task => result);
            }
            // Positive ids that are none of the three kinds also end here and give null.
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
                   // Each entity is mapped through Dto(); a null service result gives an empty
                   // list.
                   return task.Result?.Select(r => r.Dto()).ToList() ?? new List<CustomerAddressDto>();
               });
            }
            //标准客户
            else if (CustomerConstants.IsStandardCustomerId(customerId))
            {
                // The variable is reassigned inside the callback, and the continuation reads it
                // only after the transaction completes, so the helper's list is what gets
                // returned.
                List<CustomerAddressDto> result = new List<CustomerAddressDto>();
                return await _dbContext.RunInTransactionAsync(connection =>
                {
                    // The helper takes a list of ids, so one id is wrapped; its items are cast to
                    // the address DTO type.
                    result = QueryStdTerminalCustomerAddress(connection, addressType, new List<long> { customerId }).Cast<CustomerAddressDto>().ToList();

                }).ContinueWith(task=> result, TaskContinuationOptions.AttachedToParent);
            }
            return null;
        }

        /// <summary>
        /// 设置高德POI关联
        /// </summary>
        /// <param name="id"></param>
        /// <param name="dto"></param>
        /// <returns></returns>
        public async Task SetAmapPoiAssociateAsync(long id, AmapPoiAssociateDto dto)
        {
            // Loading, changing and saving the row all happen inside one transaction.
            await _dbContext.RunInTransactionAsync(context =>
            {
                CustomerCpDetailEntity entity = context.GetEntity<CustomerCpDetailEntity>(id);
                // When a POI is given, its fields and coordinates overwrite the row's. Without
                // one, only the unassociation reason and remark are written, and any earlier POI
                // fields stay as they were.
                if (dto.AmapPoiCustomer != null)
                {
                    entity.AmapPoiAddress = dto.AmapPoiCustomer.Address;
                    entity.AmapPoiId = dto.AmapPoiCustomer.AmapId;
                    entity.AmapPoiName = dto.AmapPoiCustomer.Name;
                    entity.AmapPoiType = dto.AmapPoiCustomer.Type;
                    entity.AmapPoiTypeCode = dto.AmapPoiCustomer.TypeCode;
                    // A missing region id, latitude or longitude is stored as 0.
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
                context.Update(entity);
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
            // Forwards the state filter to the download record service.
            return _downloadRecordService.GetDownloadRecordListAsync(downloadStates);
        }

        /// <summary>
        /// 查询客户自定义属性
        /// </summary>
        /// <returns></returns>
        public async Task<List<CustomAttributeDto>> GetCustomAttributeAsync(long distributorId, CancellationToken cancellationToken)
        {
            // The distributor filter is applied in the table query, so only that distributor's
            // definitions are loaded.
            var result = await _dbContext.Table<CustomerDefinedAttributeEntity>().Where(query => query.DistributorId == distributorId).ToListAsync();

            // The token is checked once, after the query has finished; if it is cancelled,
            // OperationCanceledException is thrown instead of returning the list.
            cancellationToken.ThrowIfCancellationRequested();
            // The stored Code is cast to CustomerAttributeName, and IsNeedValue becomes
            // IsMustRequired.
            return result.Select(r => new CustomAttributeDto
            {
                Attribute = (CustomerAttributeName)r.Code,
                AttributeName = r.Name,
                AttributeType = r.AttributeType,
                IsMustRequired = r.IsNeedValue,
                DistributorId = r.DistributorId,
            }).ToList();
        }

        /// <summary>
        /// Finds the terminal's detail row, in the free-beverage table or the other detail table
        /// depending on the business line, and returns its standard customer id, name and code; a
        /// missing row gives id 0.
        /// </summary>
        public Task<(long stdCustId, string stdCustName, string stdCustCode)> GetStandardCustomerInfoByTerminalIdAsync(long terminalId,BusinessLineEnum businessLine, CancellationToken cancellationToken = default)
        {
            // Free-beverage rows yield only the id, with empty strings for name and code. The
            // other path returns the row's name and code, which are null when no row is found.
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
            // Existence is decided by a count above zero. The continuation runs synchronously on
            // the default scheduler, and if the token is cancelled before it runs, the returned
            // task ends cancelled.
            return _customerService.CountAsync(q => q.Where(entity => entity.Id == customerId))
                .ContinueWith(task => task.Result > 0, cancellationToken, TaskContinuationOptions.ExecuteSynchronously, TaskScheduler.Default);
        }
    }
}
