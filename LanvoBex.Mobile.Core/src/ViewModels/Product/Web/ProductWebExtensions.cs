using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Data.Models.Product;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Data.Web.Request;
using LanvoBex.Mobile.Data.Web.Res;
using Newtonsoft.Json;
using CartBindRuleInfo = LanvoBex.Mobile.Core.Models.Sedo.BindRuleInfo;
using WebBindRuleInfo = LanvoBex.Mobile.Data.Web.Res.BindRuleInfo;

namespace LanvoBex.Mobile.Core.ViewModels.Product.Web
{
    /// <summary>
    /// Between the web product list's product models and the cart lines.
    /// </summary>
    public static class ProductWebExtensions
    {
        /// <summary>
        /// The cart line of a product as the page holds it: warehouse, remark, bind rule, purchase
        /// order and the quantities, price and price type of each unit (per batch when batched).
        /// </summary>
        public static CartItem ToCartItem(this ProductItemWebDto dto, OrderItemType itemType)
        {
            var model = dto.Model ?? new ProductModelDto();
            var item = CartItem.FromProduct(dto.Product, itemType, false, model.AddtionalId ?? 0);
            item.WarehouseId = model.WarehouseId ?? 0;
            item.WarehouseName = model.WarehouseName;
            item.Remark = model.Remark;
            item.BindRule = Convert<CartBindRuleInfo>(model.BindRuleInfo);
            item.IsNonePickPurchase = model.IsNotChoosePurchseOrder;
            item.PurchaseClientCode = model.PurchaseClientCode;
            item.UnlockPurchasePrice = model.ClientPurchasePrice ?? 0;
            item.PurchaseOrderId = model.PurchaseBillId ?? 0;
            item.PurchaseOrderNumber = model.PurchaseBillNo;
            item.PurchasePrice = model.PurchasePrice ?? 0;
            item.AutoMatchPurchaseOrderId = model.AutoMatchPurchaseBillId ?? 0;
            item.PurchaseOrderDetailId = model.PurchaseDetailId ?? 0;
            item.PurchaseUnitFactor = model.PurchaseUnitFactor > 0 ? model.PurchaseUnitFactor : 1m;

            foreach (var spec in model.Specs ?? new List<ProductSpecModelDto>())
            {
                ProductBatch batch = null;
                if (spec.IsBatch && !string.IsNullOrEmpty(spec.BatchNo))
                {
                    batch = ProductBatch.CreateWithBatch(item, new ProductBatchDto
                    {
                        BatchNo = spec.BatchNo,
                        StockQty = spec.BatchInventory ?? 0,
                        UnitName = spec.BatchStockUnitName,
                        ShipperCode = spec.BatchShipperCode,
                    });
                    item.Batches.Add(batch);
                }

                foreach (var unitModel in spec.Units ?? new List<ProductUnitModelDto>())
                {
                    var unit = item[unitModel.UnitId];
                    if (unit == null) continue;
                    unit.Quantity += unitModel.Qty;
                    unit.Price = unitModel.Price;
                    unit.PriceType = unitModel.PriceType;
                    var special = batch?.SpecialList.FirstOrDefault(s => s.UnitId == unitModel.UnitId);
                    if (special != null) special.Qty = unitModel.Qty;
                }
            }
            return item;
        }

        /// <summary>
        /// The cart line of a product the AI order saved: its warehouse and each unit's quantity,
        /// price and price type.
        /// </summary>
        public static CartItem ToCartItem(this AiOrderSaveProdDto dto, OrderItemType itemType)
        {
            var item = CartItem.FromProduct(dto.Product, itemType, false, dto.AdditionalId ?? 0);
            item.WarehouseId = dto.WarehouseId ?? 0;
            item.WarehouseName = dto.WarehouseName;
            item.Stock = dto.Inventory;
            foreach (var option in dto.Options ?? new List<AiOrderSaveProdUnitOption>())
            {
                var unit = item[option.UnitId];
                if (unit == null) continue;
                unit.Quantity = option.Quantity;
                unit.Price = option.Price;
                unit.PriceType = option.PriceType;
                if (item.WarehouseId == 0 && option.WarehouseId > 0)
                {
                    item.WarehouseId = option.WarehouseId;
                    item.WarehouseName = option.WarehouseName;
                }
            }
            return item;
        }

        /// <summary>
        /// The page's model of a cart line (the reverse of ToCartItem): batched quantities per
        /// batch, the others as one plain spec.
        /// </summary>
        public static ProductModelDto ToModelDto(this CartItem item)
        {
            var specs = new List<ProductSpecModelDto>();
            foreach (var batch in item.Batches.Where(b => !b.IsDefault))
            {
                specs.Add(new ProductSpecModelDto
                {
                    BatchNo = batch.BatchNo,
                    BatchShipperCode = batch.ShipperCode,
                    BatchInventory = batch.StockQty,
                    BatchBaseInventory = batch.BaseStockQty,
                    BatchBaseStockUnitName = batch.BaseStockUnitName,
                    BatchStockUnitName = batch.StockUnitName,
                    IsBatch = true,
                    Units = batch.SpecialList.Where(s => s.Qty > 0).Select(s => new ProductUnitModelDto
                    {
                        ProdId = item.ProductId,
                        UnitId = s.UnitId,
                        UnitName = s.UnitName,
                        UnitType = s.UnitType,
                        Qty = s.Qty,
                        Price = item[s.UnitId]?.Price ?? 0,
                        PriceType = item[s.UnitId]?.PriceType ?? default,
                    }).ToList(),
                });
            }
            if (specs.Count == 0)
            {
                specs.Add(new ProductSpecModelDto
                {
                    IsBatch = false,
                    Units = item.Units.Where(u => u.Quantity > 0).Select(u => new ProductUnitModelDto
                    {
                        ProdId = item.ProductId,
                        UnitId = u.UnitId,
                        UnitName = u.UnitName,
                        UnitType = u.UnitType,
                        UnitFactor = u.Factor,
                        Qty = u.Quantity,
                        Price = u.Price,
                        PriceType = u.PriceType,
                    }).ToList(),
                });
            }

            return new ProductModelDto
            {
                Id = item.ProductId,
                WarehouseId = item.WarehouseId == 0 ? null : item.WarehouseId,
                WarehouseName = item.WarehouseName,
                Remark = item.Remark,
                BindRuleInfo = Convert<WebBindRuleInfo>(item.BindRule),
                IsNotChoosePurchseOrder = item.IsNonePickPurchase,
                PurchaseClientCode = item.PurchaseClientCode,
                ClientPurchasePrice = item.UnlockPurchasePrice,
                PurchaseBillId = item.PurchaseOrderId == 0 ? null : item.PurchaseOrderId,
                PurchaseBillNo = item.PurchaseOrderNumber,
                PurchasePrice = item.PurchasePrice,
                AutoMatchPurchaseBillId = item.AutoMatchPurchaseOrderId == 0 ? null : item.AutoMatchPurchaseOrderId,
                PurchaseDetailId = item.PurchaseOrderDetailId == 0 ? null : item.PurchaseOrderDetailId,
                AddtionalId = item.AdditionalId,
                PurchaseUnitFactor = item.PurchaseUnitFactor,
                Specs = specs,
            };
        }

        /// <summary>
        /// The line's purchase unit and its quantity: the unit holding PurchaseUnitFactor minimum
        /// units. (0, 0) when the line has no purchase unit.
        /// </summary>
        public static (long unitId, decimal unitQty) GetPurchaseUnitId(this CartItem item)
        {
            if (item.PurchaseUnitFactor <= 1m) return (0L, 0m);
            var unit = item.Units.FirstOrDefault(u => u.MinUnitQuantity == item.PurchaseUnitFactor);
            return unit == null ? (0L, 0m) : (unit.UnitId, item.TotalMinQuantity / item.PurchaseUnitFactor);
        }

        /// <summary>
        /// Minimum units the line's quantity must be a multiple of: the bind rule's base ratio in
        /// minimum units, 1 without a rule.
        /// </summary>
        public static Task<decimal> GetProductMinQuantityStepLength(this CartItem item)
        {
            var ratio = item.BindRule?.RuleRatio?.ProductBaseRatio ?? 0;
            var step = ratio > 0 ? ratio * (item.MinFactor > 0 ? item.MinFactor : 1m) : 1m;
            return Task.FromResult(step);
        }

        /// <summary>
        /// A unit price as the page takes it.
        /// </summary>
        public static ProductUnitPriceDto ToDto(this ProductUnitPriceItem item)
        {
            return new ProductUnitPriceDto
            {
                ProdUnitId = item.ProdUnitId,
                OriginalId = item.OriginalId,
                Price = item.Price,
                PriceType = item.PriceType,
                PromotionId = item.PromotionId,
                UnitName = item.UnitName,
                UnitType = item.UnitType,
                UnitTypeName = item.UnitTypeName,
                QuantityLeftInterval = item.QuantityLeftInterval?.ToString(),
                QuantityRightInterval = item.QuantityRightInterval?.ToString(),
                MinUnitLeftInterval = item.MinUnitLeftInterval?.ToString(),
                MinUnitRightInterval = item.MinUnitRightInterval?.ToString(),
            };
        }

        /// <summary>
        /// The cart and the page describe a bind rule with classes of the same shape.
        /// </summary>
        private static T Convert<T>(object rule) where T : class
            => rule == null ? null : JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(rule));
    }
}
