using System;

namespace LanvoBex.Mobile.Stores.Dto
{
    /// <summary>
    /// Plain carrier for a customer timeline entry. Status and BelongType are raw integers, so
    /// their meanings come from whoever reads them, not from this type.
    /// </summary>
    public class CustomerTimelineCreateDto
    {
        /// <summary>
        /// 客户ID
        /// </summary>
        public long CustId { get; set; }
        /// <summary>
        /// 操作时间
        /// </summary>
        public DateTime ActionTime { get; set; }
        /// <summary>
        /// 操作名
        /// </summary>
        public string ActionName { get; set; }
        /// <summary>
        /// 操作者的员工ID
        /// </summary>
        public long EmployeeId { get; set; }
        /// <summary>
        /// 操作者的员工姓名
        /// </summary>
        public string EmployeeName { get; set; }
        /// <summary>
        /// 操作者的用户名
        /// </summary>
        public string UserName { get; set; }
        /// <summary>
        /// 相关业务单号
        /// </summary>
        public string BillNo { get; set; }
        /// <summary>
        /// 完成状态
        /// </summary>
        public int Status { get; set; }
        /// <summary>
        /// 行为的所属类型
        /// </summary>
        public int BelongType { get; set; }
        /// <summary>
        /// 行为标题
        /// </summary>
        public string ActionTitle { get; set; }
    }
}
