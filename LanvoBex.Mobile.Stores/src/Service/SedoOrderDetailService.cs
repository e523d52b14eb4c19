/*
 * Reads, maps and deletes the detail lines of sedo bills kept in SQLite, and prepares incoming
 * detail lists before they are written. Before splits incoming lines by whether their bill still
 * has local changes. Lines of changed bills get ChangeQty through SetDefaultProperty and are
 * handed to StockWater, and only the other lines are returned. ChangeQty is the line quantity
 * converted into minimum units with the product's unit factors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Stores.ORM;
using SQLite;

namespace LanvoBex.Mobile.Stores.Service {
    public partial class SedoOrderDetailService : BaseService<long, SedoOrderDetailEntity>, ISedoOrderDetailService {
        public SedoOrderDetailService(DbContextBase dbContextBase) : base(dbContextBase) {}

        /// <summary>
        /// Any bill whose State is not Unchanged counts as still pending, so its detail lines are
        /// held back from the returned list.
        /// </summary>
        public override List<SedoOrderDetailEntity> Before(SQLiteConnection connection, List<SedoOrderDetailEntity> items, bool isFull, CancellationToken cancellationToken = default) {
            // 获取所有未上传的单据
            var notUploadedSedoOrders = connection.Table<SedoOrderEntity>().Where(t => t.State != EntityState.Unchanged).ToList();
            // With no pending bills, the input list itself is returned untouched and StockWater is
            // not called.
            if (notUploadedSedoOrders.Count == 0) {
                return items;
            }

            var notUploadedIds = notUploadedSedoOrders.Select(x => x.Id).ToList();

            // Example: pending bill ids {5} and lines for bills 5, 5 and 7 give two lines here,
            // and the line for bill 7 is returned.
            var list = items.Where(r => notUploadedIds.Contains(r.BillId)).ToList();
            foreach (var detail in list) {
                // isFull is always true here, whatever the caller passed.
                SetDefaultProperty(connection, detail, true);
            }

            // This runs after the loop, so every pending line already carries its ChangeQty.
            connection.StockWater(notUploadedIds, null, list);

            return items.Where(t => !notUploadedIds.Contains(t.BillId)).ToList();
        }

        /// <summary>根据单据ID获取明细商品列表</summary>
        public async Task<List<SedoOrderDetailViewModel>> GetSedoItemResultProductListBySedoIdsAsync(List<long> sedoIds) {
            // An empty sedoIds matches nothing and yields an empty list.
            var entities = await Repository.GetEntitiesAsync(query => query.Where(x => sedoIds.Contains(x.BillId)));
            // A null PurchasePrice becomes 0 in the view model.
            return entities.Select(item => new SedoOrderDetailViewModel() {
                SedoId = item.BillId,
                BarCode = item.ProdBarCode,
                Quantity = item.Quantity,
                MinUnitQty = item.MinUnitQty,
                BaseUnitQty = item.BaseUnitQty,
                DiscountAmount = item.DiscountAmount,
                ImageFullUrl = item.ProdPhotoFullUrl,
                ImageUrl = item.ProdPhotoUrl,
                ItemTypeId = item.ItemTypeId,
                Name = item.ProdName,
                Price = item.Price,
                PriceType = item.PriceType,
                LastPrice = item.LastPrice,
                ProdCode = item.ProdCode,
                ProdId = item.ProdId,
                ProdMinBarCode = item.ProdMinBarCode,
                Spec = item.ProdSpecName,
                UnitId = item.UnitId,
                UnitName = item.UnitName,
                WarehouseId = item.WareHouseId,
                Warehouse = item.WareHouseName,
                PurchasePrice = item.PurchasePrice ?? 0
            }).ToList();
        }

        /// <summary>根据单据ID获取明细编辑结果对象</summary>
        public async Task<List<SeDoDetlEditRetDto>> GetSeDoDetlEditRetDtoListBySedoIdsAsync(List<long> sedoIds) {
            var entities = await Repository.GetEntitiesAsync(query => query.Where(x => sedoIds.Contains(x.BillId)));
            // Amount is computed here as Price times Quantity rather than read from the entity.
            return entities.Select(item => new SeDoDetlEditRetDto() {
                Amount = item.Price * item.Quantity,
                BillId = item.BillId,
                Id = item.Id,
                ItemTypeId = item.ItemTypeId,
                ProdName = item.ProdName,
                ProdPhotoFullUrl = item.ProdPhotoFullUrl,
                ProdPhotoUrl = item.ProdPhotoUrl,
                ProdSpecName = item.ProdSpecName,
                Quantity = item.Quantity,
                MinUnitQty = item.MinUnitQty,
                BaseUnitQty = item.BaseUnitQty,
                UnitId = item.UnitId,
                UnitName = item.UnitName,
                WareHouseId = item.WareHouseId,
                Price = item.Price,
                PriceType = item.PriceType,
                LastPrice = item.LastPrice,
                ProdCode = item.ProdCode,
                ProdId = item.ProdId,
                Remark = item.Remark,
                BindType = item.BindType,
                RuleType = item.RuleType,
                RuleCode = item.RuleCode,
                PurchasePrice = item.PurchasePrice ?? 0,
                IsSelectedGift = item.IsSelectedGift,
                OrderDetlId = item.OrderDetlId
            }).ToList();
        }

        /// <summary>根据单据ID删除其全部明细</summary>
        public async Task RemoveByBillIdAsync(long billId) {
            // Loads the matching rows first, because deletion goes by Id; a bill with no details
            // passes an empty id list.
            var entities = await Repository.GetEntitiesAsync(query => query.Where(entity => entity.BillId == billId));
            var ids = entities.Select(t => t.Id).ToList();
            await Repository.DeleteAsync(ids);
        }

        protected override string[] UnionKeyPropertyNames => new string[] { nameof(SedoOrderDetailEntity.BillId) };

        /// <summary>
        /// ChangeQty is set only when the product row exists; otherwise it keeps its current value
        /// before the base defaults run.
        /// </summary>
        public override void SetDefaultProperty(SQLiteConnection connection, SedoOrderDetailEntity entity, bool isFull) {
            var product = connection.GetEntity<ProductEntity>(entity.ProdId);
            if (product != null) {
                entity.ChangeQty = GetChangeQty(product, entity);
            }

            base.SetDefaultProperty(connection, entity, isFull);
        }

        /// <summary>
        /// Unit checks run in order, and a later match overwrites an earlier one; a unit matching
        /// none of them gives 0.
        /// </summary>
        private decimal GetChangeQty(ProductEntity product, SedoOrderDetailEntity item) {
            var unitID = item.UnitId;
            var changeQty = default(decimal);
            var minFactor = product.MinFactor;
            // Base unit example: MinFactor 12 and Quantity 3 give 36 minimum units.
            if (product.BaseUnitId == unitID) {
                changeQty = item.Quantity * minFactor;
            }

            if (product.MinUnitId == unitID) {
                changeQty = item.Quantity;
            }

            // Aux unit example: MinFactor 12, AuxFactor 4 and Quantity 2 give 12 / 4 * 2 = 6.
            if (product.AuxUnitId == unitID) {
                var auxFactor = product.AuxFactor;
                var text = $"{item.Quantity * minFactor}/{auxFactor}";
                // A zero AuxFactor or zero Quantity leaves changeQty at its earlier value, which
                // avoids dividing by zero.
                if (auxFactor != decimal.Zero) {
                    if (item.Quantity != decimal.Zero) {
                        changeQty = minFactor / auxFactor * item.Quantity;
                    }
                }
            }

            return changeQty;
        }
    }
}
