using System.Collections.Generic;
using System.Linq;
using LanvoBex.Mobile.Core.Models.Sedo;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Product;
using LanvoBex.Mobile.Data.Models.Sedo;

namespace LanvoBex.Mobile.Core.Services
{
    /// <summary>
    /// One line of the shopping cart: a product of one item type and bind type (and, for repeated
    /// lines of one product, an additional id such as the full-gift batch), with its units.
    /// </summary>
    public class CartItem
    {
        // A write puts a new list in place, so a reader on another thread sums a list no write changes.
        private List<CartItemUnit> _units = new List<CartItemUnit>();
        private ProductBatch _defaultBatch;

        public long ProductId { get; set; }

        public string ProductCode { get; set; }

        public string ProductName { get; set; }

        public string SimpleName { get; set; }

        public string SapCode { get; set; }

        public string BarCode { get; set; }

        public string PhotoPath { get; set; }

        public long? ExtProdLineId { get; set; }

        public long CategoryId { get; set; }

        public long BrandId { get; set; }

        public bool IsWeight { get; set; }

        public bool IsWelnoto { get; set; }

        public bool IsMall { get; set; }

        public string BaseUnit { get; set; }

        public string AuxUnitName { get; set; }

        public string MinUnitName { get; set; }

        public decimal MinFactor { get; set; }

        public decimal AuxFactor { get; set; }

        public OrderItemType ItemType { get; set; }

        /// <summary>Item type sent to the server instead of ItemType, when set.</summary>
        public OrderItemType? ExtItemType { get; set; }

        /// <summary>The bind type of the line's bind rule; a line without a rule is a plain one.</summary>
        public SedoProductBindType BindType => BindRule?.BindType ?? SedoProductBindType.Common;

        public BindRuleInfo BindRule { get; set; }

        /// <summary>Tells apart several lines of one product, item type and bind type.</summary>
        public long AdditionalId { get; set; }

        /// <summary>The full-gift batch of a full-gift line; the same number as AdditionalId.</summary>
        public long FullGiftId
        {
            get => AdditionalId;
            set => AdditionalId = value;
        }

        public bool IsSelectedGift { get; set; }

        public long OrderItemId { get; set; }

        public long? ChannelTypeId { get; set; }

        public long CustomerId { get; set; }

        public long DistributorId { get; set; }

        public long BranchId { get; set; }

        public long CompanyId { get; set; }

        public long WarehouseId { get; set; }

        public string WarehouseName { get; set; }

        public decimal Stock { get; set; }

        public decimal BaseUnitStock { get; set; }

        public string Remark { get; set; }

        public long PurchaseOrderId { get; set; }

        public long PurchaseOrderDetailId { get; set; }

        public string PurchaseClientCode { get; set; }

        public string PurchaseOrderNumber { get; set; }

        public decimal PurchasePrice { get; set; }

        public bool IsNonePickPurchase { get; set; }

        /// <summary>
        /// The customer's purchase price before a purchase order fixes one; an auto-match that
        /// finds no order falls back to it.
        /// </summary>
        public decimal UnlockPurchasePrice { get; set; }

        /// <summary>The purchase order an automatic match picked (0 when none).</summary>
        public long AutoMatchPurchaseOrderId { get; set; }

        /// <summary>Minimum units per purchase unit (1 when the line has no purchase unit).</summary>
        public decimal PurchaseUnitFactor { get; set; } = 1m;

        /// <summary>The id of the product's minimum unit (0 when it has none).</summary>
        public long MinUnitId => _units.FirstOrDefault(unit => unit.UnitType == UnitTypeEnum.MinUnit)?.UnitId ?? 0;

        public List<ProductBatch> Batches { get; set; } = new List<ProductBatch>();

        /// <summary>The lot used when no lot is chosen.</summary>
        public ProductBatch DefaultBatch => _defaultBatch ??= ProductBatch.CreateDefault(this);

        public List<CartItemUnit> Units => _units;

        /// <summary>The unit with this id; setting replaces it or adds it.</summary>
        public CartItemUnit this[long unitId]
        {
            get => _units.FirstOrDefault(unit => unit.UnitId == unitId);
            set
            {
                var units = _units.ToList();
                var index = units.FindIndex(unit => unit.UnitId == unitId);
                if (value == null)
                {
                    if (index >= 0) units.RemoveAt(index);
                }
                else if (index >= 0)
                {
                    units[index] = value;
                }
                else
                {
                    units.Add(value);
                }
                _units = units;
            }
        }

        public decimal TotalPrice => _units.Sum(unit => unit.TotalPrice);

        public decimal Discounts => _units.Sum(unit => unit.Discounts);

        public decimal TotalTon => _units.Sum(unit => unit.TotalTon);

        public decimal TotalQuantity => _units.Sum(unit => unit.Quantity);

        /// <summary>The quantity of all units counted in the minimum unit.</summary>
        public decimal TotalMinQuantity => _units.Sum(unit => unit.MinUnitQuantity * unit.RealQuantity);

        /// <summary>Takes over the purchase order a line was picked from (nothing when null).</summary>
        public void ApplyPurchase(SedoPurchaseOrderDto purchase)
        {
            if (purchase == null) return;
            PurchaseOrderId = purchase.PoId;
            PurchaseOrderDetailId = purchase.PoDetailId;
            PurchaseOrderNumber = purchase.PoBillNo;
            PurchaseClientCode = purchase.ProductClientCode;
            PurchasePrice = purchase.PurchasePrice;
        }

        /// <summary>
        /// A cart line for the product with all of its units at quantity 0.
        /// </summary>
        public static CartItem FromProduct(ProductDto product, OrderItemType itemType, bool isSelectedGift = false, long additionalId = 0)
        {
            var item = new CartItem
            {
                ProductId = product.Id,
                ProductCode = product.Code,
                ProductName = product.Name,
                SimpleName = product.SimpleName,
                SapCode = product.SapCode,
                BarCode = product.BarCode,
                PhotoPath = product.PhotoPath,
                ExtProdLineId = product.ExtProdLineId,
                CategoryId = product.ProdCategoryId,
                BrandId = product.ProdBrandId,
                IsWeight = product.IsWeight,
                IsWelnoto = product.IsWelnoto,
                IsMall = product.IsMall,
                BaseUnit = product.BaseUnit,
                AuxUnitName = product.AuxUnitName,
                MinUnitName = product.MinUnitName,
                MinFactor = product.MinFactor,
                AuxFactor = product.AuxFactor,
                ChannelTypeId = product.CustChannelTypeId,
                ItemType = itemType,
                IsSelectedGift = isSelectedGift,
                AdditionalId = additionalId,
            };
            foreach (var unit in product.Units ?? new List<ProductUnitItemDto>())
            {
                item[unit.UnitId] = new CartItemUnit
                {
                    UnitId = unit.UnitId,
                    UnitName = unit.UnitName,
                    UnitType = unit.UnitType,
                    Factor = unit.UnitFactor,
                    MinFactor = product.MinFactor,
                    AuxFactor = product.AuxFactor,
                    WightFactor = product.WgtFactor,
                    MinUnitName = product.MinUnitName,
                };
            }
            item.Batches.Add(item.DefaultBatch);
            return item;
        }
    }
}
