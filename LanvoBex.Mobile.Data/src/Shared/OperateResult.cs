namespace LanvoBex.Mobile.Data.Shared
{
    /// <summary>
    /// Outcome of an operation. WarningMsg may be set even when IsSuccess is true.
    /// </summary>
    public class OperateResult
    {
        /// <summary>
        /// 警语信息
        /// </summary>
        public string WarningMsg { get; set; }

        /// <summary>
        /// 是否操作成功
        /// </summary>
        public bool IsSuccess { get; set; }
    }
}
