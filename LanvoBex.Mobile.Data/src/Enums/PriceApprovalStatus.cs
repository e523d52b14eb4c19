using System.ComponentModel;

namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// 调价审批状态
    /// </summary>
    public enum PriceApprovalStatus
    {
        /// <summary>
        /// 初始
        /// </summary>
        [Description("初始")]
        Initial = -1,
        /// <summary>
        /// 无需审批
        /// </summary>
        [Description("无需审批")]
        Not = 0,

        /// <summary>
        /// 审批中
        /// </summary>
        [Description("审批中")]
        Checking = 1,

        /// <summary>
        /// 已通过
        /// </summary>
        [Description("已通过")]
        Pass = 2,

        /// <summary>
        /// 未通过
        /// </summary>
        [Description("未通过")]
        NoPass = 3,

        /// <summary>
        /// 审批中止
        /// </summary>
        [Description("审批中止")]
        Suspend = 4,

        /// <summary>
        /// 无需审批（同 Not）
        /// </summary>
        [Description("无需审批")]
        NotNeed = Not,

        /// <summary>
        /// 审批中（同 Checking）
        /// </summary>
        [Description("审批中")]
        Approving = Checking,
        // Names the bill screens use.
        PENDING_APPROVAL = Checking,
        APPROVE_PASS = Pass,
        APPROVE_REFUSE = NoPass,
        APPROVE_AVOID = NotNeed,
        Pending = Checking,
        Approved = Pass,
        Rejected = NoPass,
    }
}
