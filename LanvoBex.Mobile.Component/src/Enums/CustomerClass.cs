using System.ComponentModel;

namespace LanvoBex.Mobile.Component.Enums
{
    /// <summary>
    /// No explicit values are given, so members number from 0 in declaration order. Inserting or
    /// reordering members changes any stored numbers.
    /// </summary>
    public enum CustomerClass
    {
        /// <summary>
        /// 销售客户
        /// </summary>
        Goods,
        /// <summary>
        /// 配送客户
        /// </summary>
        Terminal,
        /// <summary>
        /// 海外客户
        /// </summary>
        HighSeas,
        /// <summary>
        /// KA客户
        /// </summary>
        KA,
        /// <summary>
        /// 门店
        /// </summary>
        Subsidiary,

        /// <summary>
        /// 潜在客户
        /// </summary>
        Potential,

        DalviTorTerminal,
    }
}
