/*
 * Identifies the system a record came from, with display text in Description attributes. Most
 * values are single bits, but several names share a value: GARTEDOR and SelfSupport equal KDSX,
 * Mobile and Industry equal KDSX_Mobile, Supplier and TradeDistributor equal SubsidiaryCust, and
 * Network equals LANVOBEX. Names that share a value cannot be told apart at run time, and ToString
 * may return any of them.
 */
using System.ComponentModel;

namespace LanvoBex.Mobile.Data
{
    public enum SourceSysTypeEnum
    {
        [Description("KDSX")]
        KDSX = 0b_00000000001,

        [Description("GARTEDOR2")]
        GARTEDOR2 = 0b_00000000010,

        [Description("GARTEDOR3")]
        GARTEDOR3 = 0b_00000000100,

        [Description("丰厨")]
        FC = 0b_00000001000,

        [Description("YDS")]
        YDS = 0b_00000010000,

        [Description("SFA")]
        KDSX_Mobile = 0b_00000100000,

        /// <summary>
        /// Its bits are those of KDSX and KDSX_Mobile combined, so a bitwise test for either of
        /// those also matches MiniProgram.
        /// </summary>
        [Description("企微")]
        MiniProgram = 0b_00000100001,

        [Description("RENNORIX")]
        RENNORIX = 0b_00001000000,

        [Description("LANVOBEX")]
        LANVOBEX = 0b_00010000000,

        [Description("粮油通")]
        LYT = 0b_00100000000,

        [Description("MDP")]
        MDP = 0b_01000000000,

        [Description("餐饮标准门店")]
        SubsidiaryCust = 0b_010000000000,

        [Description("益分销商城")]
        MallOrder = 0b_0100000000000,

        [Description("益分销车销")]
        VanSale = 0b_100000000000000,

        /// <summary>
        /// 物流内部单据（上传后以服务端返回的状态为准）
        /// </summary>
        [Description("物流")]
        InterLogistics = 0b_1000000000000,

        /// <summary>
        /// 未完成销退单
        /// </summary>
        [Description("未完成销退")]
        IncompleteSales_Order = 0b_10000000000000,
        // Names the Core code uses.
        Mis = 0b_1000000000000000,
        New = 0b_10000000000000000,
        GARTEDOR = KDSX,
        /// <summary>
        /// Mobile is the source BillExtension falls back to when a print row has no source system.
        /// </summary>
        Mobile = KDSX_Mobile,
        // Names the bill screens use.
        Supplier = SubsidiaryCust,
        TradeDistributor = SubsidiaryCust,
        Industry = KDSX_Mobile,
        // Names the stock-transfer filter uses.
        SelfSupport = GARTEDOR,
        Network = LANVOBEX,
        // Names the customer screens use.
        GracePredict = 0b_100000000000000000,
    }
}
