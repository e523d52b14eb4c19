/*
 * Gathers the local records for a set of customer ids into upload DTOs, reports how many customers
 * are waiting to be uploaded, and updates local state once the server has answered.
 * GetUpdatedCpCustomerUpload reads the base customer rows, the detail rows sharing the same Id,
 * employee links, photos, delivery addresses and all product lines. It joins them in memory by
 * customer id into one CustomerCpUpdateDto per customer. The two count queries select Modified
 * customers of the Terminal business line, one for Dealer type and one for CustomerDefined type.
 * After each reply, UploadCpCustomerUpdateSucceedAsync either records the error or marks the base
 * and detail records as uploaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LanvoBex.Mobile.Common;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Stores.Entity;

namespace LanvoBex.Mobile.Stores.AppService
{
    public partial class DataUploadAppService
    {
    /// <summary>
    /// 修改经销商
    /// </summary>
    /// <param name="customerIds"></param>
    /// <returns></returns>
    private async Task<List<CustomerCpUpdateDto>> GetUpdatedCpCustomerUpload(List<long> customerIds)
    {
        //读取客户基本信息
        var customers = await _customerService.GetEntitiesByIdsAsync(customerIds, true);

        //客户详情信息
        var customerCpDetail = await _customerCpDetailService.GetEntitiesByIdsAsync(customerIds, true);
        // Details are keyed by the customer Id they share with the base record. ToDictionary
        // throws if two detail rows share an Id.
        var customerDetails = customerCpDetail.ToDictionary(r => r.Id);

        //客户关联员工
        var customerEmployeeRels = await _customerEmployeeRelService.GetEntitiesAsync(
            query => query.Where(r => customerIds.Contains(r.CustId)));
        // Links are grouped per customer and copied into DTOs here. ProductLineName is left unset
        // and is filled in later inside the projection. Customers without links get no key.
        var customerEmployeeRelsDict = customerEmployeeRels.GroupBy(r => r.CustId)
            .ToDictionary(r => r.Key, p => p.Select(r => new CustomerEmployeeRelDto()
            {
                CustId = r.CustId,
                EmpId = r.EmpId,
                IsDefault = r.IsDefault,
                ProductLineId = r.ProductLineId,
                Remark = r.Remark,
                IsValid = r.IsValid,
            }).ToList());

        //客户图片信息
        var customerPhotos = await _customerPhotoService.GetEntitiesAsync(
            query => query.Where(r => customerIds.Contains(r.CustId)));
        // Photos are grouped per customer into DTOs. Customers without photos get no key.
        var customerPhotosDict = customerPhotos.GroupBy(r => r.CustId)
            .ToDictionary(r => r.Key, p => p.Select(r => new CustomerPhotoDto()
            {
                CustId = r.CustId,
                KeySrcType = r.KeySrcType,
                PhotoKey = r.PhotoKey,
                PhotoName = r.PhotoName,
                PhotoTypeId = r.PhotoTypeId,
                PhotoUrl = r.PhotoUrl,
            }).ToList());

        // Every product line is loaded once so that relation names can be resolved in memory
        // instead of querying once per relation.
        var productLines = await this._dbContext.Table<ProductLineEntity>().ToListAsync();

        // custId,CustomerAddress 客户地点
        var custAddress = await this._dbContext.Table<CustomerAddressEntity>()
            .Where(t => customerIds.Contains(t.CustId))
            .Where(t => t.AddressType == (int)CustomerAddressTypeEnum.Delivery)
            .ToListAsync().ContinueWith(task =>
            {
                // The continuation turns a faulted address query into a null result instead of
                // rethrowing the exception.
                if (task.IsFaulted)
                {
                    return null;
                }

                // Only Delivery-type addresses reach this point. They are grouped into a list per
                // customer id.
                return task.Result.GroupBy(t => t.CustId).ToDictionary(t => t.Key, t => t.ToList());
            });

        // Produces exactly one DTO per base customer row, in the order the customer service
        // returned them.
        var customerCpDatas = customers.Select(customer =>
        {
            // The indexer requires a detail row for every customer. A customer without one raises
            // KeyNotFoundException and aborts the whole batch.
            var customerDetail = customerDetails[customer.Id];

            #region 客户员工关系维护
            // A customer with no links gets null rather than an empty list. Otherwise the DTO list
            // built above is reused, so the loop below fills in names on the same objects that are
            // sent.
            var customerEmployees = customerEmployeeRelsDict.ContainsKey(customer.Id) ? customerEmployeeRelsDict[customer.Id] : null;
            customerEmployees?.ForEach(rel =>
            {
                // This is a linear search over the loaded lines. A ProductLineId with no matching
                // line leaves ProductLineName null.
                var productLine = productLines.FirstOrDefault(p => p.Id == rel.ProductLineId);
                rel.ProductLineName = productLine?.Name;
            });
            #endregion
            #region 客户地点新增/修改
            // The address list stays null when the customer has no delivery address.
            List<CustomerAddressDto> customerAddresses = null;
            if (custAddress.TryGetValue(customer.Id, out var values))
            {
                // Addresses still in the Added state are sent with Id 0, while all others keep
                // their local Id. For example, a new address with local Id 17 goes out as 0, and a
                // modified one with Id 17 stays 17.
                customerAddresses = values.Select(t => new CustomerAddressDto()
                {
                    Id = t.State == EntityState.Added ? 0 : t.Id,
                    CustId = t.CustId,
                    Address = t.Address,
                    Contactor = t.Contactor,
                    Telephone = t.Telephone,
                    RegionId = t.RegionId,
                    AddressType = (CustomerAddressTypeEnum)t.AddressType,
                    Remark = t.Remark
                }).ToList();
            }
            #endregion
            #region 客户图片确认
            // A customer without photos sends null here.
            var customerPhoto = customerPhotosDict.ContainsKey(customer.Id) ? customerPhotosDict[customer.Id] : null;
            #endregion
            //客户主信息
            var customerCpData = new CustomerCpUpdateDto()
            {
                Id = customer.Id, //客户ID
                Name = customer.Name,//客户名称
                Code = customer.Code, //客户编码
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
                PriceSetId = customerDetail.PriceSetId,//物价集id
                TakeArea = customerDetail.TakeArea,
                ParentCustId = customerDetail.ParentCustId ?? 0,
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
                IsValetDelivery = customerDetail.IsValetDelivery,//是否委托配送
                ProxyDeliveryCustomerId = customerDetail.ProxyDeliveryCustomerId,//委配客户
                CustIndustryId = customerDetail.CustIndustryId,//行业类型
                SpecChannelDistributorId = customerDetail.SpecChannelDistributorId,//特渠商id
                AmapId = customerDetail.AmapId, //高德id
                CustomerCredit = new CustomerCreditDto()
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
                    RecTypeId = customerDetail.RecTypeId ?? 0,
                    BeginRecAmount = customerDetail.BeginRecAmount,
                    CurrentRecAmount = customerDetail.CurrentRecAmount,
                    CurrId = customerDetail.CurrId
                },
                CustomerEmployeesRels = customerEmployees,
                CustomerPhotos = customerPhoto,

                SettleCustId = customerDetail.SettleCustId,
                MnemonicCode = customerDetail.MnemonicCode,
                CustCodeId = customerDetail.CustCodeId,
                CustIndustryCorpId = customerDetail.CustIndustryCorpId,
                CustAddress = customerAddresses,
                ErrorMsg = customer.ErrorMsg,
                UniqueId = customerDetail.UniqueId
            };
            return customerCpData;
        })
            .ToList();

        return customerCpDatas;
    }

    /// <summary>
    /// 获取需要修改经销商数量
    /// </summary>
    /// <returns></returns>
    public async Task<int> QueryUpdateCpCustomerUploadCountAsync()
    {
        // This counts base customer rows that are Modified, belong to the Terminal business line
        // and are of Dealer type. GetUpdatedCpCustomerUpload applies no such filter itself, so the
        // ids it receives determine what gets built.
        var count = await _customerService.CountAsync(query => query.Where(t =>
            t.State == EntityState.Modified && t.BussLineId == (long)BusinessLineEnum.Terminal &&
            t.Type == (int)CustomerTypeEnum.Dealer));
        return count;
    }
    /// <summary>
    /// 修改经销商上传成功更新状态
    /// </summary>
    /// <param name="customerId"></param>
    /// <param name="code"></param>
    /// <param name="success"></param>
    /// <param name="errorMsg"></param>
    /// <returns></returns>
    public async Task UploadCpCustomerUpdateSucceedAsync(long customerId, string code = null, bool success = true, string errorMsg = null)
    {
        //修改客户定义表状态
        var customerInfo = await _customerService.GetEntityAsync(customerId);
        // Throws before any state is changed when the base record is missing.
        if (customerInfo == null)
        {
            throw new CaltaRo1Exception("客户信息不存在");
        }
        // On failure, only the base record is touched: the error message is stored and it is
        // saved, the detail record is left as it is, and the method returns early.
        if (!success)
        {
            customerInfo.SetLocalUploadFailed(errorMsg);
            await _customerService.UpdateAsync(customerInfo, false);
            return;
        }
        //修改客户呈现详情表状态
        customerInfo.SetLocalUnchangedState(UploadedState.Uploaded);
        // The base record has only been changed in memory at this point. Its Update runs in the
        // transaction at the end, so a missing detail row throws before anything is written on the
        // success path.
        var detailInfo = await _customerCpDetailService.GetEntityAsync(customerId);
        if (detailInfo == null)
        {
            throw new CaltaRo1Exception("客户详情信息不存在");
        }
        detailInfo.SetLocalUnchangedState(UploadedState.Uploaded);
        // After a successful upload, a Frozen status becomes Approved on each record. Every other
        // status is left unchanged.
        if (customerInfo.Status == (int)StatusEnum.Frozen)
        {
            customerInfo.Status = (int)StatusEnum.Approved;
        }
        if (detailInfo.Status == (int)StatusEnum.Frozen)
        {
            detailInfo.Status = (int)StatusEnum.Approved;
        }
        // Clears the location-changed flag on the detail record once the upload has succeeded.
        if (detailInfo.LocationChanged)
        {
            detailInfo.LocationChanged = false;
        }
        // The returned code only fills blank codes, and existing ones are kept. For example, with
        // code "X", an empty detail code and a customer code "A", the detail record becomes "X"
        // and the customer stays "A".
        if (!string.IsNullOrWhiteSpace(code))
        {
            if (string.IsNullOrWhiteSpace(detailInfo.Code))
            {
                detailInfo.Code = code;
            }
            if (string.IsNullOrWhiteSpace(customerInfo.Code))
            {
                customerInfo.Code = code;
            }
        }
        // Both records are written inside a single transaction so they are updated together.
        await _dbContext.RunInTransactionAsync(conn =>
        {
            conn.Update(customerInfo);
            conn.Update(detailInfo);
        });
    }

    /// <summary>
    /// Uses the same Modified and Terminal filter as the dealer count, but counts CustomerDefined
    /// customers instead.
    /// </summary>
    public async Task<int> QueryStdCustomerUploadCountAsync()
    {
        var count = await _customerService.CountAsync(query => query.Where(t =>
            t.State == EntityState.Modified && t.BussLineId == (long)BusinessLineEnum.Terminal &&
            t.Type == (int)CustomerTypeEnum.CustomerDefined));
        return count;
    }
    }
}
