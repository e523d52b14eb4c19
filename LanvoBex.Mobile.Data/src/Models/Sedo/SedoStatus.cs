namespace LanvoBex.Mobile.Data.Models.Sedo
{
    /// <summary>
    /// 订单状态
    /// </summary>
    public enum SedoStatus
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
        Exectuing = 4,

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
        AlreadyWriteOff = 8,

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
        AlreadyCheck = 11,

        /// <summary>
        /// 配送确认
        /// </summary>
        DeliveryConfirm = 12,

        /// <summary>
        /// 被拒绝
        /// </summary>
        AlreadyRefuse = 13,
        // Names the bill screens use.
        Created = Create,
        Apply = Create,
        Approved = Examine,
        Posted = Posting,
        GoOut = Posting,
        VerificateDoing = WriteOff,
        Verificated = AlreadyWriteOff,
        Deleted = Destroy,
        Cancel = Destroy,
        // Names the stock-transfer filter uses.
        Publish = Posting,
        Green = WriteOff,
        Write = AlreadyWriteOff,
        Invalid = Destroy,
    }
}
