/*
 * Builds the payloads for uploading local sale orders, writes the server's per-order upload
 * results back into the local SQLite tables, and counts visit sign-ins and sign-outs still waiting
 * to upload. GetSaleOrderCreateOrUpdateDtos reads orders, their valid detail lines, customer names
 * and synced addresses through the injected services and _dbContext, then maps each order to one
 * DTO. After the server answers with results keyed by the local order id (SfaId),
 * UploadSaleOrderSucceedAsync either moves the order and its details to the server-assigned id or
 * records the failure message on the order. QuerySignInUploadCountAsync only reads through
 * _visitService and changes nothing.
 */
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.SaleOrder;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Stores.Service;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Stores.AppService
{
    /// <summary>
    /// 数据上传 APP 服务
    /// 
    /// 处理销售订单、拜访的上传及关联客户的本地待上传状态查询与上传结果处理。
    /// </summary>
    public partial class DataUploadAppService
    {
        #region 销售清退上传

        /// <summary>
        /// 组装订单上传 DTO（供新增订单、修改订单共用）
        /// </summary>
        private async Task<List<SaleOrderCreateOrUpdateDto>> GetSaleOrderCreateOrUpdateDtos(
            List<SaleOrderEntity> orderList)
        {
            var ids = orderList.Select(x => x.Id);
            // Only detail lines flagged IsValid are sent; grouping them by BillId lets each order
            // pick up its own lines in the mapping below.
            var details = await _saleOrderDetailService.GetEntitiesAsync(q => q.Where(o => ids.Contains(o.BillId) && o.IsValid));
            var orderDetailListG = details.AsGroupMap(o => o.BillId);

            var custIds = orderList.Select(r => r.CustId).ToList();
            var custList = await _customerService.GetEntitiesByIdsAsync(custIds);
            // ToDictionary throws if two returned customers share an Id; orders whose customer is
            // missing locally simply get no name.
            var custInfoDictory = custList.ToDictionary(r => r.Id, r => r.Name);

            // Null or zero address ids are dropped before the query, and Distinct keeps each id
            // once when several orders share an address.
            var addressIds = orderList.Select(t => t.AddressId).Where(t => t.GetValueOrDefault() > 0).Distinct().ToList();
            //查询地址的 远程≠本地
            var addresses = await this._dbContext.Table<CustomerAddressEntity>()
                .Where(t => t.Id != t.LocalId && addressIds.Contains(t.Id)).ToListAsync();

            var sumbitOrderList = orderList.Select(entity =>
                {
                    // The lookup only finds addresses whose remote Id differs from LocalId;
                    // because the match is on the same AddressId, the value sent is the order's
                    // AddressId either way, and a null AddressId becomes 0.
                    var address = addresses.FirstOrDefault(addr => addr.Id == entity.AddressId);
                    var addressId = address == null ? entity.AddressId ?? 0 : address.Id;

                    // When an order has no valid detail lines, items stays null, so SaleOrderDetls
                    // in the DTO is null rather than an empty list.
                    orderDetailListG.TryGetValue(entity.Id, out var items);

                    // custName stays null if the customer was not found in the local lookup.
                    custInfoDictory.TryGetValue(entity.CustId, out var custName);

                    // A null SourceSysTypeId is sent as Mobile, while any other value goes through
                    // long.Parse, which throws on non-numeric text; AppExt.Action carries the
                    // local entity state name alongside the order's unique id.
                    return new SaleOrderCreateOrUpdateDto
                    {
                        ErrorMsg = entity.ErrorMsg,
                        Id = entity.Id,
                        AddressId = addressId,
                        BillNo = entity.BillNo,
                        BillTypeSubId = entity.BillTypeSubId,
                        BussLineId = entity.CustBussLineId.GetValueOrDefault(),
                        CompanyId = entity.CompanyId,
                        CompBranchId = entity.CompBranchId,
                        CostDiscountAmount = entity.CostDiscountAmount,
                        CostDiscountRemark = entity.CostDiscountRemark,
                        CreateTime = entity.CreateTime,
                        CustId = entity.CustId,
                        CustName = custName,
                        DelId = entity.DelId,
                        DeliverAddr = entity.DeliverAddr,
                        DeliverContact = entity.DeliverContact,
                        DistributorContractId = entity.DistributorContractId,
                        DistributorId = entity.DistributorId,
                        DoBillDate = entity.DoBillDate,
                        EmpId = entity.EmpId,
                        ICBillDate = entity.ICBillDate,
                        ModifyTime = entity.ModifyTime,
                        Remark = entity.Remark,

                        SaleTypeId = entity.SaleTypeId,
                        SettleCustId = entity.SettleCustId,
                        SourceSysTypeId = entity.SourceSysTypeId == null ? (long)SourceSysTypeEnum.Mobile : long.Parse(entity.SourceSysTypeId),
                        StatusId = (long)entity.StatusId,
                        TotalAmount = entity.TotalAmount,
                        SaleOrderDetls = items?.Select(item => new SaleOrderDetlCreateOrUpdateDto
                        {
                            ProdCode = item.ProdCode, //商品编码
                            Price = item.Price,
                            PriceType = item.PriceType,
                            ProdId = item.ProdId,
                            Quantity = item.Quantity,
                            UnitId = item.UnitId,
                            WareHouseId = item.WareHouseId,
                            WareHouseName = item.WareHouseName,
                            ItemTypeId = item.ItemTypeId,
                            Amount = item.Amount,
                            DiscountAmount = item.DiscountAmount,
                            Remark = item.Remark
                        }).ToList(),
                        AppExt = new OrderAppExtDto
                        {
                            Action = entity.State.ToString(),
                            UniqueId = entity.UniqueId,
                            LocalCreateTime = entity.CreateTime,
                            LocalModifyTime = entity.ModifyTime
                        }
                    };
                })
                .ToList();
            return sumbitOrderList;
        }


        /// <summary>
        /// 批量更新本地订单状态（添加订单成功后使用）
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        public async Task UploadSaleOrderSucceedAsync(List<UploadResultDto> dto)
        {
            // A null or empty result list returns at once without touching the database.
            if (dto == null || dto.Count == 0)
            {
                return;
            }

            // These are local order ids and may repeat when the server returns several results for
            // one order; the service receives them as they are.
            var ids = dto.Select(r => r.SfaId).ToList();

            // Results are merged per SfaId: every message goes through GetErrorMessage and is
            // joined with commas, while success, remote Id and DataNo come from the first result.
            // Example: two results for SfaId 5 with messages A and B yield one entry whose Message
            // is the two converted texts joined by a comma.
            var dictory = dto.GroupBy(r => r.SfaId).ToDictionary(v => v.Key, v =>
            {
                return new UploadResultDto
                {
                    Message = string.Join(',', v.Select(r => GetErrorMessage(r.Message))),
                    IsSuccess = v.FirstOrDefault().IsSuccess,
                    SfaId = v.Key,
                    Id = v.FirstOrDefault().Id,
                    DataNo = v.FirstOrDefault()?.DataNo
                };
            });
            // The callback receives a connection and one order entity; orders with no matching
            // entry in dictory are left unchanged.
            await _saleOrderService.SuccessStateAsync(ids,(conn, entity) =>
            {
                var orderId = entity.Id;
                if (dictory.ContainsKey(orderId))
                {
                    var first = dictory[orderId];

                    if (first.IsSuccess)
                    {
                        //保存记录
                        entity.SetLocalUnchangedState(UploadedState.Uploaded);

                        // The server-assigned id that replaces the local id when the two differ.
                        var remoteId = first.Id;

                        // Details are loaded by the local id before the order row is deleted or
                        // re-keyed, so they can still be found.
                        var orderDetails = conn.Table<SaleOrderDetailEntity>().Where(r => r.BillId == orderId).ToList();

                        // Checks whether a row already exists under the remote id, which decides
                        // between re-keying and merging below.
                        var orderE = conn.GetEntity<SaleOrderEntity>(remoteId);
                        if (orderId != remoteId)
                        {
                            // The row under the local id is always removed once the ids differ.
                            conn.Delete<SaleOrderEntity>(orderId);

                            if(orderE == null)
                            { 
                                // No remote row yet: the order is reinserted under the remote id
                                // with the server's bill number, and its details are pointed at
                                // the remote id and marked uploaded.
                                entity.Id = remoteId;
                                entity.BillNo = first.DataNo;
                                conn.Insert(entity);

                                if (orderDetails.Count > 0)
                                {
                                    orderDetails.ForEach(item =>
                                    {
                                        if (orderId != remoteId)
                                        {
                                            item.BillId = remoteId;
                                        }
                                        item.SetLocalUnchangedState(UploadedState.Uploaded);
                                    });
                                    // The second argument tells sqlite-net's UpdateAll not to open
                                    // its own transaction.
                                    conn.UpdateAll(orderDetails, false);
                                }
                            }
                            else
                            {
                                // A row under the remote id already exists: it records the local
                                // id in LocalId, and the local detail rows are deleted instead of
                                // being moved.
                                orderE.LocalId = orderId;
                                conn.Update(orderE);

                                //删除本地详情
                                orderDetails.ForEach(item =>
                                {
                                    conn.Delete<SaleOrderDetailEntity>(item.Id);
                                });

                            }

                           


                        }
                        else
                        {
                            // The ids match, so the order is updated in place and its details are
                            // marked uploaded without being re-keyed.
                            conn.Update(entity);
                            //更新详情
                            if (orderDetails.Count > 0)
                            {
                                orderDetails.ForEach(item =>
                                {
                                    if (orderId != remoteId)
                                    {
                                        item.BillId = remoteId;
                                    }
                                    item.SetLocalUnchangedState(UploadedState.Uploaded);
                                });
                                conn.UpdateAll(orderDetails, false);
                            }
                        }

                    }
                    else
                    {
                        // Failed orders keep their id and store the server message, or a fixed
                        // generic error text when the message is empty.
                        entity.SetLocalUploadFailed(string.IsNullOrEmpty(first.Message) ? "未知的服务器错误" : first.Message);
                        //保存原因
                        conn.Update(entity);
                    }
                }
            });
           
        }

        #endregion

        #region 拜访签到

        /// <summary>
        /// 查询本地待上传的拜访总数（签到 + 签退）
        /// - 签到部分：SignInTime 有值、State 为新增/修改，且 UploadState 为 NotUpload/UploadFailed
        /// - 签退部分：SignOutTime 有值、State 为新增/修改，且 UploadState 为 NotComplete/NotUpload/UploadFailed
        /// </summary>
        /// <returns></returns>
        public async Task<int> QuerySignInUploadCountAsync()
        {
            // Only added or modified visits count; other states are ignored.
            var states = new List<EntityState>
            {
                EntityState.Added,
                EntityState.Modified
            };

            // 签到待上传：SignInTime 有值
            var signIn = await _visitService.CountAsync(query =>
            {
                // DateTime.MinValue means no sign-in was recorded, so those visits are excluded.
                query = query.Where(r => r.SignInTime != DateTime.MinValue && states.Contains(r.State) && (r.UploadState == UploadedState.NotUpload || r.UploadState == UploadedState.UploadFailed));
                return query;
            });

            // 签退待上传：SignOutTime 有值
            var signOut = await _visitService.CountAsync(query =>
            {
                // Sign-outs also count in the NotComplete upload state, which the sign-in count
                // does not include.
                query = query.Where(r => r.SignOutTime != DateTime.MinValue && states.Contains(r.State) && (r.UploadState == UploadedState.NotComplete || r.UploadState == UploadedState.NotUpload || r.UploadState == UploadedState.UploadFailed));
                return query;
            });

            // The two counts are added, so one visit with both a pending sign-in and a pending
            // sign-out counts twice. Example: a visit in Added state with both times set and
            // UploadState NotUpload contributes 1 + 1 = 2.
            return signIn + signOut;
        }
        #endregion
    }
}
