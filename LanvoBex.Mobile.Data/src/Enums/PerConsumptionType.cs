/*
 * Per-customer spend bands: below 50, 50 to 200 and above 200, numbered 0 to 2.
 */
namespace LanvoBex.Mobile.Data.Enums
{
    public enum PerConsumptionType
    {
        /// <summary>
        /// 50以下
        /// </summary>
        LessThanFifty = 0,
        /// <summary>
        /// 50-200
        /// </summary>
        FiftyToTwoHundred = 1,
        /// <summary>
        /// 200以上
        /// </summary>
        MoreThanTwoHundred = 2,
        // Names the customer screens use.
        Low = LessThanFifty,
        Medium = FiftyToTwoHundred,
        High = MoreThanTwoHundred,
        /// <summary>
        /// These names mention 60 and 150, but they map onto the same three bands.
        /// </summary>
        PerConsumptionBelow60 = LessThanFifty,
        PerConsumptionBelow150 = FiftyToTwoHundred,
        PerConsumptionUpper150 = MoreThanTwoHundred,
        /// <summary>
        /// _0 to _2 name the bands by their numbers.
        /// </summary>
        _0 = LessThanFifty,
        _1 = FiftyToTwoHundred,
        _2 = MoreThanTwoHundred,
    }
}
