using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.SaleOrder;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.Interface.Visit;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Stores.Service;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data.Models.Sedo;
using RequestClient = LanvoBex.Mobile.Data.Request.Customer;

namespace LanvoBex.Mobile.Stores.AppService
{
    // Taken out of DataUploadAppService.SedoAndOrderUpload.cs: this two-argument overload comes from another
    // version of the upload code (it needs SeDoCreateOrUpdateDto.Convert, SeDoOrderDetailDto and
    // DTO members that exist nowhere). Nothing calls it; the upload uses the one-argument
    // GetSenoOrderCreateOrUpdateDtos in DataUploadAppService.StdCustomerAndSedoQueries.cs. Kept out of the build.
    public partial class DataUploadAppService
    {
        private async Task<List<SeDoCreateOrUpdateDto>> GetSenoOrderCreateOrUpdateDtos(List<SedoOrderEntity> orderList,bool isCreated)
        {
            var orderIds = orderList.Select(r => r.Id).ToList();

            var detailList =
                await _sedoOrderService.BaseOrderDetailService.GetEntitiesAsync(query =>
                    query.Where(r => orderIds.Contains(r.BillId)));

            var detailDict = detailList.GroupBy(r => r.BillId).ToDictionary(r => r.Key, p => p.ToList());

            var createList = new List<SeDoCreateOrUpdateDto>();

            foreach (var sedoOrderEntity in orderList)
            {
                var item = SeDoCreateOrUpdateDto.Convert(sedoOrderEntity);
                if (detailDict.TryGetValue(sedoOrderEntity.Id, out var dts))
                {
                    item.DetailList = dts.Select(r => new SeDoOrderDetailDto
                    {
                        Amount = r.Amount,
                        ProductId = r.ProductId,
                        Qty = r.Qty,
                        SaleOrderId = r.SaleOrderId,
                        SaleOrderDetailId = r.SaleOrderDetailId
                    }).ToList();
                }

                // An order without detail rows is sent with an empty list, never null.
                if (item.DetailList == null)
                {
                    item.DetailList = new List<SeDoOrderDetailDto>();
                }
                
                // The shop location is always the customer coordinates already on the DTO.
                item.ShopLocationX = item.CustomerX;
                item.ShopLocationY = item.CustomerY;
                // Delivery person and date come from the ext row when one exists. Otherwise the
                // values set by Convert stay.
                var extEntity = _sedoExtAppService.FindEntityByBillId(sedoOrderEntity.Id);
                if (extEntity != null)
                {
                    item.DeliveryPersonId = extEntity.DeliveryPersonId;
                    item.DeliveryDate = extEntity.DeliveryDate;
                }
                if (isCreated)
                {
                    // Create uploads send Id 0. The local id stays on the entity until the reply's
                    // server id replaces it in UploadSedoOrderSucceedAsync.
                    item.Id = 0;
                }
                createList.Add(item);
            }

            return createList;
        }
    }
}
