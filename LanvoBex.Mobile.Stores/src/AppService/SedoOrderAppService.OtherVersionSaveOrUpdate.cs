/*
 * Creates and saves a new sales delivery order from a create DTO. It looks up the customer,
 * branch, bill type and pickup delivery type, and takes the next bill id. Each DTO line is mapped
 * to a detail entity filled with product and warehouse data, and the order is totalled. One
 * transaction then writes the details, batch rows, line extensions, the order and its extension,
 * and stock is adjusted for most bill types. Detail rows and DTO lines are matched by index, so
 * both lists must stay in the same order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LanvoBex.Mobile.Common;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using SQLite;
using Xamarin.Essentials;

namespace LanvoBex.Mobile.Stores.AppService
{
    public partial class SedoOrderAppService
    {
        /// <summary>
        /// 保存单据
        /// </summary>
        /// <param name="dto">单据信息</param>
        public async Task<SeDoQueryRetDto> SaveOrUpdateByDto(SeDoCreateOrUpdateDto dto)
        {
            // Any status other than 90 is reset to 10: for example, 20 becomes 10 while 90 is
            // kept.
            if (dto.BillStatus != 90)
            {
                dto.BillStatus = 10;
            }

            CustomerEntity cusEntity = await _customerAppService.GetByIdAsync(dto.CussupId);
            var branch = await _branchAppService.GetByIdAsync(dto.BranchId);
            // The id is taken before anything is saved and becomes both the order Id and every
            // detail's BillId.
            var id = await _billIdRuleAppService.GetNextIdAsync(dto.BillTypeId);
            var billType = await _billTypeAppService.GetByIdAsync(dto.BillTypeId);
            // This lookup may return null, in which case the delivery fields on the order and its
            // details stay unset.
            var deliveryType=await _deliveryTypeAppService.GetLovValueByPickupAsync();
            var order = new SedoOrderEntity()
            {
                Id                        = id,
                BillType                  = dto.BillTypeId,
                BillDirect                = dto.DocDirect,
                SourceBillID              = dto.SourceId,
                BillDate                  = dto.BillDate,
                ABBRName                  = _appSetting.Acc.User,
                BranchId              = _userData.User.BranchNo,
                BranchName                = branch?.Name,
                AccID                     = _userData.User.AccNo,
                CussupName                = cusEntity?.Name,
                CussupId                  = dto.CussupId,
                DeleteMen                 = dto.DeleteMen,
                Deleted                   = false,
                SourceBillType ="SEDO",
                PriceApprovalRemark = dto.PriceApprovalRemark
            };
            if(deliveryType!=null)
            {
                order.DeliveryType = deliveryType.Id;
                order.DeliveryName = deliveryType.Name;
            }
            var warehouseEntities = new List<WarehouseEntity>();

            //处理主题信息
            if (dto.SeDoDetls != null)
            {
                foreach (var item in dto.SeDoDetls)
                {
                    // Each line's warehouse is looked up by customer, account and warehouse id,
                    // and only the first match is kept, for the names filled in below.
                    var warehouses = await _warehouseAppService.GetByModel(new WarehouseQueryDto { CussupID = dto.CussupId, AccId = _userData.User.AccNo, WarehouseIdList = new int[] { item.WareHouseId } });
                    if (warehouses.Count > 0)
                    {
                        warehouseEntities.Add(warehouses[0]);
                    }
                    if (warehouses == null)
                    {
                        throw new UserFriendlyException("未找到该仓库");
                    }
                }
            }
            var details = new List<SedoOrderDetailEntity>();
            if (dto.SeDoDetls != null)
            {
                foreach (var item in dto.SeDoDetls)
                {
                    // The product supplies the barcode, tax rate, code, name and rate that are
                    // copied onto the detail below.
                    var prod = _productAppService.GetById(item.ProdId);

                    //注入附加单据行字段(ProdBarcodeType ,ExpiryDate )
                    if (item.DetailExt != null)
                    {
                        item.DetailExt.ProdBarcodeType = prod.BarcodeType;
                        item.DetailExt.ExpiryDate = item.ExpiryDate;
                    }
                    // Each DTO line gets a new GUID before mapping, so saving the same DTO twice
                    // produces different detail ids.
                    item.Id = Guid.NewGuid().ToString();

                    var detail = item.MapTo<SedoOrderDetailEntity>();

                    if (deliveryType != null)
                    {
                        detail.DeliveryType = deliveryType.Id;
                        detail.DeliveryName = deliveryType.Name;
                    }

                    // If no warehouse was found for this line's id, WarehouseName keeps whatever
                    // value the mapping gave it.
                    var warehouse = warehouseEntities.FirstOrDefault(t => t.Id == item.WareHouseId);
                    if (warehouse != null)
                    {
                        detail.WarehouseName = warehouse.Name;
                    }
                    detail.ProdBarCode = prod.BarCode;
                    detail.TaxRate = prod.TaxRate;
                    detail.Code = prod.Code;
                    detail.ProductName = prod.Name;
                    detail.Rate = prod.Rate;
                    detail.BillId = id;
                    detail.AccID = _userData.User.AccNo;

                    details.Add(detail);
                }
            }

            //计算单据汇总信息 
            _sedoOrderStaticsService.StaticAmounts(order, details);

            // All the writes below share one connection inside a single transaction.
            await _unitOfWork.RunInTransactionAsync(conn =>
            {
                // The details are inserted first, before the order row itself.
                conn.Create(details);

                if (dto.SeDoDetls!=null)
                {
                    //保存商品批次信息
                    for (int i = 0; i < dto.SeDoDetls.Count; i++)
                    {
                        // details[i] corresponds to dto.SeDoDetls[i] because details was built by
                        // walking the same list in the same order.
                        var SeDoDetl = dto.SeDoDetls[i];
                        if (SeDoDetl.DetailExt!=null)
                        {
                            SeDoDetl.DetailExt.SedoDetailId = details[i].Id;
                        }

                        if (SeDoDetl.BatchDetails!=null)
                        {
                            foreach (var BatchDetail in SeDoDetl.BatchDetails)
                            {
                                BatchDetail.BillDetailId = details[i].Id;
                            }
                        }
                    }
                    // Batch rows from every line that has them are flattened into one array, and
                    // each row already carries its detail id.
                    _batchDetailAppService.SaveOrUpdateForDto(conn,dto.SeDoDetls?.Where(detail =>detail.BatchDetails!=null).SelectMany(detail => detail.BatchDetails).ToArray());

                    // Only lines with a DetailExt are passed on, each extension now carrying the
                    // id of its saved detail.
                    _sedoDetailExtAppService.SaveOrUpdateForDto(conn, dto?.SeDoDetls?.Where(detail => detail.DetailExt!=null)?.Select(detail => detail.DetailExt).ToArray());
                }
                // With no approver ids the order needs no price approval; with any ids it waits
                // for approval with type NoPass.
                if(dto.PriceApprovalUserIds==null || dto.PriceApprovalUserIds.Count==0)
                {
                    order.PriceApprovalStatus = PriceApprovalStatus.Nothing;
                    order.PriceApprovalType = PriceApprovalType.Nothing;
                }
                else
                {
                    order.PriceApprovalStatus = PriceApprovalStatus.WaitApproval;
                    order.PriceApprovalType = PriceApprovalType.NoPass;
                }
                // The order is created only after its price approval fields are set, so the stored
                // row includes them.
                conn.Create(order, true);
                //保存单据扩展信息
                if (dto.SedoExt!=null)
                {
                    // The order extension is saved under the id of the new order.
                    _sedoExtAppService.SaveOrUpdateByDto(conn, dto.SedoExt, order.Id);
                }

                // Stock is updated unless the bill type code is "102" or "114"; if billType is
                // null, its code is null and stock is still updated.
                if (billType?.Code != "102" && billType?.Code != "114")
                {
                    //更新即时库存余额
                    _icStockBalService.UpdateOrderStock(conn, order.Id, false);
                }
            });


            //返回加载单据的Dto
            var itemDto = _mapper.Map<SeDoQueryRetDto>(order);
            // The result is mapped from the order in memory, so it includes the totals computed
            // before the transaction.
            return itemDto;
        }
    }
}
