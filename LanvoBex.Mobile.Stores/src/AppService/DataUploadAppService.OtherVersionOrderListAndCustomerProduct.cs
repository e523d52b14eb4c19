/*
 * Builds upload payloads from locally stored data, in two parts: sales orders with their related
 * records, and customers with their product details. Both methods first run one batched query per
 * related table for the whole input list. They then join the results in memory by id. Detail
 * extensions and batches have their own ids and parent ids set to zero before they are handed to
 * the order mapper.
 */
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Constants;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Data.Request.Product;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Interface;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Stores.AppService
{
    public partial class DataUploadAppService
    {
        public async Task<List<SeDoCreateOrUpdateDto>> GetOrderList(List<SedoOrderEntity> orderList, bool isCreated)
        {
            // Zero and negative ids are skipped and repeats are removed, so orders with AddressId
            // 0, 5, 5 and 7 load only addresses 5 and 7.
            var addressIds = orderList.Select(t => t.AddressId).Where(t => t > 0).Distinct().ToList();
            var addresses = await _dbContext.Table<CustomerAddressEntity>().Where(t => addressIds.Contains(t.Id)).ToListAsync();
            var ids = orderList.Select(r => r.Id).ToList();
            // Keyed by each result's Id and matched to the order Id. A null service result becomes
            // an empty dictionary.
            var ext= await _sedoExtAppService.FindByBillAsync(ids).ContinueWith(task =>task.Result?.ToDictionary(r=>r.Id) ?? new Dictionary<long, SedoExtDto>());
            var orderDetailList =await _sedoDetlService.GetEntitiesAsync(e => e.Where(r => ids.Contains(r.BillId)));
            var orderDetailListG = orderDetailList.AsGroupMap(o=>o.BillId);
            var billDetailIds = orderDetailList.Select(detail => detail.Id).ToList();

            // The key selector reads SedoDetailId before setting it and Id to zero. The result is
            // null if the service returns null, and duplicate SedoDetailIds make ToDictionary
            // throw.
            var detailExts = await _sedoDetailExtAppService.QueryByDetailIdsAsync(billDetailIds)
                .ContinueWith(task => task.Result?.ToDictionary(r => { var id = r.SedoDetailId; r.SedoDetailId = 0; r.Id = 0; return id; }));
            // The group key is read from the first batch before the loop sets every BillDetailId
            // and Id to zero; reversing this would key every group as 0.
            var batchList = await _batchDetailAppService.QueryByDetailIdsAsync(billDetailIds).ContinueWith(task=>task.Result?.GroupBy(batch => batch.BillDetailId).ToDictionary(group => { long id = group.FirstOrDefault().BillDetailId;
                foreach (var batch in group) { batch.BillDetailId = 0; batch.Id = 0; } return   id; }));
            batchList ??= new Dictionary<long, IGrouping<long, BillDetailBatchDto>>();
            var custIds= orderList.Select(r => r.CustId).ToList();
            var custInfo=await _customerService.GetEntitiesByIdsAsync(custIds);
            var custInfoDictory = custInfo.ToDictionary(r => r.Id, r => r.Name);
            // For an id that is not found, FirstOrDefault gives a default KeyValuePair, so the
            // mapper gets a null address, extension, detail group or name. The detail extension
            // and batch dictionaries are passed whole to every order.
            return orderList.Select(c => c.MapSedoOrderAsync(addresses?.FirstOrDefault(a => a?.Id == c.AddressId), ext?.FirstOrDefault(r => r.Key == c.Id).Value,
                 orderDetailListG?.FirstOrDefault(r => r.Key == c.Id).Value,
                    detailExts, batchList,
                    custInfoDictory?.FirstOrDefault(r=>r.Key==c.CustId).Value,
                    isCreated)).ToList();
        }

        /// <param name="customerIds">客户信息</param>
        public async Task<List<CustomerCpUpdateDto>> GetCustomerProduct(List<long> customerIds)
        {
            var customers = await _customerService.GetEntitiesByIdsAsync(customerIds);
            // If the customer query returns null, cpDtos is null and the method returns null.
            var cpDtos = customers?.Select(customer => new CustomerCpUpdateDto()
            {
                Id = customer.Id,
                Address = customer.Address,
                Key = customer.Key,
                Mark = customer.Mark,
                Name = customer.Name,
                Nickname = customer.Nickname,
                TenantId = customer.TenantId,
                Phone = customer.Phone,
                DelFlag = customer.DelFlag,
                StatusFlag = customer.StatusFlag,
                Nature = customer.Nature
            })?.ToList();
            var cpdetails = await _customerCpDetailService.GetEntitiesAsync(e => e.Where(c => customerIds.Contains(c.CustId)));
            var cpEmpRels = await _cusEmpRelAppService.GetEntitiesAsync(r => r.Where(x => customerIds.Contains(x.CustId)));
            var photos = await _cusPhotoAppService.GetEntitiesAsync(r => r.Where(x => customerIds.Contains(x.CustId)));
            var prodLines = await _prodLineAppService.GetEntitiesAsync();
            // Inner joins drop any detail that has no employee relation or no photo. A detail with
            // two relations and three photos yields six mapped entries. Details whose
            // ProductLineId matches no product line are excluded.
            var deails = prodLines.Select(prdLine => cpdetails.Where(r => r.ProductLineId == prdLine.Id)
                                               .Join(cpEmpRels, t => t.Id, r => r.CpDetailId, (c, t) => new { c, t })
                                               .Join(photos, t => t.t.CpDetailId, r => r.CpDetailId, (c, t) => new { c.c, c.t, photo = t })
                                               .Select(t => t.c.MapCpDetail(t.t, t.photo)))
                                        ?.SelectMany(t => t);
            var addreses = (await _customerAddressService.GetEntitiesAsync(r => r.Where(x => customerIds.Contains(x.CustomerId))))
                .GroupBy(r => r.CustomerId).ToDictionary(r => r.Key, r => r.ToList());
            // Every customer receives the full flattened detail list, not only its own. Because
            // deails is lazy, each ToList call runs the joins again. A customer with no addresses
            // gets null.
            return cpDtos?.Select(cust => cust.SetProduct(deails.ToList(), addreses.FirstOrDefault(r => r.Key == cust.Id).Value))?.ToList();
        }
    }
}
