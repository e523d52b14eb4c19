namespace LanvoBex.Mobile.Core.ViewModels.EmployeesIncentiveActives
{
    /// <summary>
    /// 协议审核的状态
    /// </summary>
    public enum ProctolAuditStatus
    {
        /// <summary>
        /// 待审核
        /// </summary>
        Reviewing = 0,
        /// <summary>
        /// 已审核
        /// </summary>
        Reviewed = 1,
        /// <summary>
        /// 返回修改
        /// </summary>
        Back = 2,
    }
}
