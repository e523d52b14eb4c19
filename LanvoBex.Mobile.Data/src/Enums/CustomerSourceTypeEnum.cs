using System.ComponentModel;

namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// Every value is a power of two, so sources can be combined as bits; UnControlShop is 2 to the
    /// 18th, or 262144, and leaves a gap after 2048.
    /// </summary>
    public enum CustomerSourceTypeEnum
    {
        /// <summary>
        /// Each Description is the text shown for the source; the member names for GARTEDOR3 and the
        /// values are set apart.
        /// </summary>
        [Description("KDSX")]
        KDSX = 1,
        [Description("GARTEDOR2")]
        GARTEDOR2 = 2,
        [Description("GARTEDOR3")]
        GARTEDOR3 = 4,
        [Description("丰厨")]
        FC = 8,
        [Description("益分销")]
        YDS = 16,
        [Description("KDS移动端")]
        GartedorMobile = 32,
        [Description("RENNORIX")]
        RENNORIX = 64,
        [Description("LANVOBEX")]
        LANVOBEX = 128,
        [Description("粮油通")]
        LYT = 256,
        [Description("MDP")]
        MDP=512,
        /// <summary>
        /// 餐饮标准门店
        /// </summary>
        [Description("餐饮标准门店")]
        SubsidiaryCust =1024,
        /// <summary>
        /// 公海客户
        /// </summary>
        [Description("公海客户")]
        CustPool =2048,
        /// <summary>
        /// 未控门店
        /// </summary>
        [Description("未控门店")]
        UnControlShop = 262144,
    }
}
