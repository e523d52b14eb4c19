/*
 * Builds the read-only detail view of one customer from the device's local SQLite tables, with no
 * server call. Inside a single connection callback it remaps the caller's id, loads the customer
 * detail row, and turns each foreign key into a display name with a lookup by id. It then gathers
 * child rows (contacts, photos, delivery addresses, employee relations, Zalnotix relations) and
 * the customer's price sets, and maps everything into one CustomerCpDto. Four references must
 * exist locally (branch, business line, customer type and channel type), and a missing one throws
 * CaltaRo1Exception. Every other reference that cannot be found just leaves its name null.
 */
using LanvoBex.Mobile.Common.Helpers;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Customer.Zalnotix;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Data.Request.Customer.Common;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Common;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanvoBex.Mobile.Stores.AppService
{
    /// <summary>
    /// 客户档案
    /// </summary>
    public partial class CustomerAppService
    {
        /// <summary>
        /// 本地客户详细数据-cp
        /// </summary>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public CustomerCpDto GetDetailNewByOffline_cp(long customerId)
        {
            // Stays null unless the callback reaches the object initializer at the end. Any
            // exception thrown earlier in the callback skips the assignment.
            CustomerCpDto result = null;
            // All reads, including the id remapping and QueryPriceSet, share the connection handed
            // to this callback, so the whole detail is assembled from one connection.
            SQLiteConnectionExtension.Conn(conn =>
            {
                // The incoming id is swapped for the latest id recorded for this customer under
                // the customer module before anything is read. Every lookup below, including the Zalnotix
                // relation query that filters on customerId, therefore uses the remapped value
                // rather than the one the caller passed.
                customerId = _idAppService.GetLatestId(conn, customerId, OfflineModule.Customer);
                // The detail row is read by the remapped id. A null here means this customer's
                // detail has not been stored on the device.
                var customerDetail = conn.GetEntity<CustomerCpDetailEntity>(customerId);
                if (customerDetail == null)
                {
                    // The message says the customer detail data has not been downloaded, which
                    // separates this case from the missing-reference errors below.
                    throw new CaltaRo1Exception("客户详情数据未下载");
                }

                // The branch is mandatory because BranchName is read from it without a null check
                // when the DTO is built. The error message carries the BranchId that could not be
                // found.
                var customerBranchName = conn.GetEntity<BranchEntity>(customerDetail.BranchId);
                if (customerBranchName == null)
                {
                    throw new CaltaRo1Exception($"未找到户头{customerDetail.BranchId}");
                }
                //区域公司
                var refBranchName = conn.GetEntity<BranchEntity>(customerDetail.RefBranchId);
                //业务线
                var businessLineName = conn.GetEntity<BusinessLineEntity>(customerDetail.BussLineId);
                // BussLineCode and BussLineName are both read straight from this entity, so a
                // missing business line stops the load instead of producing a partial result.
                if (businessLineName == null)
                {
                    throw new CaltaRo1Exception($"未找到业务线{customerDetail.BussLineId}");
                }
                //客户类型
                var customerTypeName = conn.GetEntity<CustomerTypeEntity>(customerDetail.CustTypeId);
                // CustTypeName is read without a null check, so an unknown CustTypeId has to stop
                // the load here.
                if (customerTypeName == null)
                {
                    throw new CaltaRo1Exception($"未找到客户类型{customerDetail.CustTypeId}");
                }

                var customerPriceSet = conn.GetEntity<PriceSetEntity>(customerDetail.PriceSetId);
                //渠道类型
                var customerChannelTypeName = conn.GetEntity<CustomerChannelTypeEntity>(customerDetail.CustChannelTypeId);
                // CustChannelTypeCode and CustChannelTypeName both come from this entity, so it is
                // the last mandatory reference checked.
                if (customerChannelTypeName == null)
                {
                    throw new CaltaRo1Exception($"未找到渠道类型{customerDetail.CustChannelTypeId}");
                }
                // Contacts are matched on the detail row's Id. All matching rows are mapped later
                // with no validity filter.
                var customerContacts = conn.Where<CustomerContactEntity>(r => r.CustId == customerDetail.Id);

                // The level is only looked up when CustomerLevelId has a value greater than zero.
                // For example, a null or 0 level id gives a null CustomerLevelName, while
                // CustomerLevelId is still copied unchanged into the result.
                var customerLevel = customerDetail.CustomerLevelId != null && customerDetail.CustomerLevelId > 0 ? conn.GetEntity<CustomerLevelEntity>(customerDetail.CustomerLevelId.Value) : null;

                // When mapped, each photo's PhotoPath takes the stored PhotoKey, and both PhotoUrl
                // and PhotoPathUrl take the stored PhotoUrl.
                var customerPhotos = conn.Where<CustomerPhotoEntity>(r => r.CustId == customerDetail.Id);
                //客户经理
                var customerEmploRels = conn.Where<CustomerEmployeeRelEntity>(r => r.CustId == customerDetail.Id);

                // Employee ids are collected first so that all employees come back in one query,
                // not one lookup per relation.
                var empIds = customerEmploRels.Select(r => r.EmpId).ToList();
                // Keying by employee Id lets each relation find its employee directly when the
                // relations are mapped at the end.
                var empDictory = conn.Where<EmployeeEntity>(r => empIds.Contains(r.Id)).ToDictionary(r => r.Id);

                var productLineIds = customerEmploRels.Select(r => r.ProductLineId).ToList();
                // Product line names are fetched in one batch and reduced to an id-to-name map.
                // Only the name is used for each relation.
                var productLineNameDict = conn.GetEntitiesByIds<ProductLineEntity>(productLineIds).ToDictionary(r => r.Id, r => r.Name);
                //客户自定义分类
                var customerDefinedTypeName = conn.GetEntity<CustomerDefinedTypeEntity>(customerDetail.CustDefinedTypeId);
                //客户所属行业

                var customerIndustryName = conn.GetEntity<CustomerIndustryEntity>(customerDetail.CustIndustryId);

                //代配送商
                var proxyDeliverCustomer = conn.GetEntity<ProxyDeliveryCustomerEntity>(customerDetail.ProxyDeliveryCustomerId);
                //结算客户
                var setttleCustomer = conn.GetEntity<CustomerEntity>(customerDetail.SettleCustId);
                // The special channel distributor is optional. If it is missing,
                // SpecChannelDistributorName is null and its id is still copied.
                var specChannelDistributor = conn.GetEntity<SpecialChannelDistributorEntity>(customerDetail.SpecChannelDistributorId);

                // Zalnotix relations are filtered by the remapped customerId, while the other
                // child tables filter by customerDetail.Id. The list is projected to id/name
                // pairs, so no further lookups are made for them.
                var fccustomers = conn.Where<ZalnotixCustomerRelEntity>(r=>r.CustomerId==customerId).Select(r => new ZalnotixCustomer() {Id=r.FCCustomerId,Name=r.FCCustomerName }).ToList();

                // The parent customer is only looked up when ParentCustId has a value. The result
                // then turns a null ParentCustId into 0 and leaves ParentCustName null.
                var parentCustomer = customerDetail.ParentCustId==null?null:conn.GetEntity<CustomerEntity>(customerDetail.ParentCustId.Value);
                // The customer system is optional, so a missing row only nulls CustomerSystemName.
                var customerSystem = conn.GetEntity<CustomerSystemEntity>(customerDetail.CustomerSystemId);
                var priceSetInfo = conn.GetEntity<CustomerEntity>(customerDetail.Id);
                // One condition is built from the customer's id, type and distributor, and the
                // returned list is searched twice. The first search finds the entry whose
                // PriceSetId equals the detail's PriceSetId for this customer. The second finds
                // the first entry flagged IsBasic. If QueryPriceSet returns null, both results
                // stay null through the null-conditional calls.
                var costomerPriceSet = QueryPriceSet(conn,new List<CustomerPriceSetCondition>() { new CustomerPriceSetCondition() { CustomerId = customerDetail.Id, CustomerType = customerDetail.CustTypeId, DistributorId = customerDetail.DistributorId } });
                //价格套
                CustomerPriceSetDto priceSet = costomerPriceSet?.FirstOrDefault(p => p.PriceSetId == customerDetail.PriceSetId && p.CustomerId == customerDetail.Id);
                //是否基础价格套
                CustomerPriceSetDto publicPriceDto = costomerPriceSet?.FirstOrDefault(p => p.IsBasic);

                // Only rows with AddressType 2 that are marked IsValid are kept. ToList runs the
                // query before the rows are mapped to DTOs, and the numeric type is cast to
                // CustomerAddressTypeEnum.
                var customerAddresses = conn.Where<CustomerAddressEntity>(t => t.CustId == customerDetail.Id && t.AddressType == 2 && t.IsValid).ToList().
                    Select(t => new CustomerAddressDto()
                    {
                        Address = t.Address,
                        Contactor = t.Contactor,
                        CustId = t.CustId,
                        AddressType = (CustomerAddressTypeEnum)t.AddressType,
                        Telephone = t.Telephone,
                        RegionId = t.RegionId,
                        Id = t.Id,
                        Remark = t.Remark
                    }).ToList();
                // PriceSetId in the result comes from the matched price-set entry, not from the
                // detail row. For example, if the detail holds price set 7 but the query returns
                // no entry for 7 and this customer, PriceSetId is 0 and PriceSetName is null.
                // StdCustName fills both StandardCustomerName and StdCustName, CustomerCredit
                // carries only SaleType, and the group name is resolved through
                // DataTransfer.GetCustGroupName rather than a table.
                result = new CustomerCpDto
                {
                    Id = customerDetail.Id,
                    Name = customerDetail.Name,
                    Code = customerDetail.Code,
                    CreateTime = customerDetail.CreateTime,
                    CompanyId = customerDetail.CompanyId,
                    Status = (CpApproveStatus)customerDetail.Status,
                    Address = customerDetail.Address,
                    AmapId = customerDetail.AmapId,
                    BankNo = customerDetail.BankNo,
                    BranchId = customerDetail.BranchId,
                    BranchName = customerBranchName.Name,
                    BussLineId = customerDetail.BussLineId,
                    BussLineCode = businessLineName.Code,
                    BussLineName = businessLineName.Name,
                    ContactDepartment = customerDetail.ContactDepartment,
                    Contactor = customerDetail.Contactor,
                    CustChannelTypeId = customerDetail.CustChannelTypeId,
                    CustChannelTypeCode = customerChannelTypeName.Code,
                    CustChannelTypeName = customerChannelTypeName.Name,
                    CustCodeId = customerDetail.CustCodeId,
                    CustCodeName = customerDetail.CustCodeName,
                    CustDefinedTypeId = customerDetail.CustDefinedTypeId,
                    CustDefinedTypeName = customerDefinedTypeName?.Name,
                    CustGroupId = customerDetail.CustGroupId,
                    CustGroupName = DataTransfer.GetCustGroupName(customerDetail.CustGroupId),
                    CustIndustryCorpId = customerDetail.CustIndustryCorpId,
                    CustIndustryId = customerDetail.CustIndustryId,
                    CustIndustryName = customerIndustryName?.Name,
                    CustTypeId = customerDetail.CustTypeId,
                    CustTypeName = customerTypeName.Name,
                    DecisionDepartment = customerDetail.DecisionDepartment,
                    DecisionMaker = customerDetail.DecisionMaker,
                    DeliveryAddress = customerDetail.DeliveryAddress,
                    DeliveryAddressId = customerDetail.DeliveryAddressId,
                    DeliveryContactor = customerDetail.DeliveryContactor,
                    DeliveryTelephone = customerDetail.DeliveryTelephone,
                    CustAddress = customerAddresses,
                    DisableReason = customerDetail.DisableReason,
                    DisableReasonDesc = customerDetail.DisableReasonDesc,
                    DisableReasonStr = customerDetail.DisableReasonStr,
                    DistributorContractId = customerDetail.DistributorContractId,
                    DistributorId = customerDetail.DistributorId,
                    GeneralWarehouseId = customerDetail.GeneralWarehouseId,
                    GeneralWarehouseName = customerDetail.GeneralWarehouseName,
                    HalfMonthlySale = customerDetail.HalfMonthlySale,
                    IndependentCheckstand = customerDetail.IndependentCheckstand,
                    IsCanUpdateCustType = customerDetail.IsCanUpdateCustType,
                    IsDisable = customerDetail.IsDisable,
                    IsValetDelivery = customerDetail.IsValetDelivery,
                    IsWelnoto = customerDetail.IsWelnoto,
                    Latitude = customerDetail.Latitude,
                    Longitude = customerDetail.Longitude,
                    LicenseNo = customerDetail.LicenseNo,
                    MnemonicCode = customerDetail.MnemonicCode,
                    OilGroundPromotion = customerDetail.OilGroundPromotion,
                    OilShelfNum = customerDetail.OilShelfNum,
                    OpenBankName = customerDetail.OpenBankName,
                    ParentCustId = customerDetail.ParentCustId ?? 0,
                    ParentCustName = parentCustomer?.Name,
                    PriceSetId = priceSet?.PriceSetId ?? 0,
                    PriceSetName = priceSet?.PriceSetName,
                    ProxyDeliveryCustomerId = customerDetail.ProxyDeliveryCustomerId,
                    ProxyDeliveryCustomerName = proxyDeliverCustomer?.Name,
                    PurchasePrefer = customerDetail.PurchasePrefer,
                    RefBranchId = customerDetail.RefBranchId,
                    RefBranchName = refBranchName?.Name,
                    RegionFullPath = customerDetail.RegionFullPath,
                    RegionName = customerDetail.RegionFullName,
                    RegionId = customerDetail.RegionId,
                    Remark = customerDetail.Remark,
                    SaleLineId = customerDetail.SaleLineId,
                    ServeStaff = customerDetail.ServeStaff,
                    SettleCustId = customerDetail.SettleCustId,
                    SettleCustName = setttleCustomer?.Name,
                    SourceSysType = customerDetail.SourceSysType,
                    SpecChannelDistributorId = customerDetail.SpecChannelDistributorId,
                    SpecChannelDistributorName = specChannelDistributor?.Name,
                    SpecialRemark = customerDetail.SpecialRemark,
                    StandardCustomerCode = customerDetail.StdCustCode,
                    StandardCustomerName = customerDetail.StdCustName,
                    StdCustName=customerDetail.StdCustName,
                    StdCustId=customerDetail.StdCustId,
                    StdExtIsValidSuccess = customerDetail.StdExtIsValidSuccess,
                    TakeArea = customerDetail.TakeArea,
                    TaxNo = customerDetail.TaxNo,
                    Telephone = customerDetail.Telephone,
                    UsuallyBudget = customerDetail.UsuallyBudget,
                    YdsCustId = customerDetail.YdsCustId,
                    CustomerContacts = customerContacts.Select(r => new CustomerContactDto()
                    {
                        Contactor = r.Contactor,
                        CustId = r.CustId,
                        Id = r.Id,
                        Remark = r.Remark,
                        Telephone = r.Telephone
                    }).ToList(),
                    CustomerCooperationOption = customerDetail.CustomerCooperationOption,
                    CustomerLevelId = customerDetail.CustomerLevelId,
                    CustomerLevelName = customerLevel?.Name,
                    CustomerPhotos = customerPhotos.Select(r => new CustomerPhotoDto
                    {
                        Id = r.Id,
                        CustId = r.CustId,
                        KeySrcType = r.KeySrcType,
                        PhotoKey = r.PhotoKey,
                        PhotoName = r.PhotoName,
                        PhotoPath = r.PhotoKey,
                        PhotoPathUrl = r.PhotoUrl,
                        PhotoUrl = r.PhotoUrl,
                        PhotoTypeId = r.PhotoTypeId,
                    }).ToList(),
                    CustomerSystemId = customerDetail.CustomerSystemId,
                    CustomerSystemName = customerSystem?.Name,
                    MobileFCCustomers=fccustomers,
                    SaleType= customerDetail.SaleType,
                    IsGold=customerDetail.IsGold,
                    PublicPriceSetId = publicPriceDto?.PriceSetId,
                    PublicPriceSetName = publicPriceDto?.PriceSetName,
                    CustomerCredit = new CustomerCreditDto() {  SaleType=customerDetail.SaleType},
                    CustomerEmployeesRels = customerEmploRels.Select(r =>
                    {
                        // An employee or product line that is not in the local tables does not
                        // stop the load. Its name fields come out null, and the relation keeps its
                        // own Id.
                        var emp = empDictory.ContainsKey(r.EmpId) ? empDictory[r.EmpId] : null;
                        // A product line id with no local row gives a null ProductLineName. The
                        // relation keeps its ProductLineId.
                        var productLineName = productLineNameDict.ContainsKey(r.ProductLineId) ? productLineNameDict[r.ProductLineId] : null;
                        // IsValid is copied from each relation instead of being used as a filter,
                        // so relations that are not valid still appear in the list.
                        return new CustomerEmployeeRelDto()
                        {
                            CustId = r.CustId,
                            EmpCode = emp?.Code,
                            EmpId = r.EmpId,
                            EmpEmail = emp?.EMail,
                            EmpMobilePhone = emp?.MobilePhone,
                            EmpName = emp?.Name,
                            Id = r.Id,
                            IsDefault = r.IsDefault,
                            IsValid = r.IsValid,
                            ProductLineId = r.ProductLineId,
                            ProductLineName = productLineName,
                            Remark = r.Remark
                        };
                    }).ToList()
                };
            });
            // Holds a value only if Conn has run the callback to the end before it returns.
            // Otherwise the null set at the start is returned.
            return result;
        }
    }
}
