/*
 * Works out how a price and quantity compare with a product unit's price items, and which price
 * type an approval needs. Each item adds flag bits to a PriceQuantityState through GetPriceState
 * and GetIsInQuantityLimitState. SetPriceState and SetIsInLimitQuantityState first clear their own
 * mask and then OR in the bits from every item, so callers pass the same state by ref and can
 * refresh one group without losing the other. IsInApprovalScene and IsInUseSpecialLimit then read
 * the combined bits.
 */
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Service;
using LanvoBex.Mobile.Service.Interfaces;

using System.Collections.Generic;


namespace LanvoBex.Mobile.Core.ViewModels.Common
{
    public static class PriceSetUnitItemStateExtension
    {
        public static void SetPriceState(this IEnumerable<ProductUnitPriceItem> items, ref PriceQuantityState state, decimal currentPrice)
        {
            // Both masks are cleared before the loop so bits from an earlier price do not linger.
            // With an empty sequence, both groups end up cleared and nothing is added.
            state &= ~PriceQuantityState.PriceSetMask;

            state &= ~PriceQuantityState.SpecialPriceMask;

            foreach (var item in items)
                state |= item.GetPriceState(currentPrice);
        }

        public static void SetIsInLimitQuantityState(this IEnumerable<ProductUnitPriceItem> items, ref PriceQuantityState state, decimal minQuantity)
        {
            // Clearing first means that items with no quantity-limit bits, or an empty sequence,
            // leave this group cleared.
            state &= ~PriceQuantityState.QuantityLimitMask;

            foreach (var item in items)
                state |= item.GetIsInQuantityLimitState(minQuantity);
        }



        /// <summary>
        /// 客户价共存 （同时存在 特价 且 调价）
        /// </summary>
        public static bool IsInApprovalScene(this PriceQuantityState state, out PriceType priceType)
        {
            // Each test needs every bit of its fixed combination to be set, not just one of them.
            // The first combination that matches in this order decides the result.
            if ((state & (PriceQuantityState)148) == (PriceQuantityState)148 ||
                (state & (PriceQuantityState)10) == (PriceQuantityState)10 ||
                (state & (PriceQuantityState)18) == (PriceQuantityState)18 ||
                (state & (PriceQuantityState)34) == (PriceQuantityState)34)
            {
                priceType = PriceType.CustomerPrice;
                return true;
            }
            // These two combinations count only when no bit of the price-set mask is present.
            if ((state & PriceQuantityState.PriceSetMask) == PriceQuantityState.None)
                if ((state & (PriceQuantityState)132) == (PriceQuantityState)132
                || (state & (PriceQuantityState)2) == (PriceQuantityState)2)
                {
                    priceType = PriceType.CustomerPrice;
                    return true;
                }

            // Price-set checks run only after none of the customer-price combinations has matched.
            if ((state & (PriceQuantityState)17) == (PriceQuantityState)17)
            {
                priceType = PriceType.PriceSet;
                return true;
            }

            // A lone bit value 16 counts only when there are no special-price bits and no
            // quantity-limit bits.
            if ((state & PriceQuantityState.SpecialPriceMask) == PriceQuantityState.None && (state & PriceQuantityState.QuantityLimitMask) == PriceQuantityState.None)
                if ((state & (PriceQuantityState)16) == (PriceQuantityState)16)
                {
                    priceType = PriceType.PriceSet;
                    return true;
                }

            priceType = PriceType.None;
            return false;
        }

        public static bool IsInUseSpecialLimit(this PriceQuantityState state, out PriceType priceType)
        {
            // True only when bit value 4 is set, and then the out type is CustomerPrice.
            bool c1 = (state & (PriceQuantityState)4) == (PriceQuantityState)4;
            priceType = c1 ? PriceType.CustomerPrice : PriceType.None;
            return c1;
        }



        public static PriceQuantityState GetPriceState(this ProductUnitPriceItem item, decimal currentPrice)
        {
            // Both sides are rounded to the currency precision before comparing. With a precision
            // of 2, 10.004 and 10.001 both become 10.00 and give the Equal state.
            currentPrice = decimal.Round(currentPrice, SystemParamHelper.CurrencyDecimalLength);
            var itemPrice = decimal.Round(item.Price, SystemParamHelper.CurrencyDecimalLength);
            switch (item.PriceType)
            {
                // PriceType.None and any unlisted type fall through to None, which adds no bits
                // when ORed.
                case PriceType.None:
                    break;
                case PriceType.PriceSet:
                    if (currentPrice > itemPrice)
                        return PriceQuantityState.LargePriceSet;
                    if (currentPrice < itemPrice)
                        return PriceQuantityState.LessPriceSet;
                    return PriceQuantityState.EqualPriceSet;
                case PriceType.CustomerPrice:
                    if (currentPrice > itemPrice)
                        return PriceQuantityState.LargeSpecialPrice;
                    if (currentPrice < itemPrice)
                        return PriceQuantityState.LessSpecialPrice;
                    return PriceQuantityState.EqualSpecialPrice;
                default:
                    break;
            }
            return PriceQuantityState.None;
        }

        public static PriceQuantityState GetIsInQuantityLimitState(this ProductUnitPriceItem item, decimal minQuantity)
        {
            // Rounds the quantity and both bounds to the quantity precision so that the
            // comparisons below are made at the same scale.
            minQuantity = decimal.Round(minQuantity, SystemParamHelper.QuantityDecimalLength);
            var minLimit = item.MinUnitLeftInterval.HasValue ? decimal.Round(item.MinUnitLeftInterval.Value, SystemParamHelper.QuantityDecimalLength) : (decimal?)null;
            var maxLimit = item.MinUnitRightInterval.HasValue ? decimal.Round(item.MinUnitRightInterval.Value, SystemParamHelper.QuantityDecimalLength) : (decimal?)null;

            // Only customer-price items take part in the limit check. Other items give None even
            // when bounds are present.
            if (item.PriceType != PriceType.CustomerPrice)
                return PriceQuantityState.None;

            // Comparisons against a null bound are false, so a missing bound does not restrict.
            // For example, with a left bound of 5 and no right bound, 3 is outside the interval
            // and 100 is inside it.
            if (minQuantity < minLimit || minQuantity > maxLimit)
                return PriceQuantityState.NotInQuantityLimitedInterval;

            return PriceQuantityState.InQuantityLimitedInterval;
        }


        public static void SortPriceItems(this List<ProductUnitPriceItem> items)
        {
            // Sorts by the integer value of PriceType, highest first, by subtracting the values. A
            // null list is left untouched.
            items?.Sort((l, r) => (int)r.PriceType - (int)l.PriceType);
        }
    }
}
