using System.ComponentModel;

namespace LanvoBex.Mobile.Data.Models.Product
{
    /// <summary>
    /// The names and values are the same as in ProductUnitType, so the two must change together.
    /// </summary>
    public enum UnitTypeEnum
    {
        /// <summary>
        /// BaseUnit = 1 is the outer pack unit.
        /// </summary>
        [Description("外包装单位")]
        BaseUnit = 1,

        /// <summary>
        /// AuxUnit = 2 is the auxiliary unit.
        /// </summary>
        [Description("辅助单位")]
        AuxUnit = 2,

        /// <summary>
        /// MinUnit = 3 is the smallest unit.
        /// </summary>
        [Description("最小单位")]
        MinUnit = 3,

        /// <summary>
        /// WgtUnit = 4 is the weight unit.
        /// </summary>
        [Description("重量单位")]
        WgtUnit = 4,
        Base = BaseUnit,
        Main = BaseUnit,
        OuterPack = BaseUnit,
        Aux = AuxUnit,
        AssistUnit = AuxUnit,
        Ancillary = AuxUnit,
        Min = MinUnit,
        MiniUnit = MinUnit,
        SmallUnit = MinUnit,
        // Names the Core code uses.
        AuxiliaryUnit = AuxUnit,
        MasterUnit = BaseUnit,
        StorageUnit = BaseUnit,
        Small = MinUnit,
        Weight = WgtUnit,
        // Names the bill screens use.
        Purchase = BaseUnit,
        // Names the sale and purchase screens use.
        MainUnit = BaseUnit,
        // Names the web product list uses.
        Big = BaseUnit,
        Smallest = MinUnit,
    }
}
