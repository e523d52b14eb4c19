using System.ComponentModel;

namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// The Description holds the external line code, not display text.
    /// </summary>
    public enum BusinessLineEnum
    {
        None = 0,
        /// <summary>
        /// CP业务线
        /// </summary>
        [Description("BL001")]
        Cp = 100000041,
        /// <summary>
        /// 福帮业务线
        /// </summary>
        [Description("BL002")]
        Fb = 100000042,

        /// <summary>
        /// 批发市场（具体验证的编码：BL030）
        /// </summary>
        [Description("BL030")]
        WholesaleMarket=185,
        CP = Cp,
        Terminal = Cp,
        FreshMilk = 100000043,
        FreeBeverage = 100000044,
    }
}
