/*
 * Keeps local product stock balances in SQLite in step with sales orders. Incoming balance records
 * are clamped to non-negative quantities and stored. Then, in the same transaction callback,
 * modified orders of source system type 16384 are processed, leaving out bill subtypes 102 and
 * 114: their earlier stock detail quantities are added back and their current order lines are
 * applied again. Order lines are converted to minimum units by GetChangeQty and turned into stock
 * water records by UpdateStock. ProcessStock sums those records per balance key and adjusts
 * UsableQty on the matching balance row. UpdateOrderStock runs the same path for one order on a
 * caller's connection, with an optional restore step and a shortage check that throws.
 */
using LanvoBex.Mobile.Data.Models.Product;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;
using Newtonsoft.Json;
using SQLite;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace LanvoBex.Mobile.Stores.Service
{
    /// <summary>
    /// 产品库存余额 服务
    /// </summary>
    public partial class ICStockBalService : BaseService<long, ICStockBalEntity>, IICStockBalService {

        public ICStockBalService(DbContextBase dbContextBase) : base(dbContextBase) {
        }

        /// <summary>
        /// Negative usable quantities are stored as zero before the base defaults are applied, so
        /// this path does not save a negative UsableQty.
        /// </summary>
        public override void SetDefaultProperty(SQLiteConnection connection, ICStockBalEntity entity, bool isFull) {
            if (entity.UsableQty < 0) {
                entity.UsableQty = 0;
            }
            base.SetDefaultProperty(connection, entity, isFull);
        }

        /// <summary>
        /// 保存产品库存余额
        /// </summary>
        /// <param name="stockBalList"></param>
        /// <returns></returns>
        public async Task SaveStockInfosAsync(List<ICStockBalTruthDto> stockBalList,CancellationToken cancellationToken = default(CancellationToken)) {
            // Quantities are clamped at zero: -3 becomes 0. A null quantity also becomes 0,
            // because null < 0 is false and the ?? 0 branch applies. Every mapped row is marked
            // valid.
            var items = stockBalList.Select(r => new ICStockBalEntity() {
                Id = r.Id,
                CompanyId = r.CompanyId,
                DistributorId = r.DistributorId,
                DistributorContractId = r.DistributorContractId,
                WarehouseId = r.WarehouseId,
                ProdId = r.ProdId,
                MinUnitId = r.MinUnitId,
                UsableQty = r.UsableQty < 0 ? 0 : r.UsableQty ?? 0,
                RealityQty = r.RealityQty < 0 ? 0 : r.RealityQty ?? 0,
                IsValid = true
            });
            // Initialize and the order adjustments below share one callback on the same
            // connection, so the adjustments act on the balances just written.
            await DbContext.RunInTransactionAsync(conn => {
                //订单备货服务项提交后,库存要回写
                Initialize(conn, items, null, false, cancellationToken);
                var sourceSysTypeId = "16384";
                // Ids of bill subtypes 102 and 114 are collected so that orders of these subtypes
                // can be left out of the order query.
                var billTypeIds = conn.GetEntities<BillTypeSubEntity>(query => query.Where(r => r.Code == "102" || r.Code == "114")).Select(type => type.Id).ToArray();
                //查询单据子类型,过滤掉不生成服务项和分货预订单
                var sedoList = conn.GetEntities<SedoOrderEntity>(query => query.Where(r => r.State == EntityState.Modified && r.SourceSysTypeId == sourceSysTypeId && r.IsMainOrder == false && billTypeIds.Contains(r.BillTypeSubId) == false));
                // Only modified orders whose status is not 1 have earlier stock details to
                // restore. If none exist, execution goes straight to the final UpdateStock.
                var modifySedoList = sedoList.Where(r => r.State == EntityState.Modified && r.StatusId != 1).ToList();
                if (modifySedoList.Count > 0) {
                    var modifySedoIds = modifySedoList.Select(r => r.Id).ToList();
                    //查询是否有出货明细
                    var sedoStockDict = conn.GetEntitiesByIds<SedoStockEntity>(modifySedoIds).ToDictionary(r => r.Id);
                    var sedoStockDetailList = conn.GetEntities<SedoStockDetailEntity>(query => query.Where(r => modifySedoIds.Contains(r.BillId)));
                    if (sedoStockDict == null || sedoStockDict.Count == 0 || sedoStockDetailList == null || sedoStockDetailList.Count == 0) {
                        // If either the stock headers or their detail rows are empty, nothing is
                        // restored; the current order lines are still applied before the callback exits.
                        UpdateStock(conn, sedoList);
                        return;
                    }

                    var exitsIds = sedoStockDict.Select(p => p.Key);
                    // A detail row is kept only when its header exists, since the dictionary
                    // indexer below would throw otherwise. Each record carries the header's status
                    // rather than the order's.
                    var stockWaterList = sedoStockDetailList.Where(r => exitsIds.Contains(r.BillId)).Select(r => {
                        var model = sedoStockDict[r.BillId];
                        return new SedoStockWater() {
                            BillId = r.BillId,
                            StatusId = model.StatusId,
                            CompanyId = model.CompanyId,
                            DistributorId = model.DistributorId,
                            DistributorContractId = model.DistributorContractId,
                            ChangeQty = r.ChangeQty,
                            ProdId = r.ProdId,
                            WareHouseId = r.WareHouseId
                        };
                    }).ToList();
                    // With isBack true, ProcessStock adds every ChangeQty to UsableQty whatever
                    // the status, giving back what the earlier detail rows took.
                    ProcessStock(conn, stockWaterList, true);
                }
                // Current lines of all selected orders, status-1 ones included, are applied with
                // isBack false: status 1 adds to stock and every other status subtracts.
                UpdateStock(conn, sedoList);
            });
        }

        /// <summary>
        /// 手工更新订单
        /// </summary>
        public void UpdateOrderStock(SQLiteConnection conn, long sedoOrderId, bool isBack = false) {
            var sourceSysTypeId = "16384";
            //查询单据子类型,过滤掉不生成服务项和分货预订单
            var sedo = conn.GetEntity<SedoOrderEntity>(sedoOrderId);
            // A missing order, or one from another source system type, leaves stock untouched.
            if (sedo == null || sedo.SourceSysTypeId != sourceSysTypeId) {
                return;
            }
            var sedoBillType = conn.GetEntity<BillTypeSubEntity>(sedo.BillTypeSubId);
            // Subtypes 102 and 114 are skipped, as in SaveStockInfosAsync. A missing bill type
            // gives a null code and is not skipped.
            if (sedoBillType?.Code == "102" || sedoBillType?.Code == "114") {
                return;
            }
            // validateError is true here, so a shortage throws instead of driving UsableQty below
            // zero.
            UpdateStock(conn, new List<SedoOrderEntity>() { sedo }, isBack,true);
        }

        /// <summary>
        /// 更新产品库存(isBack:是否单据手工处理恢复数量)
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="sedoList"></param>
        /// <param name="isBack"></param>
        /// <returns></returns>
        private void UpdateStock(SQLiteConnection conn, List<SedoOrderEntity> sedoList,bool isBack = false, bool validateError = false) {
            // An empty list returns at once without any query.
            if (sedoList?.Count <= 0) return;
            var sedoIds = sedoList.Select(r => r.Id).ToList();
            var sedoItems = conn.GetEntities<SedoOrderDetailEntity>(query => query.Where(r => sedoIds.Contains(r.BillId)));
            // In the restore step, only orders whose State is Unchanged are passed with their
            // lines to the StockWater extension; modified orders are not.
            if (isBack) {//恢复流水
                var unChangeSedoList = sedoList.Where(r => r.State == EntityState.Unchanged).ToList();
                if (unChangeSedoList.Count > 0) {
                    var unChangeSedoIds = unChangeSedoList.Select(r => r.Id).ToList();
                    var unChangeSedoItemList = sedoItems.Where(r => unChangeSedoIds.Contains(r.BillId)).ToList();
                    conn.StockWater(unChangeSedoIds, unChangeSedoList, unChangeSedoItemList);
                }
            }
            var sedoDict = sedoList.ToDictionary(r => r.Id);
            // Each detail line becomes one stock water record in minimum units, stamped with its
            // order's status and ownership keys. The product is loaded per line for the unit
            // conversion.
            var stockWaterList = sedoItems.Where(r => sedoIds.Contains(r.BillId)).Select(r => {
                var sedoOrderEntity = sedoDict[r.BillId];
                var product = conn.GetEntity<ProductEntity>(r.ProdId);
                var changeQty = GetChangeQty(product, r);
                return new SedoStockWater() {
                    BillId = r.BillId,
                    StatusId = sedoOrderEntity.StatusId,
                    CompanyId = sedoOrderEntity.CompanyId,
                    DistributorId = sedoOrderEntity.DistributorId,
                    DistributorContractId = sedoOrderEntity.DistributorContractId,
                    WareHouseId = r.WareHouseId,
                    ProdId = r.ProdId,
                    ChangeQty = changeQty
                };
            }).ToList();
            // isBack is passed on, so in the restore case every quantity is added back instead of
            // being chosen by status.
            ProcessStock(conn, stockWaterList, isBack, validateError);
        }
        
        /// <summary>
        /// 库存流水更新
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="stockWaterList"></param>
        /// <param name="isBack">是否单据手工处理恢复数量</param>
        private void ProcessStock(SQLiteConnection conn, List<SedoStockWater> stockWaterList,bool isBack, bool validateError = false) {
            // Records are summed per status and balance key. Two statuses on the same product and
            // warehouse form two groups, and each group adjusts the same balance row.
            var tmp = stockWaterList.GroupBy(r => new { r.StatusId, r.CompanyId, r.DistributorId, r.DistributorContractId, WarehouseId = r.WareHouseId, r.ProdId })
                .Select(r => new { 
                    r.Key.StatusId, 
                    r.Key.CompanyId, 
                    r.Key.DistributorId, 
                    r.Key.DistributorContractId, 
                    r.Key.WarehouseId, 
                    r.Key.ProdId, 
                    ChangeQty = r.Sum(p => p.ChangeQty) })
                .ToList();
            tmp.ForEach(item => {
                // The lookup matches every key except status. When no balance row matches, the
                // group is dropped without an error and no row is created.
                var stock = conn.GetEntity<ICStockBalEntity>(query => {
                    query = query.Where(r => r.CompanyId == item.CompanyId);
                    query = query.Where(r => r.DistributorId == item.DistributorId);
                    query = query.Where(r => r.DistributorContractId == item.DistributorContractId);
                    query = query.Where(r => r.WarehouseId == item.WarehouseId);
                    query = query.Where(r => r.ProdId == item.ProdId);
                    return query;
                });
                if (stock != null) {
                    decimal value = 0;
                    // Example: UsableQty 10 with ChangeQty 4 gives 14 when restoring or for status
                    // 1, and 6 for any other status.
                    if (isBack) {
                        value = stock.UsableQty + item.ChangeQty;
                    }
                    else {
                        if (item.StatusId == 1) {
                            value = stock.UsableQty + item.ChangeQty;
                        }
                        else {
                            value = stock.UsableQty - item.ChangeQty;
                        }
                    }
                    //校验非预订单的库存（预购单，作减库存处理）；走异常
                    // Only a change that takes stock away is refused; putting stock back never is.
                    if (validateError && value < 0 && value < stock.UsableQty) {
                        // With UsableQty 5 and a status-2 ChangeQty of 8, value is -3, both below
                        // zero and below 5, so the message reports 8 requested against 5
                        // available.
                        var prod = conn.GetEntity<ProductEntity>(item.ProdId);
                        throw new CaltaRo1Exception("产品" + prod.Name + "," + $"采购数量{item.ChangeQty}{prod.MinUnitName}已超过可用库存{stock.UsableQty}{prod.MinUnitName},请检查!");
                    }
                    stock.UsableQty = value;
                    conn.Update(stock);
                }
            });
        }

        /// <summary>
        /// 获取预订数量
        /// </summary>
        /// <param name="product"></param>
        /// <param name="item"></param>
        /// <returns></returns>
        private decimal GetChangeQty(ProductEntity product, SedoOrderDetailEntity item) {
            // Converts the line quantity into the product's minimum unit. Units are checked in the
            // order base, min, aux, so if unit ids coincide the later match wins; a unit matching
            // none yields 0.
            var unitId = item.UnitId;
            decimal res = 0;
            var minFactor = product.MinFactor;
            if (product.BaseUnitId == unitId) {
                // Example: 3 base units with MinFactor 12 give 36 minimum units.
                res = item.Quantity * minFactor;
            }
            if (product.MinUnitId == unitId) {
                res = item.Quantity;
            }
            if (product.AuxUnitId == unitId) {
                var auxFactor = product.AuxFactor;
                // Example: MinFactor 12, AuxFactor 2 and Quantity 3 give 12 / 2 * 3 = 18 minimum
                // units. An AuxFactor of 0 makes the decimal division throw DivideByZeroException.
                res = minFactor / auxFactor * item.Quantity;
            }
            return res;
        }
    }
}
