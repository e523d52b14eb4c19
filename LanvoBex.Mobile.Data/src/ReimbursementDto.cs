using System.Collections.Generic;

namespace LanvoBex.Mobile.Data
{
    /// <summary>
    /// Date holds the reimbursement date values as strings.
    /// </summary>
    public class ReimbursementDto
    {
        /// <summary>
        /// 核销日期
        /// </summary>
        public List<string> Date { get; set; }

        /// <summary>
        /// 核销内容
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// 日期文本（提醒弹窗原样显示）
        /// </summary>
        public string CreateDate { get; set; }
    }
}
