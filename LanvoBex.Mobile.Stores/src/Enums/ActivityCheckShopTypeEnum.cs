using System.ComponentModel;

namespace LanvoBex.Mobile.Stores.Enums
{
    public enum ActivityCheckShopTypeEnum
    {
        /// <summary>
        /// The Description attribute holds the display text. The numeric value is what gets
        /// compared.
        /// </summary>
        [Description("标准门店")]
        Standard = 1,
        [Description("终端门店")]
        Terminal = 2,
    }
}
