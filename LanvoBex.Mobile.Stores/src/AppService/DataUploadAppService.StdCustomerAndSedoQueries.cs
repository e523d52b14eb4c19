/*
 * Builds upload payloads for locally changed records: modified customers of one business line and
 * type, and Sedo orders in the added or modified state. Each query reads the pending entities from
 * its service, loads related rows in batches keyed by the collected ids, and joins them in memory
 * through dictionaries. Customers get their photos and remarks this way; orders get their
 * addresses, extensions, valid detail lines, detail extensions, batches and customer names. Both
 * order queries share one private builder, so created and updated orders are mapped the same way
 * and differ only in the entity state read and the filter applied.
 */
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Stores.Service;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Stores.AppService
{
    public partial class DataUploadAppService
    {
        /// <summary>
        /// Picks customers that are modified, belong to the Cp business line and have Type 2, and
        /// maps each to one DTO in the order the service returned them. A customer with no photo
        /// rows gets null Photos rather than an empty list, and one without a matching detail row
        /// gets a null Remark.
        /// </summary>
        public async Task<List<UpdateMobileStdCustDto>> QueryStdCustomerUploadAsync()
        {
            List<CustomerEntity> updateCustomers = await this._customerService.GetEntitiesAsync(query => query.Where(t => t.State == EntityState.Modified && t.BussLineId == (long)BusinessLineEnum.Cp && t.Type == 2));
            List<long> customerIds = updateCustomers.Select(r => r.Id).ToList();
            // ToList never yields null, so this is a plain empty check. Returning early skips the
            // photo and remark lookups.
            if (customerIds?.Count == 0)
            {
                return new List<UpdateMobileStdCustDto>();
            }
            List<UpdateMobileStdCustDto> result = new List<UpdateMobileStdCustDto>();
            List<CustomerPhotoEntity> photos = await this._customerPhotoService.GetEntitiesAsync(query => query.Where(r => customerIds.Contains(r.CustId)));
            // Grouping photos per customer id turns each customer's photo lookup below into a
            // dictionary hit instead of a scan of all photos.
            Dictionary<long, List<UpdateMobileStdCustPhotoDto>> customerPhotosDict = photos.GroupBy(r => r.CustId).ToDictionary(r => r.Key, p => p.Select(r => new UpdateMobileStdCustPhotoDto
            {
                PhotoKey = r.PhotoKey,
                PhotoTypeId = r.PhotoTypeId
            }).ToList());
            // The detail rows are keyed by their own Id, which is matched against customer ids.
            // ToDictionary throws if the service returns two rows with the same Id.
            Dictionary<long, string> remarks = (await _customerCpDetailService.GetEntitiesByIdsAsync(customerIds)).ToDictionary(r => r.Id, r => r.Remark);
            updateCustomers.ForEach(customer =>
                         {
                             List<UpdateMobileStdCustPhotoDto> customerPhotos = customerPhotosDict.ContainsKey(customer.Id) ? customerPhotosDict[customer.Id] : null;
                             UpdateMobileStdCustDto stdCusts = new UpdateMobileStdCustDto
                             {
                                 ErrorMsg = customer.ErrorMsg,
                                 Id = customer.Id,
                                 Name = customer.Name,
                                 Code = customer.Code,
                                 Longitude = customer.Longitude,
                                 Latitude = customer.Latitude,
                                 Photos = customerPhotos,
                                 Remark = remarks.GetValueOrDefault(customer.Id),
                                 CreateTime = customer.CreateTime,
                                 ModifyTime = customer.ModifyTime
                             };
                             result.Add(stdCusts);
                         });
            return result;
        }

        /// <summary>
        /// The caller's predicate narrows the orders read in the added state. A null or empty
        /// result returns an empty list without touching the related tables.
        /// </summary>
        public async Task<List<SeDoCreateOrUpdateDto>> QueryCreateSedoUploadAsync(Expression<Func<SedoOrderEntity, bool>> query)
        {
            List<SedoOrderEntity> orderList = await _sedoOrderService.GetStateEntitiesAsync(EntityState.Added, query);
            if (orderList == null || orderList.Count == 0)
            {
                return new List<SeDoCreateOrUpdateDto>();
            }
            return await this.GetSenoOrderCreateOrUpdateDtos(orderList);
        }

        /// <summary>
        /// Runs every related lookup once for the whole batch and then joins per order through
        /// dictionaries, so the number of queries does not grow with the order count. Detail lines
        /// are limited to valid ones. The detail extension and batch DTOs have their Id and parent
        /// detail id reset to 0 while being keyed, so in the payload they are linked to their line
        /// only by nesting.
        /// </summary>
        private async Task<List<SeDoCreateOrUpdateDto>> GetSenoOrderCreateOrUpdateDtos(List<SedoOrderEntity> orderList)
        {
            // Null address ids fail the > 0 test and are dropped here, as are zero and negative
            // ones.
            List<long?> addressIds = orderList.Select(t => t.AddressId).Where(t => t > 0).Distinct().ToList();
            List<CustomerAddressEntity> addresses = await _dbContext.Table<CustomerAddressEntity>().Where(t => addressIds.Contains(t.Id)).ToListAsync();
            List<long> ids = orderList.Select(r => r.Id).ToList();
            // A null result from the extension service becomes an empty dictionary, so orders
            // without an extension get a null SedoExt.
            Dictionary<long, SedoExtDto> ext = await _sedoExtAppService.FindByBillAsync(ids).ContinueWith(task => task.Result?.ToDictionary(r => r.Id) ?? new Dictionary<long, SedoExtDto>());
            List<SedoOrderDetailEntity> orderDetailList = await _sedoDetlService.GetEntitiesAsync(q => q.Where(o => ids.Contains(o.BillId) && o.IsValid));
            Dictionary<long, List<SedoOrderDetailEntity>> orderDetailListG = Extensions.Extensions.AsGroupMap(orderDetailList, o => o.BillId);
            List<long> detailListIds = orderDetailList.Select(detail => detail.Id).ToList();
            // The key is read into a local before SedoDetailId is cleared, because the zeroing
            // happens inside the key selector and the original value would otherwise be lost. For
            // example, a DTO with SedoDetailId 12 is stored under key 12 and leaves with
            // SedoDetailId 0 and Id 0.
            Dictionary<long, SedoPurchaseOrderDto> detailExts = await _sedoDetailExtAppService.QueryByDetailIdsAsync(detailListIds).ContinueWith(task =>
                {
                    List<SedoPurchaseOrderDto> result = task.Result;
                    return result?.ToDictionary(r =>
                    {
                        long sedoDetailId = r.SedoDetailId;
                        r.SedoDetailId = 0;
                        r.Id = 0;
                        return sedoDetailId;
                    });
                });
            // Batches follow the same pattern: the key comes from the first batch of each group
            // before every batch in it has BillDetailId and Id set to 0, while the grouping's own
            // Key keeps the original value. A null service result falls back to an empty
            // dictionary through the ?? applied after await.
            Dictionary<long, IGrouping<long, BillDetailBatchDto>> batchList = await _batchDetailAppService.QueryByDetailIdsAsync(detailListIds).ContinueWith(task =>
            {
                List<BillDetailBatchDto> result = task.Result;
                return result?.GroupBy(batch => batch.BillDetailId).ToDictionary(group =>
                {
                    long key = group.FirstOrDefault().BillDetailId;
                    foreach (BillDetailBatchDto batch in group)
                    {
                        batch.BillDetailId = 0;
                        batch.Id = 0;
                    }
                    return key;
                });
            }) ?? new Dictionary<long, IGrouping<long, BillDetailBatchDto>>();
            List<long> cs = orderList.Select(r => r.CustId).ToList();
            List<CustomerEntity> cust = await this._customerService.GetEntitiesByIdsAsync(cs);
            // ToDictionary needs unique customer ids from the service. The same CustId on several
            // orders is fine because names are looked up by id.
            Dictionary<long, string> custInfoDictory = cust.ToDictionary(r => r.Id, r => r.Name);
            return orderList.Select(entity =>
            {
                // Orders with no valid detail line get null SeDoDetls rather than an empty list,
                // and an order whose customer was not found gets a null CustName.
                orderDetailListG.TryGetValue(entity.Id, out List<SedoOrderDetailEntity> entityDetails);
                custInfoDictory.TryGetValue(entity.CustId, out string custName);
                CustomerAddressEntity address = addresses.FirstOrDefault(t => t.Id == entity.AddressId.GetValueOrDefault());
                long addressId = entity.AddressId.GetValueOrDefault();
                // When the referenced address row exists and its LocalId equals its Id, the order
                // is sent with AddressId 0. For example, AddressId 57 pointing at a row with Id 57
                // and LocalId 57 becomes 0, while a row with LocalId 900 keeps 57. An address id
                // with no loaded row is kept as it is.
                if (addressId > 0 && address != null && address.LocalId == address.Id)
                {
                    addressId = 0L;
                }
                // SourceSysTypeId falls back to the Mobile enum value when Extensions.IsNull
                // reports the entity's value as null; otherwise the value is converted to long.
                // AppExt.Action is the entity state's name, such as Added or Modified. DetailExt
                // and BatchDetails are null for detail lines without matching rows.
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
                    StatusId = entity.StatusId,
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
                    SedoExt = ext.TryGetValue(entity.Id, out SedoExtDto sedoExt) ? sedoExt : null,
                    SourceSysTypeId = Extensions.Extensions.IsNull(entity.SourceSysTypeId) ? (long)SourceSysTypeEnum.Mobile : Convert.ToInt64(entity.SourceSysTypeId),
                    SeDoDetls = entityDetails?.Select(item => new SeDoDetlCreateOrUpdateDto
                    {
                        Price = item.Price,
                        PriceType = item.PriceType,
                        Quantity = item.Quantity,
                        BillId = item.BillId,
                        DiscountAmount = item.DiscountAmount,
                        Amount = item.Amount,
                        OrderId = item.OrderId,
                        OrderDetlId = item.OrderDetlId,
                        ProdCode = item.ProdCode,
                        ProdId = item.ProdId,
                        UnitId = item.UnitId,
                        ItemTypeId = item.ItemTypeId,
                        WareHouseId = item.WareHouseId,
                        WareHouseName = item.WareHouseName,
                        Remark = item.Remark,
                        DetailPriceApproval = item.DetailPriceApproval,
                        BindType = item.BindType,
                        RuleCode = item.RuleCode,
                        RuleType = item.RuleType,
                        PurchasePrice = item.PurchasePrice.GetValueOrDefault(),
                        DetailExt = detailExts.TryGetValue(item.Id, out SedoPurchaseOrderDto dto) ? dto : null,
                        BatchDetails = batchList.TryGetValue(item.Id, out IGrouping<long, BillDetailBatchDto> billDetailList) ? billDetailList != null ? billDetailList.ToList() : null : null
                    }).ToList(),
                    AppExt = new OrderAppExtDto
                    {
                        Action = entity.State.ToString(),
                        UniqueId = entity.UniqueId,
                        LocalCreateTime = entity.CreateTime,
                        LocalModifyTime = entity.ModifyTime
                    },
                    PriceApprovalType = (LanvoBex.Mobile.Data.Models.Sedo.PriceApprovalType)entity.PriceApprovalType,
                    PriceApprovalContent = entity.PriceApprovalContent,
                    PriceApprovalUserIds = entity.PriceApprovalUserIds,
                    PriceApprovalStatus = (LanvoBex.Mobile.Data.Models.Sedo.PriceApprovalStatus)entity.PriceApprovalStatus
                };
            }).ToList();
        }

        /// <summary>
        /// Reads every modified order with no filter. Only null is checked here, so an empty list
        /// still goes through the builder, which runs its lookups with empty id lists and projects
        /// an empty result.
        /// </summary>
        public async Task<List<SeDoCreateOrUpdateDto>> QueryUpdateSedoUploadAsync()
        {
            List<SedoOrderEntity> orderList = await _sedoOrderService.GetStateEntitiesAsync(EntityState.Modified);
            if (orderList == null)
            {
                return new List<SeDoCreateOrUpdateDto>();
            }
            return await this.GetSenoOrderCreateOrUpdateDtos(orderList);
        }
    }
}
