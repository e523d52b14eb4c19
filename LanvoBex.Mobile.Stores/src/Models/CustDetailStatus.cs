namespace LanvoBex.Mobile.Stores.Models
{
    /// <summary>
    /// 客户详情状态
    /// </summary>
    public enum CustDetailStatus
    {
        /// <summary>
        /// 已上传，等待服务端处理
        /// </summary>
        Waiting = 1,
    }
}
