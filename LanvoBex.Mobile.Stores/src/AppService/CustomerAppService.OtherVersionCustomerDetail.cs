/*
 * Builds the full detail view of one customer entirely from the local SQLite store, inside a
 * single Execute callback that supplies the connection. It resolves the current id for the
 * customer and loads the stored detail row. It then turns the two custom attribute codes into
 * labels and value names, and looks up each referenced record: branch, business line, types,
 * level, industry, related customers, contacts, photos, employees, product lines, price sets and
 * addresses. Everything is copied into one CustomerCpDto. A missing detail row, branch, business
 * line, customer type or channel type raises CaltaRo1Exception, while the other lookups leave
 * their names null. The built DTO leaves the callback through a captured local and is returned
 * with the callback's Success and Message.
 */
using FluentValidation;
using FluentValidation.Results;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Customer.Zalnotix;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Data.Request.Customer.Common;
using LanvoBex.Mobile.Data.Shared;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SQLite;
using LanvoBex.Mobile.Stores.Common;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;

namespace LanvoBex.Mobile.Stores.AppService
{
    public partial class CustomerAppService
    {
        public BaseJsonResponse<CustomerCpDetailDto> GetCustomerDetail(long customerId)
        {
            // Declared outside the callback so the lambda can assign it; if anything throws before
            // the DTO is built, Data in the returned response is null.
            CustomerCpDto result = null;
            var response = Execute(conn =>
            {
                // The parameter itself is overwritten with the id from GetLatestId, so every later
                // use of customerId, including the Zalnotix relation query further down, sees the
                // resolved id rather than the one passed in.
                customerId = _idAppService.GetLatestId(conn, customerId, OfflineModule.Customer);
                var customerDetail = conn.GetEntity<CustomerCpDetailEntity>(customerId); //  客户详情数据, 需提前保存, 里面包含丰富数据
                if (customerDetail == null)
                {
                    throw new CaltaRo1Exception("客户详情数据未下载");
                }
                // These stay null unless the customer has the matching attribute code set and a
                // definition for it exists for the customer's distributor.
                string attribute1 = null, attribute2 = null;
                string attribute1Value = null, attribute2Value = null;
                long? attribute1Id = null, attribute2Id = null;
                //  属性名称
                var attributeName1 = CustomerAttributeName.Attribute1;
                var attributeName2 = CustomerAttributeName.Attribute2;
                //  属性
                CustomerAttributeType? attributeType1 = null, attributeType2 = null;
                //  属性值处理
                if (!string.IsNullOrEmpty(customerDetail.Attribute1Code) || !string.IsNullOrEmpty(customerDetail.Attribute2Code))
                {
                    // Attribute definitions are scoped per distributor, so only rows sharing the
                    // customer's DistributorId can supply names and types.
                    var dicts = conn.Table<CustomerDefinedAttributeEntity>().Where(query => query.DistributorId == customerDetail.DistributorId);
                    // Narrows the query to the attribute names whose codes are actually set on the
                    // customer. The outer check guarantees at least one is set, so one of these
                    // three branches always applies.
                    if (!string.IsNullOrEmpty(customerDetail.Attribute1Code) && !string.IsNullOrEmpty(customerDetail.Attribute2Code))
                    {
                        dicts = dicts.Where(query => query.Code == attributeName1 || query.Code == attributeName2);
                    }
                    else if (!string.IsNullOrEmpty(customerDetail.Attribute1Code))
                    {
                        dicts = dicts.Where(query => query.Code == attributeName1);
                    }
                    else if (!string.IsNullOrEmpty(customerDetail.Attribute2Code))
                    {
                        dicts = dicts.Where(query => query.Code == attributeName2);
                    }
                    // Keyed by Code, which holds the attribute name here; two definitions with the
                    // same code for one distributor would make ToDictionary throw
                    // ArgumentException.
                    var dictDict = dicts.ToDictionary(item => item.Code);

                    // A found definition supplies the label, the attribute type and the id that
                    // the value lookup below filters on; without it all three stay null.
                    if (!string.IsNullOrEmpty(customerDetail.Attribute1Code) && dictDict.TryGetValue(CustomerAttributeName.Attribute1, out var property1))
                    {
                        attribute1 = property1.Name;
                        attributeType1 = property1.AttributeType;
                        attribute1Id = property1.Id;
                    }
                    if (!string.IsNullOrEmpty(customerDetail.Attribute2Code) && dictDict.TryGetValue(CustomerAttributeName.Attribute2, out var property2))
                    {
                        attribute2 = property2.Name;
                        attributeType2 = property2.AttributeType;
                        attribute2Id = property2.Id;
                    }

                    //  值等需要单独查询
                    var detailCodes = new List<string>();
                    // A code is collected even when its definition was not found, but only found
                    // definitions contribute an id, so detailIds can be shorter than detailCodes.
                    var detailIds = new List<long>();
                    if (!string.IsNullOrEmpty(customerDetail.Attribute1Code))
                    {
                        detailCodes.Add(customerDetail.Attribute1Code);
                        if (attribute1Id.HasValue)
                        {
                            detailIds.Add(attribute1Id.Value);
                        }
                    }
                    if (!string.IsNullOrEmpty(customerDetail.Attribute2Code))
                    {
                        detailCodes.Add(customerDetail.Attribute2Code);
                        if (attribute2Id.HasValue)
                        {
                            detailIds.Add(attribute2Id.Value);
                        }
                    }

                    // Value names are looked up only when at least one definition was found; if
                    // neither was found, both value fields stay null even though codes are set.
                    if (detailIds.Any() && detailCodes.Any())
                    {
                        // A value row must belong to one of the found definitions and carry one of
                        // the customer's codes; the result is keyed by value code so each
                        // attribute can find its own entry.
                        var attributeValueDetailDict = conn.Table<CustomerDefinedAttributeDetailEntity>().Where(query => detailIds.Contains(query.AttributeId)).Where(query => detailCodes.Contains(query.Code)).ToDictionary(v => v.Code);
                        // Example: Attribute1Code "A01" with a value row named "Large" gives
                        // attribute1Value "Large"; a code with no matching row falls through to
                        // the else branch and keeps the raw code.
                        if (!string.IsNullOrEmpty(customerDetail.Attribute1Code) && attributeValueDetailDict.TryGetValue(customerDetail.Attribute1Code, out var detail))
                        {
                            attribute1Value = detail.Name;
                        }
                        else
                        {
                            // Falls back to the raw code, so an empty Attribute1Code is copied as
                            // is while attribute 2 resolves normally.
                            attribute1Value = customerDetail.Attribute1Code;
                        }

                        if (!string.IsNullOrEmpty(customerDetail.Attribute2Code) && attributeValueDetailDict.TryGetValue(customerDetail.Attribute2Code, out detail))
                        {
                            attribute2Value = detail.Name;
                        }
                        else
                        {
                            attribute2Value = customerDetail.Attribute2Code;
                        }
                    }
                }

                //  冗余
                var branch = conn.GetEntity<BranchEntity>(customerDetail.BranchId);
                // Branch, business line, customer type and channel type are required; a missing
                // row stops the whole detail build with an exception naming the id.
                if (branch == null)
                {
                    throw new CaltaRo1Exception($"未找到户头{customerDetail.BranchId}");
                }
                // The reference branch is optional; a missing row only leaves RefBranchName null.
                var refBranch = conn.GetEntity<BranchEntity>(customerDetail.RefBranchId);
                var busLine = conn.GetEntity<BusinessLineEntity>(customerDetail.BussLineId);
                if (busLine == null)
                {
                    throw new CaltaRo1Exception($"未找到业务线{customerDetail.BussLineId}");
                }
                var custType = conn.GetEntity<CustomerTypeEntity>(customerDetail.CustTypeId);
                if (custType == null)
                {
                    throw new CaltaRo1Exception($"未找到客户类型{customerDetail.CustTypeId}");
                }

                var priceSet = conn.GetEntity<PriceSetEntity>(customerDetail.PriceSetId);
                var channelType = conn.GetEntity<CustomerChannelTypeEntity>(customerDetail.CustChannelTypeId);
                if (channelType == null)
                {
                    throw new CaltaRo1Exception($"未找到渠道类型{customerDetail.CustChannelTypeId}");
                }
                var contacts = conn.Where<CustomerContactEntity>(r => r.CustId == customerDetail.Id);
                // The level is looked up only for a positive id; a null, zero or negative level id
                // leaves the level name null without a query.
                var customerLevel = customerDetail.CustomerLevelId is null or <= 0 ? null : conn.GetEntity<CustomerLevelEntity>(customerDetail.CustomerLevelId!.Value);
                var customerPhotos = conn.Where<CustomerPhotoEntity>(r => r.CustId == customerDetail.Id);
                var cpEmpRels = conn.Where<CustomerEmployeeRelEntity>(r => r.CustId == customerDetail.Id);
                // The employee relations give both the employee ids for name and code lookup and,
                // per relation, the product line whose name is shown.
                var empIds = cpEmpRels.Select(r => r.EmpId).ToList();
                var empDictory = conn.Where<EmployeeEntity>(r => empIds.Contains(r.Id)).ToDictionary(r => r.Id);
                var cpProductRels = cpEmpRels.Select(r => r.ProductLineId).ToList();
                var productLines = conn.GetEntitiesByIds<ProductLineEntity>(cpProductRels);
                var productLineNameDict = productLines.ToDictionary(r => r.Id, r => r.Name);

                // These references are optional; each missing row only leaves the matching name
                // field null in the result.
                var defType = conn.GetEntity<CustomerDefinedTypeEntity>(customerDetail.CustDefinedTypeId);
                var custIndustry = conn.GetEntity<CustomerIndustryEntity>(customerDetail.CustIndustryId);
                var proxyCust = conn.GetEntity<ProxyDeliveryCustomerEntity>(customerDetail.ProxyDeliveryCustomerId);
                var settleCust = conn.GetEntity<CustomerEntity>(customerDetail.SettleCustId);
                var specChannelDistributor = conn.GetEntity<SpecialChannelDistributorEntity>(customerDetail.SpecChannelDistributorId);
                //  冗余
                var fcRels = conn.Where<ZalnotixCustomerRelEntity>(r => r.CustomerId == customerId);
                // Zalnotix relations are flattened to id and name pairs.
                var fcs = fcRels.Select(r => new ZalnotixCustomer
                {
                    Id = r.FCCustomerId,
                    Name = r.FCCustomerName
                }).ToList();

                CustomerEntity parentCust = null;
                // The parent is fetched only when an id is set; a null parent id is later mapped
                // to ParentCustId 0 with a null name.
                if (customerDetail.ParentCustId != null)
                {
                    parentCust = conn.GetEntity<CustomerEntity>(customerDetail.ParentCustId.Value);
                }
                var customerSys = conn.GetEntity<CustomerSystemEntity>(customerDetail.CustomerSystemId);

                // The plain customer row is read separately because sale line id, sale line name
                // and the shop top flag come from it. The sale line id falls back to the detail
                // row when this row is missing.
                var customerEntity = conn.GetEntity<CustomerEntity>(customerDetail.Id);

                // Price sets are queried with a single condition built from the customer's id,
                // type and distributor. The list yields both the customer's own price set and the
                // basic one.
                var priceSetList = QueryPriceSet(conn, new List<CustomerPriceSetCondition>()
                {
                    new CustomerPriceSetCondition
                    {
                        CustomerId = customerDetail.Id,
                        CustomerType = customerDetail.CustTypeId,
                        DistributorId = customerDetail.DistributorId
                    }
                });
                // Example: with detail PriceSetId 12 and a returned list holding sets 12 and 3
                // (basic), PriceSetId is 12 and PublicPriceSetId is 3. If set 12 is not in the
                // list, PriceSetId becomes 0 and its name null. A null list leaves both null or 0.
                var priceSetItem = priceSetList?.FirstOrDefault(p => p.PriceSetId == customerDetail.PriceSetId);
                var basicPriceSetItem = priceSetList?.FirstOrDefault(p => p.IsBasic);
                // Only valid addresses with AddressType 2 are included. The rows are materialized
                // with ToList before the DTO projection, so the mapping runs over in-memory rows.
                var customerAddress = conn.Where<CustomerAddressEntity>(t => t.CustId == customerDetail.Id && t.AddressType == 2 && t.IsValid).ToList().Select(t => new CustomerAddressDto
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

                // Most fields copy the detail row directly, and names come from the lookups above.
                // PhotoPath is filled from PhotoKey. The employee rows take the employee code,
                // name and Id from the employee dictionary, so a relation whose employee is
                // missing gets null code and name and Id 0, while its product line name falls back
                // to null the same way.
                result = new CustomerCpDto
                {
                    BussLineId = customerDetail.BussLineId,
                    Name = customerDetail.Name,
                    Code = customerDetail.Code,
                    CompanyId = customerDetail.CompanyId,
                    CreateTime = customerDetail.CreateTime,
                    CustChannelTypeId = customerDetail.CustChannelTypeId,
                    IsWelnoto = customerDetail.IsWelnoto,
                    ParentCustId = customerDetail.ParentCustId ?? default,
                    ParentCustName = parentCust?.Name,
                    Attribute1Code = customerDetail.Attribute1Code,
                    Attribute1Name = attribute1,
                    Attribute2Code = customerDetail.Attribute2Code,
                    Attribute2Name = attribute2,
                    Attribute1Value = attribute1Value,
                    Attribute2Value = attribute2Value,
                    Attribute1Type = attributeType1,
                    Attribute2Type = attributeType2,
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
                        PhotoTypeId = r.PhotoTypeId
                    }).ToList(),
                    MobileFCCustomers = fcs,
                    Remark = customerDetail.Remark,
                    CustTypeId = customerDetail.CustTypeId,
                    DistributorContractId = customerDetail.DistributorContractId,
                    DistributorId = customerDetail.DistributorId,
                    Id = customerDetail.Id,
                    Status = (CpApproveStatus)customerDetail.Status,
                    Address = customerDetail.Address,
                    AmapId = customerDetail.AmapId,
                    BankNo = customerDetail.BankNo,
                    BranchId = customerDetail.BranchId,
                    BranchName = branch.Name,
                    BussLineCode = busLine.Code,
                    BussLineName = busLine.Name,
                    ContactDepartment = customerDetail.ContactDepartment,
                    Contactor = customerDetail.Contactor,
                    CustChannelTypeCode = channelType.Code,
                    CustChannelTypeName = channelType.Name,
                    CustCodeId = customerDetail.CustCodeId,
                    CustCodeName = customerDetail.CustCodeName,
                    CustDefinedTypeId = customerDetail.CustDefinedTypeId,
                    CustDefinedTypeName = defType?.Name,
                    CustGroupId = customerDetail.CustGroupId,
                    CustGroupName = DataTransfer.GetCustGroupName(customerDetail.CustGroupId),
                    CustIndustryCorpId = customerDetail.CustIndustryCorpId,
                    CustIndustryId = customerDetail.CustIndustryId,
                    CustIndustryName = custIndustry?.Name,
                    StandardCustomerCode = customerDetail.StdCustCode,
                    StandardCustomerName = customerDetail.StdCustName,
                    StdCustName = customerDetail.StdCustName,
                    StdCustId = customerDetail.StdCustId, 
                    CustomerContacts = contacts.Select(r => new CustomerContactDto
                    {
                        Contactor = r.Contactor,
                        CustId = r.CustId,
                        Id = r.Id,
                        Remark = r.Remark,
                        Telephone = r.Telephone
                    }).ToList(),
                    Telephone = customerDetail.Telephone,
                    CustomerCooperationOption = customerDetail.CustomerCooperationOption,
                    CustomerLevelId = customerDetail.CustomerLevelId,
                    CustomerLevelName = customerLevel?.Name,
                    CustomerSystemId = customerDetail.CustomerSystemId,
                    CustomerSystemName = customerSys?.Name,
                    CustTypeName = custType.Name,
                    DecisionDepartment = customerDetail.DecisionDepartment,
                    DecisionMaker = customerDetail.DecisionMaker,
                    DeliveryAddress = customerDetail.DeliveryAddress,
                    DeliveryAddressId = customerDetail.DeliveryAddressId,
                    DeliveryContactor = customerDetail.DeliveryContactor,
                    DeliveryTelephone = customerDetail.DeliveryTelephone,
                    CustAddress = customerAddress,
                    DisableReason = customerDetail.DisableReason,
                    DisableReasonDesc = customerDetail.DisableReasonDesc,
                    DisableReasonStr = customerDetail.DisableReasonStr,
                    GeneralWarehouseId = customerDetail.GeneralWarehouseId,
                    GeneralWarehouseName = customerDetail.GeneralWarehouseName,
                    HalfMonthlySale = customerDetail.HalfMonthlySale,
                    IndependentCheckstand = customerDetail.IndependentCheckstand,
                    IsCanUpdateCustType = customerDetail.IsCanUpdateCustType,
                    IsDisable = customerDetail.IsDisable,
                    IsValetDelivery = customerDetail.IsValetDelivery,
                    Latitude = customerDetail.Latitude,
                    Longitude = customerDetail.Longitude,
                    LicenseNo = customerDetail.LicenseNo,
                    MnemonicCode = customerDetail.MnemonicCode,
                    OilGroundPromotion = customerDetail.OilGroundPromotion,
                    OilShelfNum = customerDetail.OilShelfNum,
                    OpenBankName = customerDetail.OpenBankName,
                    PriceSetId = priceSetItem?.PriceSetId ?? default,
                    PriceSetName = priceSetItem?.PriceSetName,
                    ProxyDeliveryCustomerId = customerDetail.ProxyDeliveryCustomerId,
                    ProxyDeliveryCustomerName = proxyCust?.Name,
                    PurchasePrefer = customerDetail.PurchasePrefer,
                    RefBranchId = customerDetail.RefBranchId,
                    RefBranchName = refBranch?.Name,
                    RegionFullPath = customerDetail.RegionFullPath,
                    RegionName = customerDetail.RegionFullName,
                    RegionId = customerDetail.RegionId,
                    SaleLineId = customerEntity?.SaleLineId ?? customerDetail.SaleLineId,
                    SaleLineName = customerEntity?.SaleLineName,
                    IsShopTop = customerEntity?.IsShopTop,
                    ServeStaff = customerDetail.ServeStaff,
                    SettleCustId = customerDetail.SettleCustId,
                    SettleCustName = settleCust?.Name,
                    SourceSysType = customerDetail.SourceSysType,
                    SpecChannelDistributorId = customerDetail.SpecChannelDistributorId,
                    SpecChannelDistributorName = specChannelDistributor?.Name,
                    SpecialRemark = customerDetail.SpecialRemark,
                    StdExtIsValidSuccess = customerDetail.StdExtIsValidSuccess,
                    TakeArea = customerDetail.TakeArea,
                    TaxNo = customerDetail.TaxNo,
                    UsuallyBudget = customerDetail.UsuallyBudget,
                    YdsCustId = customerDetail.YdsCustId,
                    SaleType = customerDetail.SaleType,
                    IsGold = customerDetail.IsGold,
                    PublicPriceSetId = basicPriceSetItem?.PriceSetId,
                    PublicPriceSetName = basicPriceSetItem?.PriceSetName,
                    StoreType = customerDetail.StoreType,
                    StandardMarketId = customerDetail.StandardMarketId,
                    RegionType = customerDetail.RegionType,
                    IsAutoCreateFromAmap = customerDetail.IsAutoCreateFromAmap,
                    StdCustClassification = customerDetail.StdCustClassification,
                    StdCustInvestType = customerDetail.StdCustInvestType,
                    StdCustFarmersMarketAttr = customerDetail.StdCustFarmersMarketAttr,
                    StdCustVisitFrequency = customerDetail.StdCustVisitFrequency,
                    CustomerCredit = new CustomerCreditDto
                    {
                        SaleType = customerDetail.SaleType
                    },
                    CustomerEmployeesRels = cpEmpRels.Select(r => new CustomerEmployeeRelDto
                    {
                        EmployeeCode = empDictory.TryGetValue(r.EmpId, out var empEntity) ? empEntity.Code : default,
                        EmployeeName = empDictory.TryGetValue(r.EmpId, out empEntity)  ? empEntity.Name : default,
                        Id = empEntity?.Id ?? default,
                        ProductLineId = r.ProductLineId,
                        ProductLineName = productLineNameDict.TryGetValue(r.ProductLineId, out var pln) ? pln : default
                    }).ToList()
                };

                // The Amap POI block is attached only when a non-blank POI id is stored. It reuses
                // the customer's own longitude and latitude and always marks the POI as inside the
                // scoped region.
                if (!string.IsNullOrWhiteSpace(customerDetail.AmapPoiId)) // 有高德关联信息
                {
                    result.AmapPoiCustomer = new AmapPoiCustomerDto
                    {
                        AmapId = customerDetail.AmapPoiId,
                        Name = customerDetail.AmapPoiName,
                        Address = customerDetail.AmapPoiAddress,
                        Longitude = customerDetail.Longitude,
                        Latitude = customerDetail.Latitude,
                        Type = customerDetail.AmapPoiType,
                        TypeCode = customerDetail.AmapPoiTypeCode,
                        GeoHashCode = customerDetail.AmapPoiGeoHashCode,
                        RegionId = customerDetail.AmapPoiRegionId,
                        RegionFullName = customerDetail.AmapPoiRegionFullName,
                        RegionFullPath = customerDetail.AmapPoiRegionFullPath,
                        IsInScopedRegion = true,
                    };
                }
            });
            // Success and Message come from the Execute response, while Data is the DTO captured
            // from the callback, which is null when the callback did not reach the assignment.
            return new BaseJsonResponse<CustomerCpDetailDto>
            {
                Success = response.Success,
                Message = response.Message,
                Data = result
            };
        }
    }
}
