/*
 * Serves sale-order detail rows from local SQLite storage. When synced detail rows arrive,
 * `Before` diverts the rows whose parent order still has local changes, and passes only the other
 * rows on. Two query methods load every detail row for a set of order ids and map each one to a
 * view model or an edit DTO. `RemoveByBillIdAsync` deletes the rows of one order.
 * `SetDefaultProperty` fills `ChangeQty` from product unit factors and then runs the base
 * defaults.
 */
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Stores.AppService;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Stores.VOModel;
using SQLite;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Stores.Service
{
    public class SedoOrderDetailService : BaseService<long, SedoOrderDetailEntity>, ISedoOrderDetailService
    {
        public SedoOrderDetailService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }


        /// <summary>
        /// Rows whose `BillId` is a local order with `State` other than `Unchanged` get defaults,
        /// go to `StockWater` together with those order ids, and are dropped from the result; every
        /// other row is returned in its original order.
        /// </summary>
        public override List<SedoOrderDetailEntity> Before(SQLiteConnection connection, List<SedoOrderDetailEntity> items, bool isFull, CancellationToken cancellationToken = default)
        {
            var notUploadedCaseBillList = connection.Table<SedoOrderEntity>().Where(t => t.State != EntityState.Unchanged).ToList();
            if (notUploadedCaseBillList.Count == 0)
            {
                // With no locally changed orders, the same list instance comes back untouched.
                return items;
            }
            var notUploadedIds = notUploadedCaseBillList.Select(x => x.Id).ToList();
            var notUploadedComplainDetailList = items.Where(r => notUploadedIds.Contains(r.BillId)).ToList();
            foreach (var item in notUploadedComplainDetailList)
            {
                // The `isFull` argument is always passed as true here, so `ChangeQty` and the base
                // defaults are computed before `StockWater` runs.
                SetDefaultProperty(connection, item, true);
            }
            connection.StockWater(notUploadedIds, null, notUploadedComplainDetailList);
            return items.Where(t => !notUploadedIds.Contains(t.BillId)).ToList();
        }

        /// <summary>
        /// 获取销售单结果产品列表
        /// </summary>
        /// <param name="sedoIds"></param>
        /// <returns></returns>
        public async Task<List<SedoOrderDetailViewModel>> GetSedoItemResultProductListBySedoIdsAsync(List<long> sedoIds)
        {
            // All rows whose `BillId` is in `sedoIds` come back in one query; an empty id list
            // yields an empty result.
            var sedoOrderDetailEntities = await Repository.GetEntitiesAsync(query => query.Where(x => sedoIds.Contains(x.BillId)));
            return sedoOrderDetailEntities.Select(item => new SedoOrderDetailViewModel
            {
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
                ProdCode = item.ProdCode,
                ProdId = item.ProdId,
                ProdMinBarCode = item.ProdMinBarCode,
                Spec = item.ProdSpecName,
                UnitId = item.UnitId,
                UnitName = item.UnitName,
                WarehouseId = item.WareHouseId,
                Warehouse = item.WareHouseName,
                PurchasePrice = item.PurchasePrice ?? default
            }).ToList();
        }

        /// <summary>
        /// 获取销售单明细修改返回实体
        /// </summary>
        /// <param name="sedoIds"></param>
        /// <returns></returns>
        public async Task<List<SeDoDetlEditRetDto>> GetSeDoDetlEditRetDtoListBySedoIdsAsync(List<long> sedoIds)
        {
            // Same query as the view-model method; only the projection differs.
            var sedoOrderDetailEntities = await Repository.GetEntitiesAsync(query => query.Where(x => sedoIds.Contains(x.BillId)));
            return sedoOrderDetailEntities.Select(item => new SeDoDetlEditRetDto
            {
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
                ProdCode = item.ProdCode,
                ProdId = item.ProdId,
                Remark = item.Remark,
                BindType = item.BindType,
                RuleType = item.RuleType,
                RuleCode = item.RuleCode,
                PurchasePrice = item.PurchasePrice ?? default
            }).ToList();
        }

        /// <summary>
        /// 销售单id删除单据详情
        /// </summary>
        public async Task RemoveByBillIdAsync(long billId)
        {
            // Matching rows are loaded first so their primary keys can be handed to `DeleteAsync`.
            var deleteIds = (await Repository.GetEntitiesAsync(query => query.Where(entity => entity.BillId == billId))).Select(t => t.Id).ToList();
            await Repository.DeleteAsync(deleteIds);
        }

        /// <summary>
        /// Gives the base class `BillId` as the only union key property.
        /// </summary>
        protected override string[] UnionKeyPropertyNames => new[] { nameof(SedoOrderDetailEntity.BillId) };

        public override void SetDefaultProperty(SQLiteConnection connection, SedoOrderDetailEntity entity, bool isFull)
        {
            // `ChangeQty` is left as it was when the product row is missing locally.
            var product = connection.GetEntity<ProductEntity>(entity.ProdId);
            if (product != null)
            {
                entity.ChangeQty = GetChangeQty(product, entity);
            }
            base.SetDefaultProperty(connection, entity, isFull);
        }

        /// <summary>
        /// Converts the line quantity into minimum units. For example, with `MinFactor` 12 and
        /// `AuxFactor` 6: a base-unit quantity of 2 gives 2 × 12 = 24; a min-unit quantity of 2
        /// stays 2; an aux-unit quantity of 3 gives 12 / 6 × 3 = 6.
        /// </summary>
        private decimal GetChangeQty(ProductEntity product, SedoOrderDetailEntity item)
        {
            var unitId = item.UnitId;
            decimal qty = default;
            var minFactor = product.MinFactor;
            // These checks are not exclusive, so when unit ids coincide the later match wins. If
            // the unit matches none of the three ids, the result is 0.
            if (product.BaseUnitId == unitId)
            {
                qty = item.Quantity * minFactor;
            }

            if (product.MinUnitId == unitId)
            {
                qty = item.Quantity;
            }

            if (product.AuxUnitId == unitId)
            {
                var auxFactor = product.AuxFactor;
                qty = minFactor / auxFactor * item.Quantity;
            }

            return qty;
        }
    }
}
