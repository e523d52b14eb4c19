using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.SaleOrder;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.SDK.Infrastructure.Http.Model;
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
        /// 更新CP客户状态
        /// 只有这里才能把新建的客户状态更新为已上传状态
        /// </summary>
        /// <param name="customerId">客户ID（已经把本地纠正为服务器ID了）</param>
        /// <param name="code">上传成功以后回执的CP客户编号</param>
        /// <param name="success">上传是否成功</param>
        /// <param name="errorMsg">上传失败以后回执的信息</param>
        /// <returns></returns>
        /// <exception cref="CaltaRo1Exception"></exception>
        public async Task UploadCpCustomerUpdateSucceedAsync(long customerId, string code = null, bool success = true, string errorMsg = null)
        {
            var customerInfo = await _customerService.GetEntityAsync(customerId);
            if (customerInfo == null)
            {
                throw new CaltaRo1Exception("客户信息不存在");
            }
            //如果上传服务器不成功，则直接更新上传失败
            if (!success)
            {
                // On failure only the customer row is written; the detail row keeps its state.
                customerInfo.SetLocalUploadFailed(errorMsg);
                await _customerService.UpdateAsync(customerInfo, false);
                return;
            }

            //只改变本地客户信息状态为已上传，详细步骤在CP客户重置操作那里执行
            customerInfo.SetLocalUnchangedState(UploadedState.Uploaded);
            //查询详情信息
            var detailInfo = await _customerCpDetailService.GetEntityAsync(customerId);
            // The customer state is changed only in memory before this check, so a missing detail
            // throws with nothing saved.
            if (detailInfo == null)
            {
                throw new CaltaRo1Exception("客户详情信息不存在");
            }
            //只改变本地客户详情状态为已上传，详细步骤在CP客户重置操作那里执行
            detailInfo.SetLocalUnchangedState(UploadedState.Uploaded);

            //客户弹框状态置为正常
            if (customerInfo.Status == 0)
            {
                customerInfo.Status = CustomerStatusEnum.Normal;
            }
            if (detailInfo.Status == 0)
            {
                detailInfo.Status = CustomerStatusEnum.Normal;
            }
            //位置变更上传以后需要重置本地的变更为false
            detailInfo.LocationChanged = false;


            //只改本地客户详情的code编码，为什么呢，因为客户详情是服务器第一个创建的
            if (!string.IsNullOrWhiteSpace(code))
            {
                // A code is filled only where none exists, so an existing code is never
                // overwritten.
                if (string.IsNullOrWhiteSpace(detailInfo.Code))
                {
                    detailInfo.Code = code;
                }
                if (string.IsNullOrWhiteSpace(customerInfo.Code))
                {
                    detailInfo.Code = code;
                }
            }

            // Both rows are written in one transaction, so a failure leaves neither marked
            // uploaded.
            await _dbContext.RunInTransactionAsync(conn =>
            {
                conn.Update(customerInfo);
                conn.Update(detailInfo);
            });
        }

        /// <summary>
        /// 查询CP客户需要上传的数量
        /// </summary>
        /// <returns></returns>
        public async Task<int> QueryStdCustomerUploadCountAsync()
        {
            // This filter matches QueryStdCustomerUploadAsync; the two must stay the same, or the
            // count will not match what is uploaded.
            return await _customerService.CountAsync(query =>
                query.Where(t => t.State == EntityState.Modified && t.BussLineId == BusinessLineEnum.StdCust &&
                                 t.Type == CustomerTypeEnum.CpCustomer));
        }

        public async Task<List<UpdateMobileStdCustDto>> QueryStdCustomerUploadAsync()
        {
            var updateCustomers = await _customerService.GetEntitiesAsync(query =>
                query.Where(t => t.State == EntityState.Modified && t.BussLineId == BusinessLineEnum.StdCust &&
                                 t.Type == CustomerTypeEnum.CpCustomer));

            var customerIds = updateCustomers.Select(r => r.Id).ToList();
            // The list from ToList is never null. An empty list returns before the photo query.
            if (customerIds?.Count == 0)
            {
                return new List<UpdateMobileStdCustDto>();
            }

            var result = new List<UpdateMobileStdCustDto>();

            var photos = await _customerPhotoService.GetEntitiesAsync(query =>
                query.Where(r => customerIds.Contains(r.CustId)));
            // Photos are grouped per customer. A customer without photos keeps the PhotoList set
            // by Convert.
            var customerPhotosDict = photos.GroupBy(r => r.CustId).ToDictionary(r => r.Key, p =>
                p.Select(r => new UpdateMobileStdCustPhotoDto {PhotoKey = r.PhotoKey, PhotoTypeId = r.PhotoTypeId})
                    .ToList());

            updateCustomers.ForEach(updateCustomer =>
            {
                var dto = RequestClient.UpdateMobileStdCustDto.Convert(updateCustomer);
                if (customerPhotosDict != null && customerPhotosDict.TryGetValue(updateCustomer.Id, out var ps))
                {
                    dto.PhotoList = ps;
                }

                result.Add(dto);
            });

            return result;
        }

        /// <summary>
        /// 生成创建送货单需要上传的数据
        /// </summary>
        /// <returns></returns>
        public async Task<int> QueryCreateSedoUploadCountAsync()
        {
            return await _sedoOrderService.GetStateCountAsync(EntityState.Added);
        }

        /// <summary>
        /// The caller's query narrows only orders already in the Added state.
        /// </summary>
        public async Task<List<SeDoCreateOrUpdateDto>> QueryCreateSedoUploadAsync(Expression<Func<SedoOrderEntity, bool>> query)
        {
            var orderList = await _sedoOrderService.GetStateEntitiesAsync(EntityState.Added, query);
            if (orderList == null || orderList.Count == 0)
            {
                return new List<SeDoCreateOrUpdateDto>();
            }

            // true makes the DTOs go out with Id 0 as creates.
            return await GetSenoOrderCreateOrUpdateDtos(orderList,true);
        }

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

        public async Task<int> QueryUpdateSedoUploadCountAsync()
        {
            return await _sedoOrderService.GetStateCountAsync(EntityState.Modified);
        }

        public async Task<List<SeDoCreateOrUpdateDto>> QueryUpdateSedoUploadAsync()
        {
            var orderList =
                await _sedoOrderService.GetStateEntitiesAsync(EntityState.Modified);
            // An empty list is passed on and yields an empty result.
            if (orderList == null)
            {
                return new List<SeDoCreateOrUpdateDto>();
            }

            // false keeps the local id on the DTOs, so the server can find the order to update.
            return await GetSenoOrderCreateOrUpdateDtos(orderList,false);
        }

        /// <summary>
        /// Does nothing; this method changes no delivery order's customer id.
        /// </summary>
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
            var localIds = dto.Select(r => r.SfaId).ToList();
            // Replies for the same local id are merged into one. Messages are each passed through
            // GetErrorMessage and joined with commas, while success, server id, bill number and
            // status come from the first reply only. For example, two replies for SfaId 5 with
            // messages "a" and "b" give Message "a,b" and take IsSuccess from the first.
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

            // The callback gets a connection and one order at a time; replies are matched by the
            // order's local id, and an order with no reply in dictsResult is left unchanged here.
            await _sedoOrderService.SuccessStateAsync(localIds, (conn, entity) =>
            {
                var orderId = entity.Id;
                if (dictsResult.ContainsKey(orderId))
                {
                    var updateResult = dictsResult[orderId];
                    if (updateResult.IsSuccess)
                    {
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
                            var extInfo = _sedoExtAppService.FindEntityByBillId(conn, entity.Id);
                            if (extInfo != null)
                            {
                                extInfo.SetLocalUnchangedState(UploadedState.Uploaded);
                                extInfo.LocalId = entity.Id;
                                extInfo.Id = remoteId;
                                // The ext row under the local bill id is deleted before
                                // InsertOrReplace writes it under the server id, so no ext row is
                                // left under the old id. LocalId keeps the old id.
                                _sedoExtAppService.DeleteByBillIds(conn, new List<long>{entity.Id});
                                conn.InsertOrReplace(extInfo);
                            }
                            // The key is changed by deleting and inserting, because Update finds
                            // the row by the key the object carries. Any ext row has already been
                            // moved to the server id.
                            conn.Delete<SedoOrderEntity>(orderId);
                            if (existEntity == null)
                            {
                                //为啥这么做？因为远程ID和本地ID有可能本地的正好被服务器的占了
                                entity.Id = remoteId;
                                entity.BillNo = updateResult.DataNo;
                                // Only orders whose source system is InterLogistics take the
                                // status returned by the server. The source is compared with the
                                // enum member's name as text. A reply without a status leaves the
                                // local status as it is.
                                if (entity.SourceSysTypeId == $"{EnumSourceSysType.InterLogistics}")
                                {
                                    if (updateResult.StatusId.HasValue)
                                    {
                                        entity.StatusId = updateResult.StatusId.Value;
                                    }
                                    
                                }
                                // No row holds remoteId at this point, so a plain Insert does not
                                // collide.
                                conn.Insert(entity);

                                if (orderDetailList?.Count > 0)
                                {
                                    orderDetailList.ForEach(item =>
                                    {
                                        if (orderId != remoteId)
                                        {
                                            // Details are pointed at the server id so they follow
                                            // the reinserted order.
                                            item.BillId = remoteId;
                                        }
                                        item.SetLocalUnchangedState(UploadedState.Uploaded);
                                    });
                                    // Passing false means UpdateAll opens no transaction of its
                                    // own; the rows are written on the connection given to the
                                    // callback.
                                    conn.UpdateAll(orderDetailList, false);
                                }
                            }
                            else
                            {
                                // The existing server row keeps its own data and details. It only
                                // learns which local order it replaced.
                                existEntity.LocalId = orderId;
                                conn.Update(existEntity);
                                if (orderDetailList?.Count > 0)
                                {
                                    orderDetailList.ForEach(item =>
                                    {
                                        // The local details are deleted rather than moved, so the
                                        // existing order keeps only its own details.
                                        conn.Delete<SedoOrderDetailEntity>(item.Id);
                                    });
                                }
                            }
                        }
                        else //相同则直接更新
                        {
                            if (entity.SourceSysTypeId == $"{EnumSourceSysType.InterLogistics}")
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
                        // A failed reply with an empty message gets a fixed text, so a failed
                        // record always carries a reason. A single reply with an empty message
                        // joins to an empty string.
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
            var orderList = await _saleOrderService.GetStateEntitiesAsync(EntityState.Added, query);
            if (orderList == null || orderList.Count == 0)
            {
                return new List<SaleOrderCreateOrUpdateDto>();
            }

            return await GetSaleOrderCreateOrUpdateDtos(orderList);
        }

        private async Task<List<SaleOrderCreateOrUpdateDto>> GetSaleOrderCreateOrUpdateDtos(List<SaleOrderEntity> orderList)
        {
            var orderIds = orderList.Select(r => r.Id).ToList();

            var detailList =
                await _saleOrderService.BaseOrderDetailService.GetEntitiesAsync(query =>
                    query.Where(r => orderIds.Contains(r.BillId)));

            var detailDict = detailList.GroupBy(r => r.BillId).ToDictionary(r => r.Key, p => p.ToList());

            var createList = new List<SaleOrderCreateOrUpdateDto>();

            foreach (var saleOrderEntity in orderList)
            {
                var item = SaleOrderCreateOrUpdateDto.Convert(saleOrderEntity);
                if (detailDict.TryGetValue(saleOrderEntity.Id, out var dts))
                {
                    item.DetailList = dts.Select(r =>SaleOrderDetailCreateOrUpdateDto.Convert(r)).ToList();
                }

                // An order without detail rows is sent with an empty list, never null.
                if (item.DetailList == null)
                {
                    item.DetailList = new List<SaleOrderDetailCreateOrUpdateDto>();
                }

                createList.Add(item);
            }

            return createList;
        }


        public async Task<int> QueryUpdateOrderUploadCountAsync()
        {
            return await _saleOrderService.GetStateCountAsync(EntityState.Modified);
        }

        public async Task<List<SaleOrderCreateOrUpdateDto>> QueryUpdateOrderUploadAsync()
        {
            var orderList =
               await _saleOrderService.GetStateEntitiesAsync(EntityState.Modified);
            if (orderList == null)
            {
                return new List<SaleOrderCreateOrUpdateDto>();
            }

            return await GetSaleOrderCreateOrUpdateDtos(orderList);
        }

        /// <summary>
        /// Does nothing; this method changes no sale order's customer id.
        /// </summary>
        public async Task UpdateOrderCustomerIdAsync(long localId, long remoteId, BusinessLineEnum businessLine)
        {
            //没有更新操作
            await Task.CompletedTask;
        }

        /// <summary>
        /// 创建订单成功
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        public async Task UploadSaleOrderSucceedAsync(List<UploadResultDto> dto)
        {
            if (dto == null || dto.Count == 0) return;
            var localIds = dto.Select(r => r.SfaId).ToList();
            var dictsResult = dto.GroupBy(r => r.SfaId).ToDictionary(v => v.Key,
                v => new UploadResultDto
                {
                    Message = string.Join(',', v.Select(r => GetErrorMessage(r.Message))),
                    IsSuccess = v.FirstOrDefault().IsSuccess,
                    SfaId = v.Key,
                    Id = v.FirstOrDefault().Id,
                    DataNo = v.FirstOrDefault()?.DataNo
                });

            // Sale orders follow the same id-swap steps as delivery orders, but without an ext row
            // or a server status.
            await _saleOrderService.SuccessStateAsync(localIds, (conn, entity) =>
            {
                var orderId = entity.Id;
                if (dictsResult.ContainsKey(orderId))
                {
                    var updateResult = dictsResult[orderId];
                    if (updateResult.IsSuccess)
                    {
                        entity.SetLocalUnchangedState(UploadedState.Uploaded);

                        var remoteId = updateResult.Id;

                        //处理明星订单（注意：一定是子表和主表一起处理）
                        var orderDetailList = conn.Table<SaleOrderDetailEntity>()
                            .Where(r => r.BillId == orderId).ToList();

                        //查出当前服务器里是否有相同的订单（MF-N存在这种情况）
                        var existEntity = conn.GetEntity<SaleOrderEntity>(remoteId);

                        /*
                         *查出本地是否有相同的订单
                         *  有：更新本地订单并和订单明细主键更换为远程ID
                         *  无：把本地订单删除，然后把本地订单重新按照远程ID插入，然后和订单明细主键更换为远程ID
                         */

                        if (orderId != remoteId)
                        {
                            conn.Delete<SaleOrderEntity>(orderId);
                            if (existEntity == null)
                            {
                                //为啥这么做？因为远程ID和本地ID有可能本地的正好被服务器的占了
                                entity.Id = remoteId;
                                entity.BillNo = updateResult.DataNo;
                                conn.Insert(entity);

                                // orderDetailList comes from ToList and is never null, so only the
                                // count is checked.
                                if (orderDetailList.Count > 0)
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
                            else
                            {
                                existEntity.LocalId = orderId;
                                conn.Update(existEntity);
                                // The existing order keeps its own details, so the local ones are
                                // removed.
                                orderDetailList.ForEach(item =>
                                {
                                    conn.Delete<SaleOrderDetailEntity>(item.Id);
                                });
                            }

                        }
                        else//相同则直接更新
                        {
                            conn.Update(entity);
                            //处理子表数据状态
                            if (orderDetailList.Count > 0)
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
                        entity.SetLocalUploadFailed(string.IsNullOrEmpty(updateResult.Message)
                            ? "未知的服务器错误"
                            : updateResult.Message);
                        conn.Update(entity, false);
                    }
                }
            });
        }

        /// <summary>
        /// 查询签到签退需要上传的数量
        /// </summary>
        /// <returns></returns>
        public async Task<int> QuerySignInUploadCountAsync()
        {
            // The total is the sum of two separate counts. The second counts every SignOut visit
            // and has no state filter.
            var states = new List<EntityState>
            {
                EntityState.Added,
                EntityState.Modified
            };

            var signIn = await _visitService.CountAsync(query => query
                .Where(t => states.Contains(t.State)));

            var signOut = await _visitService.CountAsync(query => query.Where(t => t.VisitFlag == VisitTypeEnum.SignOut));

            return signIn + signOut;
        }
    }
}
