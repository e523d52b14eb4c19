/*
 * Builds upload payloads from locally stored records: customer updates in two shapes (a full
 * update DTO with detail, employee relations, addresses and photos, and a lighter mobile DTO with
 * location and photos), plus online orders that are still pending or carry an error. Each method
 * loads the pending records, batch-queries related rows by ID list, indexes them in dictionaries
 * keyed by customer, bill or detail id, and then projects each record into a DTO. The two customer
 * methods start from the same pending-customer query and return null when nothing is pending. The
 * order path runs from GetNeedUploadSedoOrders into ConvertSedoOrdersToDbModels, and returns null
 * when the conversion yields no orders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Data.Request.Customer;
using static LanvoBex.Mobile.Stores.Extensions.Extensions;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Enums;

namespace LanvoBex.Mobile.Stores.AppService
{
    public partial class DataUploadAppService
    {
        #region 修改客户信息
        /// <summary>
        /// 修改客户信息
        /// </summary>
        public async Task<List<CustomerCpUpdateDto>> GetListNeedToUploadUpdateCustomer()
        {
            // Each item pairs a pending customer with its address rows; the customer and its
            // addresses are both taken from this one result.
            var faults = await DataAccessService.Customer.GetNeedToUploadUpdateCustomerList();
            if (faults.IsNullOrEmptyList())
            {
                // Callers get null rather than an empty list, so they must null-check.
                return null;
            }
            var customers = faults.Select(r => r.Customer).ToList();
            var ids = customers.Select(x => x.Id).ToList();
            var cuDetails = await DataAccessService.Customer.QueryCustomerCpDetailByCustIdList(ids);
            // This needs exactly one detail row per pending customer: ToDictionary throws if two
            // rows share a CustId, and the indexer in the projection throws KeyNotFoundException
            // if a customer has none.
            var customerDetails = cuDetails.ToDictionary(x => x.CustId);
            var customerEmployeeRels = await DataAccessService.Customer.QueryCustomerEmployeeRelCpByCustIdList(ids);
            // Relations are converted to DTOs once per customer here, so the projection below can
            // fill ProductLineName on those same DTO objects.
            var customerEmployeeRelsDict = customerEmployeeRels.GroupBy(x => x.CustomerId)
                .ToDictionary(g => g.Key, g => g.Select(x => x.ToDto()).ToList());
            // All product lines are loaded once and matched by a linear search for each relation.
            var productLines = await DataAccessService.MasterData.GetProductLines();

            // Addresses from every item are flattened and then regrouped by CustId. Every item's
            // CustomerAddresses must be non-null, because SelectMany throws on a null inner
            // sequence.
            var custAddresses = faults.Select(r => r.CustomerAddresses).SelectMany(r => r).ToList();
            var custAddress = custAddresses.GroupBy(x => x.CustId).ToDictionary(k => k.Key, v => v.ToList());
            var customerPhotos = await DataAccessService.Customer.QueryNeedToUploadCustomerPhotoByCustIdList(ids);
            var customerPhotosDict = customerPhotos.GroupBy(x => x.CustId).ToDictionary(g => g.Key, g => g.Select(x => x.ToDto()).ToList());
            var result = customers.Select(customer =>
            {
                var customerDetail = customerDetails[customer.Id];
                // A customer with no relation rows gets null rather than an empty list. Photos and
                // addresses below follow the same rule.
                var customerEmployeeRels = customerEmployeeRelsDict.ContainsKey(customer.Id) ? customerEmployeeRelsDict[customer.Id] : null;
                customerEmployeeRels?.ForEach(rel =>
                {
                    // If no product line matches, ProductLineName is left null and no error is
                    // raised.
                    var productLine = productLines.FirstOrDefault(p => p.Id == rel.ProductLineId);
                    rel.ProductLineName = productLine?.Name;
                });
                List<CustomerAddressDto> custAddressDto = null;
                if (custAddress.TryGetValue(customer.Id, out var custAddressEntity))
                {
                    custAddressDto = custAddressEntity.Select(it => it.ToDto()).ToList();
                }
                var customerPhotos = customerPhotosDict.ContainsKey(customer.Id) ? customerPhotosDict[customer.Id] : null;
                // Most fields come from customerDetail. The nullable ParentCustId and RecTypeId
                // are sent as 0 when null. The detail Remark is sent both at the top level and
                // inside CustomerCredit.
                return new CustomerCpUpdateDto
                {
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
                    IsValetDelivery = customerDetail.IsValetDelivery,
                    // 转交 => 委托客户
                    ProxyDeliveryCustomerId = customerDetail.ProxyDeliveryCustomerId,
                    CustIndustryId = customerDetail.CustIndustryId,
                    SpecChannelDistributorId = customerDetail.SpecChannelDistributorId,
                    AmapId = customerDetail.AmapId,
                    StoreType = customerDetail.StoreType,
                    Attribute1=customerDetail.Attribute1Code,
                    Attribute2=customerDetail.Attribute2Code,
                    CustomerCredit = new CustomerCreditDto
                    {
                        //信控类型
                        CreditControlType = customerDetail.CreditControlType,
                        //信控类型名字
                        CreditControlTypeName = customerDetail.CreditControlTypeName,
                        // 信控额度
                        CreditLimit = customerDetail.CreditLimit,
                        // 销售类型
                        SaleType = customerDetail.SaleType,
                        // 销售类型名字
                        SaleTypeName = customerDetail.SaleTypeName,
                        // 账期控制类型
                        AccountPeriodControlType = customerDetail.AccountPeriodControlType,
                        // 账期控制类型名字
                        AccountPeriodControlTypeName = customerDetail.AccountPeriodControlTypeName,
                        // 账期类型
                        AccountPeriodType = customerDetail.AccountPeriodType,
                        // 账期类型名字
                        AccountPeriodTypeName = customerDetail.AccountPeriodTypeName,
                        // 收款日，自然月的天数
                        DayOfRecivedLoan = customerDetail.DayOfRecivedLoan,
                        // 备注
                        Remark = customerDetail.Remark,
                        // 收款方式
                        RecTypeId = customerDetail.RecTypeId ?? 0,
                        //初收款
                        BeginRecAmount=customerDetail.BeginRecAmount,
                        //余额
                        CurrentRecAmount=customerDetail.CurrentRecAmount,
                        CurrId=customerDetail.CurrId
                    },
                    CustomerEmployeesRels = customerEmployeeRels,
                    CustomerPhotos = customerPhotos,
                    SettleCustId=customerDetail.SettleCustId,
                    MnemonicCode=customerDetail.MnemonicCode,
                    CustCodeId=customerDetail.CustCodeId,
                    CustIndustryCorpId=customerDetail.CustIndustryCorpId,
                    // 地址 更多信息
                    CustAddress = custAddressDto,

                    // 高德地图
                    AMapPoiId = customerDetail.AmapPoiId,

                    UnAssReason=customerDetail.UnAssReason,
                    UnAssRemark=customerDetail.UnAssRemark,
                    StdCustInvestType=customerDetail.StdCustInvestType,
                    StdCustFarmersMarketAttr=customerDetail.StdCustFarmersMarketAttr,
                    ErrorMsg = customer.ErrorMsg,
                    UniqueId = customerDetail.UniqueId,
                };
            }).ToList();
            // This pass runs after every DTO is built. Each non-Sys address with an empty contact
            // or phone takes its customer's delivery contact or phone. For example, an address
            // with Contactor "" and a DeliveryContactor "A" ends up with Contactor "A", while its
            // non-empty Telephone stays unchanged.
            foreach (var dto in result)
            {
                // The null-conditional makes this false when CustAddress is null, so customers
                // without addresses are skipped.
                if (dto.CustAddress?.Count > 0)
                {
                    foreach (var address in dto.CustAddress)
                    {
                        // Sys-type addresses are sent exactly as stored, even when their contact
                        // fields are empty.
                        if (address.AddressType == CustomerAddressTypeEnum.Sys)
                        {
                            continue;
                        }
                        // Contactor and telephone are checked separately, so an address may
                        // inherit one of them and keep the other.
                        if (string.IsNullOrEmpty(address.Contactor))
                        {
                            address.Contactor = dto.DeliveryContactor;
                        }
                        if (string.IsNullOrEmpty(address.Telephone))
                        {
                            address.Telephone = dto.DeliveryTelephone;
                        }
                    }
                }
            }
            // The result is in the same order as the pending list.
            return result;
        }
        #endregion


        #region 移动商客端上报-更新客户信息 
        /// <summary>
        /// 修改客户信息
        /// </summary>
        public async Task<List<UpdateMobileStdCustDto>> GetListNeedToUploadUpdateCustomerNew()
        {
            // Uses the same pending query as GetListNeedToUploadUpdateCustomer, but ignores the
            // address rows and the customer detail.
            var faults = await DataAccessService.Customer.GetNeedToUploadUpdateCustomerList();
            if (faults.IsNullOrEmptyList())
            {
                return null;
            }
            var customers = faults.Select(r => r.Customer).ToList();
            var customerIds = customers.Select(x => x.Id).ToList();
            
            //客户照片
            var customerPhotos = await DataAccessService.Dictionary.TakeAsync<CustomerPhotoEntity, CustomerPhotoEntity>(query =>
            {
                // Photos are filtered only by CustId against the in-memory id list, with no
                // further condition on their upload state.
                return query.Where(r => customerIds.Contains(r.CustId));
            });
            // ToDtoNew produces the photo shape used by the mobile DTO, which differs from the
            // ToDto form used in the first method.
            var customerPhotosDict = customerPhotos.GroupBy(x => x.CustId).ToDictionary(g => g.Key, g => g.Select(x => x.ToDtoNew()).ToList());
            //构造客户请求接口数据集合
            var result = new List<UpdateMobileStdCustDto>();
            customers.ForEach(customer =>
            {
                // A customer with no photos gets a null Photos value.
                var customerPhotos = customerPhotosDict.ContainsKey(customer.Id) ? customerPhotosDict[customer.Id] : null;
                // Only identity, name, code, coordinates, photos and timestamps are carried, plus
                // ErrorMsg so the data layer's error text travels with the record.
                var status = new UpdateMobileStdCustDto
                {
                    ErrorMsg = customer.ErrorMsg,
                    Id = customer.Id,
                    Name = customer.Name,
                    Code = customer.Code,
                    //经纬度
                    Longitude = customer.Longitude,
                    Latitude = customer.Latitude,

                    //客户拜访点的照片数组
                    Photos = customerPhotos,
                    //创建时间
                    CreateTime = customer.CreateTime,
                    //修改时间
                    ModifyTime = customer.ModifyTime,
                };
                result.Add(status);
            });
            // Has one entry per pending customer, in pending order; it is never empty here,
            // because the empty case already returned null.
            return result;
        }
        #endregion
        #region 线上订单
        /// <summary>
        /// 获取需要上传的线上订单
        /// </summary>
        public async Task<List<SeDoCreateOrUpdateDto>> GetNeedUploadSedoOrders()
        {
            // An order counts as pending when its submit time is missing or equal to
            // DateTime.MinValue, or when it has a non-empty ErrorMsg. Orders that failed earlier
            // are therefore picked up again even after they have a submit time.
            var suoOrders =
                await DataAccessService.Pda.SedoOrderService.Service.Where(it =>
                    !it.BussProcess.SubmitTime.HasValue || it.BussProcess.SubmitTime == DateTime.MinValue || !string.IsNullOrEmpty(it.ErrorMsg)).QueryAsync();
            // isCreated is left at false, so detail ids are kept unless the per-detail rule sets
            // them to 0.
            var result = await ConvertSedoOrdersToDbModels(suoOrders.ToList());
            // Both a null result and an empty result become null for the caller.
            return result?.Any() ?? false ? result : null;
        }

        /// <summary>
        /// 获取需要上传的线上订单
        /// </summary>
        /// <param name="saleOrders">订单</param>
        /// <param name="isCreated">是否新建</param>
        /// <returns></returns>
        async Task<List<SeDoCreateOrUpdateDto>> ConvertSedoOrdersToDbModels(List<SedoOrderEntity> saleOrders, bool isCreated = false)
        {
            // The order ids drive the batch lookups for details and order extensions.
            var ids = saleOrders.Select(r => r.Id).ToList();
            // 在线订单的详情
            var saleOrderDetails = await DataAccessService.Pda.SedoOrderDetailService.Service.Where(o => ids.Contains(o.BillId) && o.IsValid).QueryAsync();
            // Only valid detail rows are grouped by BillId. An order with no valid details gets
            // null SeDoDetls, through the null-conditional in the projection.
            var orderDetailListG = saleOrderDetails.GroupBy(x => x.BillId).ToDictionary(x => x.Key, v => v.ToList());
            var custIds = saleOrders.Select(it => it.CustId).Distinct().ToList();
            var customers = await DataAccessService.Pda.CustomerService.Service.Where(it => custIds.Contains(it.Id)).ToListAsync();
            // This maps customer id to name. An order whose customer is not found gets a null
            // CustName.
            var custInfoDictory = customers.ToDictionary(s => s.Id, v => v.Name);
            // 订单地址
            var addressIds = saleOrders.Select(r => r.AddressId).Distinct().ToList();
            // The addresses are kept as a list and searched linearly for each order.
            var addresses = await DataAccessService.Pda.CustomerAddressService.Service.Where(r => addressIds.Contains(r.Id)).QueryAsync();
            // Order extensions are looked up by order id. An order without an entry gets a null
            // SedoExt.
            var ext = await GetSedoOrderExtDict(ids);
            var detailIds = saleOrderDetails.Select(x => x.Id).ToList();
            // Detail extensions and batch lists are both looked up by detail id, using the ids of
            // the valid details loaded above.
            var detailExts = await GetSedoDetailExtDict(detailIds);
            var batchList = await GetSedoDetailBatchDict(detailIds);
            var result = saleOrders.Select(entity =>
            {
                // When an order has no details, TryGetValue leaves orderDetails null.
                orderDetailListG.TryGetValue(entity.Id, out var orderDetails);
                custInfoDictory.TryGetValue(entity.CustId, out var custName);
                // A null AddressId is searched as 0.
                var address = addresses.FirstOrDefault(t => t.Id == entity.AddressId.GetValueOrDefault());
                var addressId = entity.AddressId.GetValueOrDefault();
                // The stored AddressId is sent unless the referenced address has LocalId equal to
                // its Id, in which case 0 is sent. For example, with AddressId 15 and an address
                // whose Id and LocalId are both 15, the DTO gets 0. If that address had LocalId 9,
                // the DTO would get 15. A null AddressId gives 0 either way.
                if (addressId > 0 && address != null && address.LocalId == address.Id)
                {
                    addressId = 0;
                }
                // Nullable amounts, the business line and the purchase price default to 0, and
                // StatusId is sent as its int value. When SourceSysTypeId is null it is sent as
                // 32; otherwise it is converted to Int64. A detail Id is 0 when isCreated is true,
                // when OrderDetlId is above 0, or when the decimal text of the Id starts with "4".
                // For example, Id 41234 gives 0, while Id 1234 with OrderDetlId 0 keeps 1234.
                // AppExt.Action is the name of the entity's State value.
                return new SeDoCreateOrUpdateDto
                {
                    ErrorMsg = entity.ErrorMsg,
                    Id = entity.Id,
                    Remark = entity.Remark,
                    BussLineId = entity.CustBussLineId.GetValueOrDefault(),
                    AddressId = addressId,
                    BillNo = entity.BillNo,
                    CompanyId = entity.CompanyId,
                    CustId = entity.CustId,
                    CustName = custName,
                    CreateTime = entity.CreateTime,
                    ModifyTime = entity.ModifyTime,
                    DeliverAddr = entity.DeliverAddr,
                    DeliverContact = entity.DeliverContact,
                    DeliveryCost = entity.DeliveryCost.GetValueOrDefault(),
                    DelId = entity.DeliveryType,
                    DistributorId = entity.DistributorId,
                    EmpId = entity.EmpId,
                    OrderId = entity.OrderId,
                    StatusId = (int)entity.StatusId,
                    OrderNo = entity.OrderNo,
                    TotalAmount = entity.TotalAmount,
                    CompBranchId = entity.CompBranchId,
                    CostDiscountAmount = entity.CostDiscountAmount,
                    CostDiscountRemark = entity.CostDiscountRemark,
                    DistributorContractId = entity.DistributorContractId,
                    DoBillDate = entity.DoBillDate,
                    SaleTypeId = entity.SaleTypeId,
                    BillTypeSubId = entity.BillTypeSubId,
                    SettleCustId = entity.SettleCustId,
                    CollectionAmount = entity.CollectionAmount,
                    AogDate = entity.AogDate,
                    Priority = entity.Priority,
                    IsOms = entity.IsOms,
                    SedoExt = ext.TryGetValue(entity.Id, out var sedoExt) ? sedoExt : null,
                    SourceSysTypeId = entity.SourceSysTypeId.IsNull() ? 32 : Convert.ToInt64(entity.SourceSysTypeId),
                    SeDoDetls = orderDetails?.Select(item => new SeDoDetlCreateOrUpdateDto
                    {
                        Id = isCreated ? 0 : (item.OrderDetlId > 0 || item.Id.ToString().StartsWith("4")) ? 0 : item.Id,
                        Price = item.Price,
                        ProdCode = item.ProdCode,
                        ProdId = item.ProdId,
                        PriceType = item.PriceType,
                        LastPrice = item.LastPrice,
                        Quantity = item.Quantity,
                        BillId = item.BillId,
                        DiscountAmount = item.DiscountAmount,
                        UnitId = item.UnitId,
                        Amount = item.Amount,
                        OrderId = item.OrderId,
                        OrderDetlId = item.OrderDetlId,
                        ItemTypeId = item.ItemTypeId,
                        WareHouseId = item.WareHouseId,
                        WareHouseName = item.WareHouseName,
                        Remark = item.Remark,
                        DetailPriceApproval = item.DetailPriceApproval,
                        BindType = item.BindType,
                        RuleCode = item.RuleCode,
                        RuleType = item.RuleType,
                        PurchasePrice = item.PurchasePrice.GetValueOrDefault(),
                        DetailExt = detailExts.TryGetValue(item.Id, out var itemExt) ? itemExt : null,
                        BatchDetails = batchList.TryGetValue(item.Id, out var batch) ? batch?.ToList() : null,
                        IsSelectedGift = item.IsSelectedGift,
                    }).ToList(),
                    AppExt = new OrderAppExtDto
                    {
                        Action = entity.State.ToString(),
                        UniqueId = entity.UniqueId,
                        LocalCreateTime = entity.CreateTime,
                        LocalModifyTime = entity.ModifyTime,
                    },
                    PriceApprovalType = entity.PriceApprovalType,
                    PriceApprovalContent = entity.PriceApprovalContent,
                    PriceApprovalUserIds = entity.PriceApprovalUserIds,
                    PriceApprovalStatus = entity.PriceApprovalStatus
                };
            }).ToList();
            // The orders stay in the order returned by the pending query, with one DTO per input
            // order.
            return result;
        }
        #endregion
    }
}
