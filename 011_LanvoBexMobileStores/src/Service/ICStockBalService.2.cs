using LanvoBex.Mobile.Data.Models.Product;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.Models;
using LanvoBex.Mobile.Stores.ORM;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace LanvoBex.Mobile.Stores.Service
{
    /// <summary>
    /// 库存余额服务
    /// </summary>
    public class ICStockBalService : BaseService<long, ICStockBalEntity>, IICStockBalService
    {
        /// <summary>
        /// 默认主键
        /// </summary>
        protected override string[] UnionKeyPropertyNames { get; } = new string[] { nameof(ICStockBalEntity.CompanyId), nameof(ICStockBalEntity.DistributorId), nameof(ICStockBalEntity.DistributorContractId),
            nameof(ICStockBalEntity.WarehouseId), nameof(ICStockBalEntity.ProdId) };

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="dbContextBase"></param>
        public ICStockBalService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }

        /// <summary>
        /// 赋初始值
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="entity"></param>
        /// <param name="isFull"></param>
        public override void SetDefaultProperty(SQLiteConnection connection, ICStockBalEntity entity, bool isFull)
        {
            // Synced or stored balances never keep a negative usable quantity.
            if (entity.UsableQty < 0)
            {
                entity.UsableQty = 0;
            }
            base.SetDefaultProperty(connection, entity, isFull);
        }

        /// <summary>
        /// 保存库存信息
        /// </summary>
        /// <param name="stockBalList"></param>
        /// <param name="cancellationToken"></param>
        public async Task SaveStockInfosAsync(List<ICStockBalTruthDto> stockBalList, CancellationToken cancellationToken = default)
        {
            var items = stockBalList.Select(r =>
            {
                var entity = new ICStockBalEntity
                {
                    Id = r.Id,
                    CompanyId = r.CompanyId,
                    DistributorId = r.DistributorId,
                    DistributorContractId = r.DistributorContractId,
                    WarehouseId = r.WarehouseId,
                    ProdId = r.ProdId,
                    MinUnitId = r.MinUnitId,
                    UsableQty = r.UsableQty >= 0 ? r.UsableQty.Value : 0,
                    RealityQty = r.RealityQty >= 0 ? r.RealityQty.Value : 0,
                    IsValid = true,
                };
                return entity;
            });
            await DbContext.RunInTransactionAsync(conn =>
            {
                // Synced balances are written before the pending local orders are applied, so the
                // local deductions land on the fresh values.
                Initialize(conn, items, null, false, cancellationToken);
                //订货单来源系统编号
                string sourceSysTypeId = $"{16384}";
                long[] billTypeIds = conn.GetEntities<BillTypeSubEntity>(query => query.Where(r => r.Code == "102" || r.Code == "114")).Select(type => type.Id).ToArray();
                // Only orders with local changes from the order source system take part. Bill
                // subtypes with code 102 or 114 never affect stock, and UpdateOrderStock applies
                // the same rule.
                var sedoOrderList = conn.GetEntities<SedoOrderEntity>(query => query.Where(r => r.State != EntityState.Unchanged)
                        .Where(r => r.SourceSysTypeId == sourceSysTypeId)
                        .WhereIf(billTypeIds != null && billTypeIds.Length > 0, r => !billTypeIds.Contains(r.BillTypeSubId)));
                // Modified orders whose status is not 1 may already be outbound bills. Their
                // earlier order quantities are restored before the orders are deducted again
                // below.
                var orderList = sedoOrderList.Where(r => r.State == EntityState.Modified && r.StatusId != 1).ToList();
                if (orderList.Count > 0)
                {
                    var modifySedoIds = orderList.Select(r => r.Id).ToList();
                    var sedoStockDict = conn.GetEntitiesByIds<SedoStockEntity>(modifySedoIds, null).ToDictionary(r => r.Id);
                    var sedoStockDetailList = conn.GetEntities<SedoStockDetailEntity>(query =>
                    {
                        query = query.Where(r => modifySedoIds.Contains(r.BillId));
                        return query;
                    });
                    //订货单在出库单里存在的
                    if (sedoStockDict == null || sedoStockDict.Count == 0 || sedoStockDetailList == null || sedoStockDetailList.Count == 0)
                    {
                        // When none of the modified orders has an outbound bill, the whole
                        // transaction body ends here, and UpdateStock below is not run for this
                        // sync.
                        return;
                    }
                    var exitsIds = sedoStockDict.Select(p => p.Key);
                    // The outbound detail carries its own ChangeQty, which is used as stored
                    // without unit conversion.
                    var sedoStockWaterList = sedoStockDetailList.Where(r => exitsIds.Contains(r.BillId)).Select(r =>
                    {
                        var sedoStock = sedoStockDict[r.BillId];
                        var data = new SedoStockWater
                        {
                            BillId = r.BillId,
                            StatusId = sedoStock.StatusId,
                            CompanyId = sedoStock.CompanyId,
                            DistributorId = sedoStock.DistributorId,
                            DistributorContractId = sedoStock.DistributorContractId,
                            ChangeQty = r.ChangeQty,
                            ProdId = r.ProdId,
                            WareHouseId = r.WareHouseId
                        };
                        return data;
                    }).ToList();
                    //订货单变为出库单，恢复之前订货数量
                    ProcessStock(conn, sedoStockWaterList, true);
                }
                UpdateStock(conn, sedoList: sedoOrderList, isBack: false);
            });
        }

        /// <summary>
        /// 更新库存
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="sedoOrderId"></param>
        /// <param name="isBack"></param>
        public void UpdateOrderStock(SQLiteConnection conn, long sedoOrderId, bool isBack = false)
        {
            //订货单来源系统编号
            string sourceSysTypeId = $"{16384}";
            var sedoOrder = conn.GetEntity<SedoOrderEntity>(sedoOrderId);
            if (sedoOrder == null || sedoOrder.SourceSysTypeId != sourceSysTypeId)
            {
                return;
            }
            var billType = conn.GetEntity<BillTypeSubEntity>(sedoOrder.BillTypeSubId);
            // The bill type may be missing, in which case the order is still processed.
            if (billType?.Code == "102" || billType?.Code == "114")
            {
                return;
            }
            // With validateError set, a single order that would push usable stock below zero
            // raises an exception naming the product.
            UpdateStock(conn, sedoList: new List<SedoOrderEntity> { sedoOrder }, isBack, validateError: true);
        }

        /// <summary>
        /// 获取产品当前库存
        /// </summary>
        /// <param name="distributorId"></param>
        /// <param name="companyId"></param>
        /// <param name="warehouseId"></param>
        /// <param name="productIds"></param>
        public async Task<List<ICStockBalEntity>> GetProductStockAsync(long distributorId, long companyId, long warehouseId, List<long> productIds = null)
        {
            var result = new List<ICStockBalEntity>();
            await DbContext.RunInTransactionAsync(conn =>
            {
                //查询条件
                var expression = (Expression<Func<ICStockBalEntity, bool>>)(r => r.DistributorId == distributorId && r.CompanyId == companyId
                && r.WarehouseId == warehouseId && r.UsableQty > 0);
                if (productIds == null)
                {
                    result = conn.GetEntities(new Func<TableQuery<ICStockBalEntity>, TableQuery<ICStockBalEntity>>(r =>
                    {
                        return r.Where(expression);
                    }));
                }
                else
                {
                    // With a product list, the ids are queried in pages that are passed to the
                    // filter as pageKeys.
                    result = conn.GetEntities(productIds, new Func<TableQuery<ICStockBalEntity>, List<long>, TableQuery<ICStockBalEntity>>((query, pageKeys) =>
                    {
                        query = query.Where(expression);
                        query = query.Where(r => pageKeys.Contains(r.ProdId));
                        return query;
                    }), null, 3);
                }
            });
            return result;
        }

        /// <summary>
        /// 库存流水
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="sedoList"></param>
        /// <param name="isBack"></param>
        /// <param name="validateError"></param>
        private void UpdateStock(SQLiteConnection conn, List<SedoOrderEntity> sedoList, bool isBack = false, bool validateError = false)
        {
            // A null list does not pass this test, because a null count compared with 0 is false,
            // so sedoList is then used directly below.
            if (sedoList?.Count <= 0)
            {
                return;
            }
            var sedoIds = sedoList.Select(r => r.Id).ToList();
            var orderDetailList = conn.GetEntities<SedoOrderDetailEntity>(query =>
            {
                query = query.Where(r => sedoIds.Contains(r.BillId));
                return query;
            });
            //撤回状态单据流水处理
            if (isBack)
            {
                // Unchanged orders have already been applied to stock, so a withdrawal also
                // records stock water for them before the balance is adjusted.
                var unchangeSedoList = sedoList.Where(r => r.State == EntityState.Unchanged).ToList();
                if (unchangeSedoList.Count > 0)
                {
                    var unChangeSedoIds = unchangeSedoList.Select(r => r.Id).ToList();
                    var unChangeOrderDetailList = orderDetailList.Where(r => unChangeSedoIds.Contains(r.BillId)).ToList();
                    conn.StockWater(unChangeSedoIds, unchangeSedoList, unChangeOrderDetailList);
                }
            }
            //订货单和变更的订货单
            var sedoDict = sedoList.ToDictionary(r => r.Id);
            var stockWaterList = orderDetailList.Where(r => sedoIds.Contains(r.BillId)).Select(r =>
            {
                var sedoOrder = sedoDict[r.BillId];
                var product = conn.GetEntity<ProductEntity>(r.ProdId);
                // Order lines can be in base, minimum or auxiliary units, so they are converted to
                // the minimum unit used by ICStockBalEntity.MinUnitId.
                var changeQty = GetChangeQty(product, r);
                var data = new SedoStockWater
                {
                    BillId = r.BillId,
                    StatusId = sedoOrder.StatusId,
                    CompanyId = sedoOrder.CompanyId,
                    DistributorId = sedoOrder.DistributorId,
                    DistributorContractId = sedoOrder.DistributorContractId,
                    WareHouseId = r.WareHouseId,
                    ProdId = r.ProdId,
                    ChangeQty = changeQty
                };
                return data;
            }).ToList();
            // validateError is not passed on here, so ProcessStock runs with its default of false.
            ProcessStock(conn, stockWaterList, isBack);
        }

        private void ProcessStock(SQLiteConnection conn, List<SedoStockWater> stockWaterList, bool isBack, bool validateError = false)
        {
            // Lines are summed per status and per stock key first, so each balance row is read and
            // written once. Two lines of 5 and 3 for the same product and warehouse become one
            // change of 8.
            stockWaterList.GroupBy(r => new
            {
                r.StatusId,
                r.CompanyId,
                r.DistributorId,
                r.DistributorContractId,
                WarehouseId = r.WareHouseId,
                r.ProdId
            }).Select(r => new
            {
                r.Key.StatusId,
                r.Key.CompanyId,
                r.Key.DistributorId,
                r.Key.DistributorContractId,
                r.Key.WarehouseId,
                r.Key.ProdId,
                ChangeQty = r.Sum(p => p.ChangeQty)
            }).ForEach(item =>
            {
                var stockBal = conn.GetEntity<ICStockBalEntity>(query =>
                {
                    query = query.Where(r => r.CompanyId == item.CompanyId);
                    query = query.Where(r => r.DistributorId == item.DistributorId);
                    query = query.Where(r => r.DistributorContractId == item.DistributorContractId);
                    query = query.Where(r => r.WarehouseId == item.WarehouseId);
                    query = query.Where(r => r.ProdId == item.ProdId);
                    return query;
                });
                // An order line with no matching balance row is skipped, so no balance is created
                // here.
                if (stockBal != null)
                {
                    var usableQty = 0.0M;
                    //处于暂存退回订货单
                    if (isBack)
                    {
                        // A withdrawn order gives its quantity back to usable stock whatever its
                        // status, so this branch is checked before the status test.
                        usableQty = stockBal.UsableQty + item.ChangeQty;
                    }
                    else if (item.StatusId == 1)
                    {
                        // Status 1 orders add their quantity back to usable stock; every other
                        // status takes it away.
                        usableQty = stockBal.UsableQty + item.ChangeQty;
                    }
                    else
                    {
                        usableQty = stockBal.UsableQty - item.ChangeQty;
                    }
                    // The check runs on the new total, so a shortfall throws before anything is
                    // written. Rows already updated earlier in this loop are only rolled back if
                    // the caller's transaction is rolled back.
                    if (validateError && usableQty < 0)
                    {
                        var product = conn.GetEntity<ProductEntity>(item.ProdId);
                        throw new CaltaRo1Exception($"产品" + product.Name + "," + $"采购数量{item.ChangeQty}{product.MinUnitName}已超过可用库存{stockBal.UsableQty}{product.MinUnitName},请检查!");
                    }
                    // No clamp is applied here. When validation is off the stored usable quantity
                    // can go below zero until the next sync resets it to 0 in SetDefaultProperty.
                    stockBal.UsableQty = usableQty;
                    conn.Update(stockBal);
                }
            });
        }

        private decimal GetChangeQty(ProductEntity product, SedoOrderDetailEntity item)
        {
            //数量转为最小包装单位数量
            var unitId = item.UnitId;
            var changeQty = 0.0M;
            decimal minFactor = product.MinFactor;
            //按基本单位
            if (product.BaseUnitId == unitId)
            {
                // Base-unit quantities are multiplied by MinFactor. For example, 2 base units with
                // MinFactor 12 give 24 minimum units.
                changeQty = item.Quantity * minFactor;
            }
            //按最小单位
            if (product.MinUnitId == unitId)
            {
                changeQty = item.Quantity;
            }
            //按辅助单位计算转换
            if (product.AuxUnitId == unitId)
            {
                var auxFactor = product.AuxFactor;
                // Aux quantities convert through the ratio of the two factors. With MinFactor 12,
                // AuxFactor 4 and Quantity 3 the result is (12 / 4) * 3 = 9 minimum units.
                changeQty = (minFactor / auxFactor) * item.Quantity;
            }
            return changeQty;
        }
    }
}
