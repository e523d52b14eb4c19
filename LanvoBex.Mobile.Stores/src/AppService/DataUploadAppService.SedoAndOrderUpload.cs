/*
 * Counts pending delivery and sales orders and prepares sales orders for upload, then applies the
 * server's per-bill results to local delivery-order rows. The count and query methods ask the
 * order services for entities in the Added or Modified state, and the sales-order queries turn
 * those entities into request objects through GetSaleOrderCreateOrUpdateDtos.
 * UploadSedoOrderSucceedAsync merges the results by local id, then hands a callback to
 * SuccessStateAsync. For each bill that succeeded, the callback moves the bill, its detail rows
 * and its extension record to the id the server returned; for each bill that failed, it records
 * the error on the bill.
 */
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
    public partial class DataUploadAppService
    {

        /// <summary>
        /// 生成创建送货单需要上传的数据
        /// </summary>
        /// <returns></returns>
        public async Task<int> QueryCreateSedoUploadCountAsync()
        {
            // Bills in the Added state are new bills that have not yet been created on the server.
            return await _sedoOrderService.GetStateCountAsync(EntityState.Added);
        }

        public async Task<int> QueryUpdateSedoUploadCountAsync()
        {
            // Bills in the Modified state already exist on the server and have local edits
            // waiting.
            return await _sedoOrderService.GetStateCountAsync(EntityState.Modified);
        }

        public async Task UpdateSedoCustomerIdAsync(long localId, long remoteId, BusinessLineEnum businessLine)
        {
            //没有更新操作
            await Task.CompletedTask;
        }

        /// <summary>
        /// 创建送货单成功
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        public async Task UploadSedoOrderSucceedAsync(List<UploadResultDto> dto)
        {
            if (dto == null || dto.Count == 0) return;
            // One id is taken per result, so a bill with several results appears more than once
            // here, while the dictionary below holds one merged entry per bill.
            var localIds = dto.Select(r => r.SfaId).ToList();
            // Results are grouped by local id; for example, two results for bill 5 with messages a
            // and b become one entry whose message joins both with a comma, while success, remote
            // id, number and status come from the group's first result.
            var dictsResult = dto.GroupBy(r => r.SfaId).ToDictionary(v => v.Key,
                v => new UploadResultDto
                {
                    Message = string.Join(',', v.Select(r => GetErrorMessage(r.Message))),
                    IsSuccess = v.FirstOrDefault().IsSuccess,
                    SfaId = v.Key,
                    Id = v.FirstOrDefault().Id,
                    DataNo = v.FirstOrDefault()?.DataNo,
                    StatusId = v.FirstOrDefault()?.StatusId
                });

            // The callback receives a connection and each affected entity; an entity whose id has
            // no entry in the dictionary is left as it is.
            await _sedoOrderService.SuccessStateAsync(localIds, (conn, entity) =>
            {
                var orderId = entity.Id;
                if (dictsResult.ContainsKey(orderId))
                {
                    var updateResult = dictsResult[orderId];
                    if (updateResult.IsSuccess)
                    {
                        // The state is set first, so the copy inserted or updated below carries
                        // the uploaded state.
                        entity.SetLocalUnchangedState(UploadedState.Uploaded);

                        var remoteId = updateResult.Id;


                        //查出当前服务器里是否有相同的订单（MF-N存在这种情况）
                        var existEntity = conn.GetEntity<SedoOrderEntity>(remoteId);

                        //处理明星订单（注意：一定是子表和主表一起处理）
                        var orderDetailList = conn.Table<SedoOrderDetailEntity>()
                            .Where(r => r.BillId == orderId).ToList();

                        /*
                         *查出本地是否有相同的订单
                         *  有：更新本地订单并和订单明细主键更换为远程ID
                         *  无：把本地订单删除，然后把本地订单重新按照远程ID插入，然后和订单明细主键更换为远程ID
                         */

                        if (orderId != remoteId)
                        {
                            // At this point entity.Id is still the local id, so the extension
                            // record is found by the old bill id.
                            var extInfo = _sedoExtAppService.FindEntityByBillId(conn, entity.Id);
                            if (extInfo != null)
                            {
                                // The old extension rows are deleted and the record is then
                                // reinserted under the remote id, with LocalId keeping the old id.
                                extInfo.SetLocalUnchangedState(UploadedState.Uploaded);
                                extInfo.LocalId = entity.Id;
                                extInfo.Id = remoteId;
                                _sedoExtAppService.DeleteByBillIds(conn, new List<long>{entity.Id});
                                conn.InsertOrReplace(extInfo);
                            }
                            // A primary key can't be changed in place, so the local row is deleted
                            // here and inserted again under the remote id.
                            conn.Delete<SedoOrderEntity>(orderId);
                            if (existEntity == null)
                            {
                                //为啥这么做？因为远程ID和本地ID有可能本地的正好被服务器的占了
                                entity.Id = remoteId;
                                // The local id stays with the row, so the bill is found by it later.
                                entity.LocalId = orderId;
                                // The bill number assigned by the server replaces the local
                                // number.
                                entity.BillNo = updateResult.DataNo;
                                // Status is taken from the server only for InterLogistics bills,
                                // and only when a status came back.
                                if (entity.SourceSysTypeId == $"{SourceSysTypeEnum.InterLogistics}")
                                {
                                    if (updateResult.StatusId.HasValue)
                                    {
                                        entity.StatusId = updateResult.StatusId.Value;
                                    }
                                    
                                }
                                // This inserts the same entity again, now keyed by the remote id.
                                conn.Insert(entity);

                                if (orderDetailList?.Count > 0)
                                {
                                    orderDetailList.ForEach(item =>
                                    {
                                        if (orderId != remoteId)
                                        {
                                            // Each detail row is pointed at the remote bill id so
                                            // it stays linked to the reinserted bill.
                                            item.BillId = remoteId;
                                        }
                                        item.SetLocalUnchangedState(UploadedState.Uploaded);
                                    });
                                    conn.UpdateAll(orderDetailList, false);
                                }
                            }
                            else
                            {
                                // When a row with the remote id already exists, the local copy is
                                // dropped; the existing row records the local id, and the
                                // discarded bill's details are deleted rather than moved.
                                existEntity.LocalId = orderId;
                                conn.Update(existEntity);
                                if (orderDetailList?.Count > 0)
                                {
                                    orderDetailList.ForEach(item =>
                                    {
                                        conn.Delete<SedoOrderDetailEntity>(item.Id);
                                    });
                                }
                            }
                        }
                        else //相同则直接更新
                        {
                            // When the server kept the local id, the bill is updated in place and
                            // needs no re-keying.
                            if (entity.SourceSysTypeId == $"{SourceSysTypeEnum.InterLogistics}")
                            {
                                if (updateResult.StatusId.HasValue)
                                {
                                    entity.StatusId = updateResult.StatusId.Value;
                                }
                            }
                            conn.Update(entity);
                            //处理子表数据状态
                            if (orderDetailList?.Count > 0)
                            {
                                orderDetailList.ForEach(item =>
                                {
                                    if (orderId != remoteId)
                                    {
                                        item.BillId = remoteId;
                                    }

                                    item.SetLocalUnchangedState(UploadedState.Uploaded);
                                });
                                conn.UpdateAll(orderDetailList, false);
                            }
                        }
                    }
                    else
                    {
                        // A failed bill is kept and marked with the server's message, or with a
                        // fixed unknown-server-error text when the message is empty.
                        entity.SetLocalUploadFailed(string.IsNullOrEmpty(updateResult.Message)
                            ? "未知的服务器错误"
                            : updateResult.Message);
                        conn.Update(entity, false);
                    }
                }
            });
        }

        /// <summary>
        /// 生成创建订单需要上传的数据
        /// </summary>
        /// <returns></returns>
        public async Task<int> QueryCreateOrderUploadCountAsync()
        {
            return await _saleOrderService.GetStateCountAsync(EntityState.Added);
        }

        public async Task<List<SaleOrderCreateOrUpdateDto>> QueryCreateOrderUploadAsync(
            Expression<Func<SaleOrderEntity, bool>> query)
        {
            // The caller's filter narrows the Added bills; a null or empty result returns a new
            // list without calling the converter.
            var orderList = await _saleOrderService.GetStateEntitiesAsync(EntityState.Added, query);
            if (orderList == null || orderList.Count == 0)
            {
                return new List<SaleOrderCreateOrUpdateDto>();
            }

            return await GetSaleOrderCreateOrUpdateDtos(orderList);
        }


        public async Task<int> QueryUpdateOrderUploadCountAsync()
        {
            return await _saleOrderService.GetStateCountAsync(EntityState.Modified);
        }

        public async Task<List<SaleOrderCreateOrUpdateDto>> QueryUpdateOrderUploadAsync()
        {
            // Modified bills are fetched without a filter, and a null result yields a new empty
            // list.
            var orderList =
               await _saleOrderService.GetStateEntitiesAsync(EntityState.Modified);
            if (orderList == null)
            {
                return new List<SaleOrderCreateOrUpdateDto>();
            }

            return await GetSaleOrderCreateOrUpdateDtos(orderList);
        }

        public async Task UpdateOrderCustomerIdAsync(long localId, long remoteId, BusinessLineEnum businessLine)
        {
            //没有更新操作
            await Task.CompletedTask;
        }
    }
}
