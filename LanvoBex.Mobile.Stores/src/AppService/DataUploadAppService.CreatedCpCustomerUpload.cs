/*
 * Builds the upload payload for customers created on the terminal, given their ids. It loads the
 * customer rows, their detail rows, responsible-employee links, photos, all product lines and
 * type-2 addresses. Each set except the product lines is grouped or keyed by customer id up front.
 * It then projects each customer into one CustomerCpCreateDto by dictionary lookups. It only reads
 * from the services and the database, and returns the list in the order the customer service
 * returned the rows.
 */
using LanvoBex.Mobile.Common.Helpers;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Stores.Service;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace LanvoBex.Mobile.Stores.AppService;

/// <summary>
/// 数据上传服务
/// </summary>
public partial class DataUploadAppService
{
    /// <summary>
    /// 获取终端新建客户数据列表
    /// </summary>
    private async Task<List<CustomerCpCreateDto>> GetCreatedCpCustomerUpload(List<long> customerIds)
    {
        // Customers define the output: an id with no customer row produces no DTO, even if other
        // tables have rows for it.
        var customers = await _customerService.GetEntitiesByIdsAsync(customerIds, true);

        var dtls = await _customerCpDetailService.GetEntitiesByIdsAsync(customerIds, true);
        // Keyed by Id, which the detail rows share with the customer rows; ToDictionary throws if
        // two detail rows carry the same Id.
        var customerDetails = dtls.ToDictionary(r => r.Id);

        //客户责任人信息
        var customerEmployeeRels = await _customerEmployeeRelService.GetEntitiesAsync(query => query.Where(r => customerIds.Contains(r.CustId)));
        // Groups employee links per customer and converts them to DTOs now, so the later
        // product-line name lookup fills in these same DTO objects. For ids [5, 7] with links only
        // for 5, key 7 is absent.
        var customerEmployeeRelsDict = customerEmployeeRels.GroupBy(r => r.CustId).ToDictionary(r => r.Key, p => p.Select(r => new CustomerEmployeeRelDto()
        {
            CustId = r.CustId,
            EmpId = r.EmpId,
            IsDefault = r.IsDefault,
            ProductLineId = r.ProductLineId,
            Remark = r.Remark,
            IsValid = r.IsValid
        }).ToList());

        //客户照片
        var customerPhotos = await _customerPhotoService.GetEntitiesAsync(query => query.Where(r => customerIds.Contains(r.CustId)));
        // Same grouping as the employee links; a customer with no photos has no key here.
        var customerPhotosDict = customerPhotos.GroupBy(r => r.CustId).ToDictionary(r => r.Key, p => p.Select(r => new CustomerPhotoDto()
        {
            CustId = r.CustId,
            KeySrcType = r.KeySrcType,
            PhotoKey = r.PhotoKey,
            PhotoName = r.PhotoName,
            PhotoTypeId = r.PhotoTypeId,
            PhotoUrl = r.PhotoUrl
        }).ToList());

        //产线
        var productLines = await _dbContext.Table<ProductLineEntity>().ToListAsync();

        //客户地址
        var custAddress = await _dbContext.Table<CustomerAddressEntity>().Where(t => customerIds.Contains(t.CustId) && t.AddressType == 2)
                .ToListAsync().ContinueWith(task => task.IsFaulted ? null : task.Result.GroupBy(t => t.CustId)
                .ToDictionary(t => t.Key, t => t.ToList()));

        // Each customer is assembled purely from the lookups built above, so no further database
        // calls happen inside this projection.
        return customers.Select(customer =>
        {
            // The indexer throws KeyNotFoundException if a customer has no detail row, which fails
            // the whole method instead of skipping that customer.
            var customerDetail = customerDetails[customer.Id];

            // Customers without links get null rather than an empty list, and the DTO carries that
            // null.
            var custEmployeeEelsDto = customerEmployeeRelsDict.ContainsKey(customer.Id) ?
                customerEmployeeRelsDict[customer.Id] : null;
            // Mutates the DTOs held in the dictionary's lists, filling in the product-line name
            // that the link table lacks.
            custEmployeeEelsDto?.ForEach(rel =>
            {
                // Linear search over all product lines for each link; an unknown ProductLineId
                // leaves the name null.
                var productLine = productLines.FirstOrDefault(p => p.Id == rel.ProductLineId);
                rel.ProductLineName = productLine?.Name;
            });
            // Stays null when the address query faulted or the customer has no type-2 address.
            List<CustomerAddressDto> customerAddressDtos = null;
            // custAddress is null when the query task faulted, because the ContinueWith above
            // turns that failure into null instead of throwing. Those customers are then sent
            // without addresses.
            if (custAddress != null && custAddress.TryGetValue(customer.Id, out var addressList))
            {
                // Each address is marked valid and its stored int type is cast to
                // CustomerAddressTypeEnum. Only type-2 rows reach here, because of the query
                // filter.
                customerAddressDtos = addressList.Select(t => new CustomerAddressDto
                {
                    Address = t.Address,
                    Contactor = t.Contactor,
                    Telephone = t.Telephone,
                    RegionId = t.RegionId,
                    AddressType = (CustomerAddressTypeEnum)t.AddressType,
                    Remark = t.Remark,
                    IsValid = true
                }).ToList();
            }

            // Null when the customer has no photos, matching the handling of employee links.
            var custPhotoDtos = customerPhotosDict.ContainsKey(customer.Id) ? customerPhotosDict[customer.Id] : null;

            // Core fields come from the customer row and the rest from the detail row. Detail's
            // Remark is written both at the top level and inside CustomerCredit. Nullable
            // ParentCustId and RecTypeId become 0 when null through GetValueOrDefault.
            var entity = new CustomerCpCreateDto()
            {
                ErrorMsg = customer.ErrorMsg,
                UniqueId = customerDetail.UniqueId,
                Id = customer.Id,
                Name = customer.Name,
                Code = customer.Code,
                CreateTime = customer.CreateTime,
                ModifyTime = customer.ModifyTime,
                StdCustId = customer.StdCustId,
                Address = customer.Address,
                Longitude = customer.Longitude,
                Latitude = customer.Latitude,
                IsWelnoto = customer.IsWelnoto,
                BranchId = customer.BranchId,
                CustChannelTypeId = customer.CustChannelTypeId,
                CustTypeId = customer.CustTypeId,
                BussLineId = customer.BussLineId,
                SourceSysType = customer.SourceSysType,
                Contactor = customer.Contactor,
                Telephone = customer.TelePhone,
                RegionId = customer.RegionId,
                CustGroupId = customerDetail.CustGroupId,
                CustDefinedTypeId = customerDetail.CustDefinedTypeId,
                YdsCustId = customerDetail.YdsCustId,
                RefBranchId = customerDetail.RefBranchId,
                Remark = customerDetail.Remark,
                PriceSetId = customerDetail.PriceSetId,
                TakeArea = customerDetail.TakeArea,
                ParentCustId = customerDetail.ParentCustId.GetValueOrDefault(),
                OilShelfNum = customerDetail.OilShelfNum,
                OilGroundPromotion = customerDetail.OilGroundPromotion,
                IndependentCheckstand = customerDetail.IndependentCheckstand,
                SaleLineId = customerDetail.SaleLineId,
                CustomerSystemId = customerDetail.CustomerSystemId,
                DeliveryAddress = customerDetail.DeliveryAddress,
                DeliveryContactor = customerDetail.DeliveryContactor,
                DeliveryTelephone = customerDetail.DeliveryTelephone,
                OpenBankName = customerDetail.OpenBankName,
                BankNo = customerDetail.BankNo,
                TaxNo = customerDetail.TaxNo,
                LicenseNo = customerDetail.LicenseNo,
                IsValetDelivery = customerDetail.IsValetDelivery,
                ProxyDeliveryCustomerId = customerDetail.ProxyDeliveryCustomerId,
                CustIndustryId = customerDetail.CustIndustryId,
                SpecChannelDistributorId = customerDetail.SpecChannelDistributorId,
                AmapId = customerDetail.AmapId,
                CustomerCredit = new CustomerCreditDto
                {
                    CreditControlType = customerDetail.CreditControlType,
                    CreditControlTypeName = customerDetail.CreditControlTypeName,
                    CreditLimit = customerDetail.CreditLimit,
                    SaleType = customerDetail.SaleType,
                    SaleTypeName = customerDetail.SaleTypeName,
                    AccountPeriodControlType = customerDetail.AccountPeriodControlType,
                    AccountPeriodControlTypeName = customerDetail.AccountPeriodControlTypeName,
                    AccountPeriodType = customerDetail.AccountPeriodType,
                    AccountPeriodTypeName = customerDetail.AccountPeriodTypeName,
                    DayOfRecivedLoan = customerDetail.DayOfRecivedLoan,
                    Remark = customerDetail.Remark,
                    RecTypeId = customerDetail.RecTypeId.GetValueOrDefault(),
                    BeginRecAmount = customerDetail.BeginRecAmount,
                    CurrentRecAmount = customerDetail.CurrentRecAmount,
                    CurrId = customerDetail.CurrId
                },
                CustomerEmployeesRels = custEmployeeEelsDto,
                CustomerPhotos = custPhotoDtos,
                CustAddress = customerAddressDtos
            };
            // One DTO per customer; ToList runs the projection now, so any missing-detail
            // exception surfaces inside this method.
            return entity;
        }).ToList();
    }
}
