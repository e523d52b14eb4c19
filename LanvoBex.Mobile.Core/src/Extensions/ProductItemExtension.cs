/*
 * Validates product lines before a bill is saved and checks their quantities against stock,
 * batches, approval prices and special limits. The BaseProductItemModel entry point checks that a
 * cart item exists, then validates prices and quantities, then the warehouse; the CartItem
 * overload runs only the last two checks on the cart item's own fields. Each check returns a
 * message on failure and null on success, and the steps stop at the first message. Stock checks
 * first convert every unit's quantity to minimum units with ConvertQuantityToMinStock, then
 * compare the sum with stock scaled by MinFactor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.Bills.Common;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Data.Models.Product;
using LanvoBex.Mobile.Data.Models.Sedo;
using Microsoft.IdentityModel.Tokens;

namespace LanvoBex.Mobile.Core.Extensions
{
    public static class ProductItemExtension
    {
        /// <summary>
        /// Pairs the item with its first failing message, or with null when it is valid, so a
        /// caller checking many lines can tell which one failed.
        /// </summary>
        public static Tuple<BaseProductItemModel, string> CheckSpecialValid(this BaseProductItemModel productItem,
            bool checkWarehouse = true)
        {
            if (productItem.CartItem == null)
            {
                return new Tuple<BaseProductItemModel, string>(productItem, "商品规格异常！");
            }

            var message = productItem.CheckPickLimitValid();
            if (!string.IsNullOrEmpty(message))
            {
                return new Tuple<BaseProductItemModel, string>(productItem, message);
            }

            // The result of the price and warehouse checks is returned as is; null means the item
            // passed.
            message = productItem.CheckSpecialValidInner(checkWarehouse);
            return new Tuple<BaseProductItemModel, string>(productItem, message);
        }


        /// <param name="productItem">选品或者购物车的规格信息</param>
        public static string CheckSpecialValid(this CartItem productItem, bool checkWarehouse = true)
        {
            //第二步，检验价格和数量是否有效
            var message = productItem.CheckPriceAndQuantityValid();
            //若价格数量无效，则直接返回且不再校验仓库，只提示价格数量无效
            if (checkWarehouse && string.IsNullOrEmpty(message))
                //第三步，检查是否选择了仓库
                message = productItem.CheckWarehouseValid();

            // With checkWarehouse false, a null result only means prices and quantities passed.
            return message;
        }

        /// <param name="productItem">选品或者购物车的规格信息</param>
        public static string CheckSpecialValidInner(this BaseProductItemModel productItem, bool checkWarehouse = true)
        {
            //第二步，检验价格和数量是否有效
            var message = productItem.CheckPriceAndQuantityValid();
            //若价格数量无效，则直接返回且不再校验仓库，只提示价格数量无效
            if (checkWarehouse && string.IsNullOrEmpty(message))
                //第三步，检查是否选择了仓库
                message = productItem.CheckWarehouseValid();

            // This variant reads the model's own Units and OrderItemType, while the CartItem
            // overload reads the cart item's fields.
            return message;
        }

        /// <summary>
        /// 检查仓库是否有效
        /// </summary>
        /// <param name="productItem">选品或者购物车的规格信息</param>
        private static string CheckWarehouseValid(this BaseProductItemModel productItem)
        {
            // Zero or a negative id both count as no warehouse chosen.
            if (productItem.WarehouseId <= 0)
                return "请选择仓库";
            return null;
        }

        /// <summary>
        /// 检查价格和数量是否有效
        /// </summary>
        /// <param name="productItem">选品或者购物车的规格信息</param>
        private static string CheckPriceAndQuantityValid(this BaseProductItemModel productItem)
        {
            // A null item or a null unit list fails before any unit is read.
            if (productItem?.Units == null)
                return "产品单位异常";

            // 只选产品时跳过价格合法性校验
            if (productItem.OrderItemType == OrderItemType.OnlyProduct)
            {
                // An OnlyProduct line passes even if every unit's quantity is zero.
                return null;
            }

            // 数量单不需要校验价格合法性
            var onlyCheckQuantity = productItem.OrderItemType == OrderItemType.Obsolete ||
                                    productItem.CartItem?.ExtItemType == OrderItemType.ObsoleteRestitution ||
                                    productItem.CartItem?.ExtItemType == OrderItemType.NonSalableVehicleRestitution;
            // 去价格不为0 且 数量大于0的预警单位
            var hasWarningUnit = false;
            // The message is picked up front but is returned only when no unit qualifies.
            var message = onlyCheckQuantity ? "请确保至少有一个单位数量大于0" : "请确保至少有一个单位的价格和数量都大于0";
            // 数量合法 但 价格不合法 提示
            string quantityValidButPriceInvalid = null;
            // A unit qualifies when AllSpecialQuantity is above zero and its price is above zero,
            // or when only quantities count. A unit that has a quantity but a price of zero or
            // less records its name, and the last such unit wins.
            foreach (var unit in productItem.Units)
            {
                if (onlyCheckQuantity || unit.Price > decimal.Zero)
                {
                    if (unit.AllSpecialQuantity > decimal.Zero)
                    {
                        hasWarningUnit = true;
                        // Skipping the rest keeps a qualifying unit from also being recorded as
                        // missing a price.
                        continue;
                    }
                }

                if (!onlyCheckQuantity &&
                    unit.Price <= decimal.Zero && unit.AllSpecialQuantity > decimal.Zero)
                    quantityValidButPriceInvalid = unit.Name;
            }

            // 检查是否包含预警单位
            if (!hasWarningUnit)
                return message;
            // Example: box (price 10, quantity 2) and piece (price 0, quantity 3) give a message
            // naming piece. Piece alone gives the generic message, because no unit qualifies.
            return !string.IsNullOrEmpty(quantityValidButPriceInvalid)
                ? $"单位：{quantityValidButPriceInvalid}没有填写价格，请输入"
                : null;
        }

        /// <summary>
        /// 把选品界面的规格修改转换为最小类型数量
        /// </summary>
        /// <param name="unit">选品界面的规格</param>
        /// <param name="productItem">选品数据</param>
        public static decimal ConvertQuantityToMinStock(this CartItemUnit unit, CartItem productItem)
        {
            // Example with MinFactor 12: 2 storage units give 24; with AuxFactor 3, 3 auxiliary
            // units give 3 × (12 / 3) = 12; minimum units pass through unchanged.
            switch (unit.UnitType)
            {
                case UnitTypeEnum.MinUnit:
                    return unit.Quantity;
                case UnitTypeEnum.StorageUnit:
                    return unit.Quantity * productItem.MinFactor;
                case UnitTypeEnum.AuxiliaryUnit:
                    // A null or zero AuxFactor yields 0 instead of dividing by zero, so those
                    // units add nothing to stock totals.
                    return (productItem.AuxFactor == null || productItem.AuxFactor == 0)
                        ? 0
                        : unit.Quantity * (productItem.MinFactor / (decimal)productItem.AuxFactor);
                default:
                    // Unknown unit types also count as 0.
                    return 0;
            }
        }

        /// <summary>
        /// A missing cart item counts as no overflow; otherwise the CartItem overload decides.
        /// </summary>
        public static Tuple<ProductItemViewModel, bool> CheckStockOverflow(this ProductItemViewModel productItem,
            IBillChecker checker)
        {
            if (productItem.CartItem == null)
                return new Tuple<ProductItemViewModel, bool>(productItem, false);

            return new Tuple<ProductItemViewModel, bool>(productItem,
                CheckStockOverflow(productItem.CartItem, checker));
        }

        /// <summary>
        /// Unlike the CartItem check, this compares against SumAStock scaled by MinFactor rather
        /// than the cart item's Stock.
        /// </summary>
        public static Tuple<ProductItemViewModel, bool> CheckStockOverflowTotal(this ProductItemViewModel productItem,
            IBillChecker checker)
        {
            if (!checker.IsNeedCheckStock)
            {
                return new Tuple<ProductItemViewModel, bool>(productItem, false);
            }

            var sum = productItem.CartItem.Units.Sum(u => ConvertQuantityToMinStock(u, productItem.CartItem));
            var aStock = productItem.SumAStock * productItem.CartItem.MinFactor;

            // Math.Round uses banker's rounding, so 24.4 and 24.5 both round to 24 and do not
            // overflow a stock of 24, while 24.6 rounds to 25 and does.
            return new Tuple<ProductItemViewModel, bool>(productItem, (Math.Round(sum) > Math.Round(aStock)));
        }

        /// <summary>
        /// Returns true, meaning no overflow, when there are no batches or any batch is the default
        /// one; then no per-batch check runs.
        /// </summary>
        public static bool CheckBatchesOverflow(
            this IEnumerable<ProductBatch> productBatches, out string message)
        {
            if (productBatches.IsNullOrEmpty() || productBatches.Any(batch => batch.IsDefault))
            {
                message = null;
                return true;
            }

            var sb = new StringBuilder();
            foreach (var batch in productBatches)
            {
                //使用数量总和
                var qty = batch.SpecialList.Any() ? batch.SpecialList.Sum(special => special.MinQty) : decimal.Zero;
                // Each batch whose summed MinQty exceeds StockQty adds one line to the message.
                if (qty > batch.StockQty)
                {
                    sb.Append("批次：").Append(batch.BatchNo)
                        .Append("使用总数量").Append(qty)
                        .Append(batch.MinUnitName)
                        .Append("超过库存量").Append(batch.StockQty)
                        .Append(batch.StockUnitName)
                        .Append("\n");
                }
            }

            message = sb.ToString();
            // Success leaves message as an empty string, not null, so callers should test the
            // return value.
            return message.Length <= 0;
        }

        /// <summary>
        /// Same rules as the ProductBatch overload, applied to the BatchWarpeper list.
        /// </summary>
        public static bool CheckBatchesOverflow(
            this IEnumerable<BatchWarpeper> productBatches, out string message)
        {
            if (productBatches.IsNullOrEmpty() || productBatches.Any(batch => batch.IsDefault))
            {
                message = null;
                return true;
            }

            var sb = new StringBuilder();
            foreach (var batch in productBatches)
            {
                //使用数量总和
                var qty = batch.SpecialList.Any() ? batch.SpecialList.Sum(special => special.MinQty) : decimal.Zero;
                if (qty > batch.StockQty)
                {
                    sb.Append("批次：").Append(batch.BatchNo)
                        .Append("使用总数量").Append(qty)
                        .Append(batch.MinUnitName)
                        .Append("超过库存量").Append(batch.StockQty)
                        .Append(batch.StockUnitName)
                        .Append("\n");
                }
            }

            message = sb.ToString();
            return message.Length <= 0;
        }

        /// <summary>
        /// Example: Stock 2 and MinFactor 12 give 24; one storage unit (12) plus 13 minimum units
        /// sum to 25, which is over 24, so this returns true.
        /// </summary>
        public static bool CheckStockOverflow(this CartItem productItem, IBillChecker checker)
        {
            if (!checker.IsNeedCheckStock)
            {
                return false;
            }

            var sum = productItem.Units.Sum(u => ConvertQuantityToMinStock(u, productItem));
            var aStock = productItem.Stock * productItem.MinFactor;

            // Both sides are rounded before comparing, so fractional differences below the
            // rounding step are ignored.
            return Math.Round(sum) > Math.Round(aStock);
        }

        /// <summary>
        /// Units with a price or quantity of zero or less are skipped. overflows is filled even
        /// when the IsApprovalForPrice system parameter is off, but the result is true only when
        /// the parameter is on and the list is not empty.
        /// </summary>
        public static bool CheckIsApprovalTriggered(this CartItem cartItem,
            out List<ProductUnitPriceItem> overflows)
        {
            overflows = new List<ProductUnitPriceItem>();
            foreach (var unit in cartItem.Units)
            {
                if (unit.Price <= decimal.Zero || unit.Quantity <= decimal.Zero)
                    continue;

                var item = unit.CheckIsApprovalTriggered();
                if (item != null)
                {
                    overflows.Add(item);
                }
            }

            return SystemParamHelper.Instance.IsApprovalForPrice && overflows.Any();
        }

        /// <summary>
        /// Same skipping rules as the approval check, but with no system parameter gate.
        /// </summary>
        public static bool CheckIsUsedBySpecialLimitQuantity(this CartItem cartItem,
            out List<ProductUnitPriceItem> uses)
        {
            uses = new List<ProductUnitPriceItem>();
            foreach (var unit in cartItem.Units)
            {
                if (unit.Price <= decimal.Zero || unit.Quantity <= decimal.Zero)
                    continue;

                var item = unit.CheckIsUsedBySpecialLimitQuantity();
                if (item != null)
                {
                    uses.Add(item);
                }
            }

            return uses.Any();
        }

        /// <summary>
        /// Returns the price item whose type the unit's price state reports. Null results when the
        /// unit is not in an approval scene, has no price items, or has no item of that type.
        /// </summary>
        public static ProductUnitPriceItem CheckIsApprovalTriggered(this CartItemUnit unit)
        {
            if (unit.PriceQuantityState.IsInApprovalScene(out var priceType) && unit.PriceItems != null)
            {
                return unit.PriceItems.FirstOrDefault(item => item.PriceType == priceType);
            }

            return null;
        }

        /// <summary>
        /// Same lookup as the approval check, driven by the special-limit state instead.
        /// </summary>
        public static ProductUnitPriceItem CheckIsUsedBySpecialLimitQuantity(this CartItemUnit unit)
        {
            if (unit.PriceQuantityState.IsInUseSpecialLimit(out var priceType) && unit.PriceItems != null)
            {
                return unit.PriceItems.FirstOrDefault(item => item.PriceType == priceType);
            }

            return null;
        }

        /// <summary>
        /// 检查产品规格是否有效
        /// </summary>
        /// <param name="productItem">选品或者购物车的规格信息</param>
        private static string CheckPickLimitValid(this BaseProductItemModel productItem)
        {
            // Fails for a null item as well as for a missing cart item.
            if (productItem == null || productItem.CartItem == null)
            {
                return "产品规格异常!";
            }
            return null;
        }

        /// <summary>
        /// 检查价格和数量是否有效
        /// </summary>
        /// <param name="productItem">选品或者购物车的规格信息</param>
        private static string CheckPriceAndQuantityValid(this CartItem productItem)
        {
            // Applies the same rules as the model variant, but reads ItemType, RealQuantity and
            // UnitName, and also counts full-gift lines as quantity-only.
            if (productItem?.Units == null)
                return "产品单位异常";

            // 只选产品时跳过价格合法性校验
            if (productItem.ItemType == OrderItemType.OnlyProduct)
            {
                return null;
            }

            // 数量单不需要校验价格合法性; nor does a full-gift line, whose gift comes at no price
            var onlyCheckQuantity = productItem.ItemType == OrderItemType.Obsolete ||
                                    productItem.ItemType == OrderItemType.FullGift ||
                                    productItem.ExtItemType == OrderItemType.ObsoleteRestitution ||
                                    productItem.ExtItemType == OrderItemType.NonSalableVehicleRestitution;
            // 去价格不为0 且 数量大于0的预警单位
            var hasWarningUnit = false;
            var message = onlyCheckQuantity ? "请确保至少有一个单位数量大于0" : "请确保至少有一个单位的价格和数量都大于0";
            // 数量合法 但 价格不合法 提示
            string quantityValidButPriceInvalid = null;
            foreach (var unit in productItem.Units)
            {
                // A unit qualifies when RealQuantity is above zero and its price is above zero, or
                // when only quantities count.
                if (onlyCheckQuantity || unit.Price > decimal.Zero)
                {
                    if (unit.RealQuantity > decimal.Zero)
                    {
                        hasWarningUnit = true;
                        continue;
                    }
                }

                if (!onlyCheckQuantity &&
                    unit.Price <= decimal.Zero && unit.RealQuantity > decimal.Zero)
                    quantityValidButPriceInvalid = unit.UnitName;
            }

            // 检查是否包含预警单位
            if (!hasWarningUnit)
                return message;
            return !string.IsNullOrEmpty(quantityValidButPriceInvalid)
                ? $"单位：{quantityValidButPriceInvalid}没有填写价格，请输入"
                : null;
        }

        /// <summary>
        /// 检查产品项仓库是否有效
        /// </summary>
        /// <param name="productItem">选品或者购物车的规格信息 </param>
        private static string CheckWarehouseValid(this CartItem productItem)
        {
            // 校验是否选择了仓库，若未选择仓库则提示信息
            if (productItem.WarehouseId <= 0)
                return "请选择仓库";
            return null;
        }
    }
}
