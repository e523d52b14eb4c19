/*
 * Sale types whose member names are codes and whose values run 0 to 5. Each Description holds the
 * display text.
 */
using System.ComponentModel;

namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// 销售类型
    /// </summary>
    public enum SaleTypeEnum
    {
        [Description("现销")]
        SD001 = 0,

        [Description("赊销")]
        SD002 = 1,

        [Description("分期收款销售")]
        SD003 = 2,

        [Description("委托代销")]
        SD004 = 3,

        [Description("销售赠送")]
        SD0011 = 4,

        [Description("福利赠送")]
        SD0012 = 5
    }
}
