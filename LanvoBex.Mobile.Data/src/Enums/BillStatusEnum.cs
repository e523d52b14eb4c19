using System.ComponentModel;

namespace LanvoBex.Mobile.Data.Enums;

/// <summary>
/// 单据审核状态
/// </summary>
public enum BillStatusEnum
{
    /// <summary>
    /// 作废
    /// </summary>
    [Description("作废")]
    Abolition = 1,
    /// <summary>
    /// 新建
    /// </summary>
    [Description("新建")]
    NewlyBuild = 2,
    /// <summary>
    /// 审核
    /// </summary>
    [Description("审核")]
    Check = 3,
    /// <summary>
    /// 执行中
    /// </summary>
    [Description("执行中")]
    Execution = 4,
    /// <summary>
    /// 自动关闭
    /// </summary>
    [Description("自动关闭")]
    AutomaticClose = 5,
    /// <summary>
    /// 手动关闭
    /// </summary>
    [Description("手动关闭")]
    ManualClose = 6,
    /// <summary>
    /// 过账
    /// </summary>
    [Description("过账")]
    Posting = 7,
    /// <summary>
    /// 已冲销
    /// </summary>
    [Description("已冲销")]
    WrittenOff = 8,
    /// <summary>
    /// 冲销
    /// </summary>
    [Description("冲销")]
    WriteOff = 9,
    /// <summary>
    /// 打印
    /// </summary>
    [Description("打印")]
    Print = 10,
    /// <summary>
    /// 已检查
    /// </summary>
    [Description("已检查")]
    Checked = 11,
    /// <summary>
    /// 发货确认
    /// </summary>
    [Description("发货确认")]
    DeliveryConf = 12,
    /// <summary>
    /// 已拒绝
    /// </summary>
    [Description("已拒绝")]
    Rejected = 13,
    /// <summary>
    /// 审核中
    /// </summary>
    [Description("审核中")]
    Checking = 14,
    /// <summary>
    /// 反审核中
    /// </summary>
    [Description("反审核中")]
    CounterAuditing = 15,
    /// <summary>
    /// 过账中
    /// </summary>
    [Description("过账中")]
    CarryToing = 16,
    /// <summary>
    /// 冲销中
    /// </summary>
    [Description("冲销中")]
    WriteOffing = 17,
    /// <summary>
    ///  审核推送中
    /// </summary>
    [Description("审核推送中")]
    CheckOmsPushing = 18,
    /// <summary>
    /// 待确认
    /// </summary>
    [Description("待确认")]
    UnConfirmed = 19,
    /// <summary>
    /// 完成
    /// </summary>
    [Description("完成")]
    Finish = 20,
    /// <summary>
    /// 退货执行中
    /// </summary>
    [Description("退货执行中")]
    ReturnExecution = 21,
    /// <summary>
    /// 已确认
    /// </summary>
    [Description("已确认")]
    Confirmed = 23,
    /// <summary>
    /// 反审核
    /// </summary>
    [Description("反审核")]
    CounterAudit = 99,

    /// <summary>
    /// 反关闭
    /// </summary>
    [Description("反关闭")]
    CancelClose = 100,
        Cancel = Abolition,
        // The status a bill made on the device starts in: new, so it can be cancelled.
        指派 = NewlyBuild,
    // Names the Core code uses.
    WaitSend = 30,
    Sent = 31,
    Accepted = 32,
    Gotten = 33,
    Handled = 34,
    // Names the bill screens use.
    Created = NewlyBuild,
    Audited = Check,
    Running = Execution,
    Deleted = Abolition,
    Stopped = ManualClose,
    Closed = AutomaticClose,
    Verified = Check,
    Shenhe = Check,
    valid = Check,
    // Names the stock-transfer screens use.
    新建 = NewlyBuild,
    已提交 = Check,
    Auditing = Check,
    BillApproved = Check,
    待入库 = DeliveryConf,
    BillReceiptConfirm = DeliveryConf,
    已结算 = Posting,
    Writeoff = WriteOff,
}
