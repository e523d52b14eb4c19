/*
 * Builds the customer and sale-order request DTOs for upload from locally stored entities. Each
 * builder batch-loads the related rows for all given ids up front and groups them by customer or
 * bill id. It then projects one DTO per source entity by dictionary lookup, so the number of
 * queries stays fixed however long the input list is.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.SaleOrder;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;

namespace LanvoBex.Mobile.Stores.AppService
{
    public partial class DataUploadAppService
    {
        /// <summary>
        /// 构建客户创建请求数据
        /// </summary>
        /// <param name="customerIds"></param>
        /// <returns></returns>
        private async Task<List<CustomerCpCreateDto>> BuildCustomerUploadDatasAsync(List<long> customerIds)
        {
            var customers = await _customerService.GetEntitiesByIdsAsync(customerIds, true);
            // Details are keyed by Id and later read with the indexer, so every customer returned
            // above must have a detail row with the same Id, or the projection throws
            // KeyNotFoundException.
            var customerDetails = (await _customerCpDetailService.GetEntitiesByIdsAsync(customerIds, true))
                .ToDictionary(r => r.Id);
            // Customers with no relation rows get no key here, so GetValueOrDefault hands the DTO
            // null rather than an empty list.
            var customerEmployeeRelsDict = (await _customerEmployeeRelService.GetEntitiesAsync(r =>
                    customerIds.Contains(r.CustId)))
                .GroupBy(r => r.CustId).ToDictionary(r => r.Key,
                    p => p.Select(r => new CustomerEmployeeRelDto
                    {
                        CustId = r.CustId, EmpId = r.EmpId, IsDefault = r.IsDefault,
                        ProductLineId = r.ProductLineId, Remark = r.Remark, IsValid = r.IsValid,
                    }).ToList());
            // Photos are grouped the same way; customers without photos also yield null.
            var customerPhotosDict = (await _customerPhotoService.GetEntitiesAsync(r =>
                    customerIds.Contains(r.CustId)))
                .GroupBy(r => r.CustId).ToDictionary(r => r.Key,
                    p => p.Select(r => new CustomerPhotoDto
                    {
                        CustId = r.CustId, KeySrcType = r.KeySrcType, PhotoKey = r.PhotoKey,
                        PhotoName = r.PhotoName, PhotoTypeId = r.PhotoTypeId, PhotoUrl = r.PhotoUrl,
                    }).ToList());

            // All product lines are loaded unfiltered, and the same list is passed to every
            // customer DTO.
            var productLines = await _dbContext.Table<ProductLineEntity>().ToListAsync();
            // Only addresses with AddressType 2 for the given customers are kept, grouped per
            // customer.
            var custAddress = await _dbContext.Table<CustomerAddressEntity>()
                .Where(t => customerIds.Contains(t.CustId) && t.AddressType == 2).ToListAsync()
                .ContinueWith(task =>
                {
                    // A faulted query yields null instead of rethrowing.
                    if (task.IsFaulted) return null;
                    return task.Result.GroupBy(t => t.CustId).ToDictionary(t => t.Key, t => t.ToList());
                });
            var customerDataDtos = customers.Select(r => new CustomerCpCreateDto(r, customerDetails[r.Id],
                customerEmployeeRelsDict.GetValueOrDefault(r.Id), customerPhotosDict.GetValueOrDefault(r.Id), productLines,
                custAddress.GetValueOrDefault(r.Id))).ToList();
            return customerDataDtos;
        }

        /// <summary>
        /// 构建订单创建数据
        /// </summary>
        /// <param name="orderList"></param>
        /// <returns></returns>
        private async Task<List<SaleOrderCreateOrUpdateDto>> BuildSaleOrderCreateDtosAsync(
            List<SaleOrderEntity> orderList)
        {
            var ids = orderList.Select(x => x.Id);
            var billDetailIds = await _saleOrderDetailService.GetEntitiesAsync(t => ids.Contains(t.BillId));
            // Detail rows are grouped per bill id, so each order can find its own lines.
            var orderDetailListG = billDetailIds.AsGroupMap(o => o.BillId);

            var customerIds = orderList.Select(r => r.CustId).ToList();
            var custInfoDictory = (await _customerService.GetEntitiesByIdsAsync(customerIds)).ToDictionary(r => r.Id,
                r => r.Name);

            // Ids of zero or below are dropped, and Distinct keeps shared addresses from being
            // queried twice.
            var addressIds = orderList.Select(t => t.AddressId).Where(t => t > 0).Distinct()
                .ToList();
            //主键ID优先取云端的 id,本地创建的单子 云端id = local_id
            var addresses = await _dbContext.Table<CustomerAddressEntity>()
                .Where(t => t.Id != t.LocalId && addressIds.Contains(t.Id)).ToListAsync();

            // Orders without details get an empty list, and an unknown customer gives a null name.
            // Every order receives the whole address list, not just its own address.
            var orders = orderList.Select(x => new SaleOrderCreateOrUpdateDto(x,
                orderDetailListG.GetValueOrDefault(x.Id, new List<SaleOrderDetailEntity>()),
                custInfoDictory.GetValueOrDefault(x.CustId),
                addresses)).ToList();
            return orders;
        }
    }
}
