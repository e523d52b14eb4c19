/*
 * Builds the upload payload for a batch of customers by reading the customer rows and their detail
 * rows, employee relations, photos, product lines and type-2 addresses from the local store, then
 * merging them into one CustomerCpUpdateDto per customer. Related rows are loaded once for the
 * whole id list and indexed by customer id in dictionaries, so each customer is matched by lookup
 * instead of by further queries. A customer with no matching related data gets null for that
 * property rather than an empty value.
 */
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Stores.Service;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanvoBex.Mobile.Stores.AppService
{
    public partial class DataUploadAppService
    {
        /// <summary>
        /// 从临时表里数据封装成兼容后端接口的参数
        /// </summary>
        public async System.Threading.Tasks.Task<List<CustomerCpUpdateDto>> ConvertDataForCustomerAbout(List<long> customerIds)
        {
            // These customer rows drive the output: the final Select makes one DTO per row
            // returned here, so ids with no customer row produce nothing.
            var tempList = await _customerService.GetEntitiesByIdsAsync(customerIds, true);
            // Detail rows are indexed by their own Id and later looked up with the customer Id;
            // ToDictionary throws if two detail rows share an Id.
            var customerDetails = (await _customerCpDetailService.GetEntitiesByIdsAsync(customerIds, true)).ToDictionary(r => r.Id);
            // Relations are grouped per CustId into DTO lists; a customer without relations has no
            // key, so its RelCustomers ends up null, not an empty list.
            var customerEmployeeRelsDict = (await _customerEmployeeRelService.GetEntitiesAsync(query => query.Where(r => customerIds.Contains(r.CustId)))).GroupBy(r => r.CustId).ToDictionary(r => r.Key, p => p.Select(r => new CustomerEmployeeRelDto
            {
                CustId = r.CustId,
                EmpId = r.EmpId,
                IsDefault = r.IsDefault,
                ProductLineId = r.ProductLineId,
                Remark = r.Remark,
                IsValid = r.IsValid
            }).ToList());
            // Photos follow the same grouping as relations, so a customer without photos gets null
            // Photos.
            var customerPhotosDict = (await _customerPhotoService.GetEntitiesAsync(query => query.Where(r => customerIds.Contains(r.CustId)))).GroupBy(r => r.CustId).ToDictionary(r => r.Key, p => p.Select(r => new CustomerPhotoDto
            {
                CustId = r.CustId,
                KeySrcType = r.KeySrcType,
                PhotoKey = r.PhotoKey,
                PhotoName = r.PhotoName,
                PhotoTypeId = r.PhotoTypeId,
                PhotoUrl = r.PhotoUrl,
            }).ToList());

            // Every product line is read once; AccountName later takes the name of the one whose
            // Id equals the customer's TerminalId.
            var productLines = await _dbContext.Table<ProductLineEntity>().ToListAsync();

            // Only addresses with AddressType 2 are read; the continuation yields null if the
            // query faulted, otherwise a list of addresses per customer.
            var custAddress = await _dbContext.Table<CustomerAddressEntity>().Where(t => customerIds.Contains(t.CustId) && t.AddressType == 2).ToListAsync()
                    .ContinueWith(task => task.IsFaulted ? null : task.Result.GroupBy(t => t.CustId).ToDictionary(t => t.Key, t => t.ToList()));
            // CustomerAddr is set only when a customer has exactly one such address, so two type-2
            // addresses give null. The address DTO takes its Id and IsValid from the customer row,
            // not from the address row.
            var results = tempList.Select(t => new CustomerCpUpdateDto
            {
                Name = t.Name,
                Phone = t.Phone,
                Id = t.Id,
                Level = t.Level,
                Code = t.Code,
                CustomerAddr = custAddress.TryGetValue(t.Id, out var addrs) && addrs != null && addrs.Count == 1 ? new CustomerAddressUpdateDto()
                {
                    Id = t.Id,
                    CustId = t.Id,
                    Area = addrs[0].Area,
                    AreaType = addrs[0].AreaType,
                    Detail = addrs[0].Detail,
                    Latitude = addrs[0].Latitude,
                    Longitude = addrs[0].Longitude,
                    IsValid = t.IsValid,
                    AddressType = addrs[0].AddressType
                } : null,
                CustomerDetail = customerDetails.TryGetValue(t.Id, out var detail) ? new CustomerDetailUpdateDto
                {
                    ContactPeriod = detail.ContactPeriod,
                    Fax = detail.Fax,
                    TaxCode = detail.TaxCode,
                    IsVatUser = detail.IsVatUser,
                    CompType = detail.CompType,
                    LegalPerson = detail.LegalPerson,
                    OuterUserCode = detail.OuterUserCode,
                    FrequentWord = detail.FrequentWord,
                    OpenTime1 = detail.OpenTime1,
                    OpenTime2 = detail.OpenTime2,
                    PayCode = detail.PayCode,
                    ProvinceId = detail.ProvinceId,
                    PatternNoticeFlag = detail.PatternNoticeFlag,
                    PatternPackageType = detail.PatternPackageType,
                    CityId = detail.CityId,
                    CountyId = detail.CountyId,
                    ClosingPeriod = detail.ClosingPeriod,
                    DeliverTypeId = detail.DeliverTypeId,
                    UserRegisterType = detail.UserRegisterType,
                    LoginName = detail.LoginName,
                    EquipmentStatus = detail.EquipmentStatus
                } : null,
                IsValid = t.IsValid,
                CustomerType = t.CustomerType,
                TerminalId = t.TerminalId,
                RelCustomers = customerEmployeeRelsDict?.TryGetValue(t.Id, out var rels) ?? false ? rels : null,
                Photos = customerPhotosDict?.TryGetValue(t.Id, out var photos) ?? false ? photos : null,
                AccountName = productLines?.FirstOrDefault(r => r.Id == t.TerminalId)?.Name ?? null
            }).ToList();

            return results;
        }
    }
}
