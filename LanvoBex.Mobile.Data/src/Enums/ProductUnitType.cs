/*
 * Product unit kinds 1 to 4: outer pack, auxiliary, smallest and weight unit, with Chinese display
 * text.
 */
using System.ComponentModel;

namespace LanvoBex.Mobile.Data.Enums
{
    public enum ProductUnitType
    {
        [Description("外包装单位")]
        BaseUnit = 1,

        [Description("辅助单位")]
        AuxUnit = 2,

        [Description("最小单位")]
        MinUnit = 3,

        [Description("重量单位")]
        WgtUnit =4
    }
}
