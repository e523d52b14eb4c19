/*
 * Bit flags that record how a price compares with a special price and with a price set, and
 * whether a quantity lies in its limited interval, together with masks and named combinations.
 */
using System;
namespace LanvoBex.Mobile.Core.ViewModels.Common
{
    /// <summary>
    /// Each single state has its own bit, so states combine with bitwise OR and are tested with
    /// AND.
    /// </summary>
    [Flags]
    public enum PriceQuantityState
    {
        None = 0,

        LargeSpecialPrice = (1 << 0),

        LessSpecialPrice = (1 << 1),

        EqualSpecialPrice = (1 << 2),

        /// <summary>
        /// Covers bits 0 to 2 (1+2+4=7); AND with it to isolate the special price comparison.
        /// </summary>
        SpecialPriceMask = (LargeSpecialPrice | LessSpecialPrice | EqualSpecialPrice),

        LargePriceSet = (1 << 3),

        LessPriceSet = (1 << 4),

        EqualPriceSet = (1 << 5),

        /// <summary>
        /// Covers bits 3 to 5 (8+16+32=56) and isolates the price set comparison.
        /// </summary>
        PriceSetMask = (LargePriceSet | LessPriceSet | EqualPriceSet),

        InQuantityLimitedInterval = (1 << 6),

        NotInQuantityLimitedInterval = (1 << 7),

        /// <summary>
        /// Covers bits 6 and 7 (64+128=192) and isolates the quantity interval state.
        /// </summary>
        QuantityLimitMask = (InQuantityLimitedInterval | NotInQuantityLimitedInterval),

        //>=low大基准价 无论大于还是等于使用标准上限  4+16+128
        SpecialApprovalScene1 = (EqualSpecialPrice | LessPriceSet | NotInQuantityLimitedInterval),
        //<low不需要审核 2+8=10
        SpecialApprovalScene2 = (LessSpecialPrice | LargePriceSet),
        //>=low未设置标准,数量超范围  2+16=18
        SpecialApprovalScene3 = (LessSpecialPrice | LessPriceSet),
        //>=low未设置标准，数量区间内 2+32=34
        SpecialApprovalScene4 = (LessSpecialPrice | EqualPriceSet),
        //>=low equal rang 1+16=17
        PriceSetApprovalScene5 = (LargeSpecialPrice | LessPriceSet),
        //审批条件类型
        SpecialApprovalOnlyScene1 = (EqualSpecialPrice | NotInQuantityLimitedInterval),

        /// <summary>
        /// Holds only LessSpecialPrice (2), so it compares equal to that flag.
        /// </summary>
        SpecialApprovalOnlyScene2 = (LessSpecialPrice),

        PriceSetApprovalOnyScene1 = (LessPriceSet),

        /// <summary>
        /// Has the same value as EqualSpecialPrice (4), so Enum.ToString may print either name.
        /// </summary>
        UseSpecialQuantity = (EqualSpecialPrice)
    }
}
