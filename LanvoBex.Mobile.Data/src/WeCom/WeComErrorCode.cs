namespace LanvoBex.Mobile.Data.WeCom
{
    /// <summary>
    /// 企业微信错误码
    /// </summary>
    public enum WeComErrorCode
    {
        /// <summary>
        /// 授权成功
        /// </summary>
        Success = 1,
        /// <summary>
        /// 授权失败
        /// </summary>
        Failed = 2,
        /// <summary>
        /// 通用错误（调用企业微信失败）
        /// </summary>
        wwErrCodeCommon = Failed,
    }
}
