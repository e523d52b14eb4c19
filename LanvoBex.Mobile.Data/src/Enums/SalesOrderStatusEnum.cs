using System.ComponentModel;

namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// 订单状态
    /// </summary>
    public enum SalesOrderStatusEnum
    {
        /// <summary>
        /// 已销毁
        /// </summary>
        Destroy = 1,

        /// <summary>
        /// 有效
        /// </summary>
        Create = 2,

        /// <summary>
        /// 审核中
        /// </summary>
        Examine = 3,

        /// <summary>
        /// 执行中
        /// </summary>
        Executing = 4,

        /// <summary>
        /// 自动关闭
        /// </summary>
        AutoClose = 5,

        /// <summary>
        /// 手动关闭
        /// </summary>
        ManaulClose = 6,

        /// <summary>
        /// 过账
        /// </summary>
        Posting = 7,

        /// <summary>
        /// 已冲销
        /// </summary>
        WrittenOff = 8,

        /// <summary>
        /// 已推用友冲销
        /// </summary>
        WriteOff = 9,

        /// <summary>
        /// 已打印
        /// </summary>
        Print = 10,

        /// <summary>
        /// 已审核
        /// </summary>
        Checked = 11,

        /// <summary>
        /// 配送确认
        /// </summary>
        DeliveryConf = 12,

        /// <summary>
        /// 被拒绝
        /// </summary>
        Rejected = 13,

        /// <summary>
        /// 审核中
        /// </summary>
        Checking = 14,

        /// <summary>
        /// 反审核中
        /// </summary>
        [Description("反审核中")]
        CounterAuditing=15,

        /// <summary>
        /// 过账中
        /// </summary>
        [Description("过账中")]
        CarryToing=16,

        /// <summary>
        /// 冲销中
        /// </summary>
        [Description("冲销中")]
        WriteOffing=17,

        /// <summary>
        /// 审核推送中
        /// </summary>
        [Description("审核推送中")]
        CheckOmsPushing=18,
        /// <summary>
        /// 待确认
        /// </summary>
        [Description("待确认")]
        UnConfirmed=19,
        /// <summary>
        /// 完成
        /// </summary>
        [Description("完成")]
        Finish=20,
        /// <summary>
        /// 退货执行中
        /// </summary>
        [Description("退货执行中")]
        ReturnExecution=21,
        /// <summary>
        /// 反审核
        /// </summary>
        [Description("反审核")]
        CounterAudit=99,
        /// <summary>
        /// 反关闭
        /// </summary>
        [Description("反关闭")]
        CancelClose=100,
    }
}
