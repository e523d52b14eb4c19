using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.Kv
{
    /// <summary>
    /// Ids are business-line ids, per the comment below.
    /// </summary>
    public class CooperationProductQueryCondition
    {
        /// <summary>
        /// 业务线Id (中西推 Id)
        /// </summary>
        public List<long> Ids { get; set; }

        /// <summary>
        /// 编码或名称
        /// </summary>
        public string CodeName { get; set; }

        /// <summary>
        /// 中成药线酒线营养品线
        /// </summary>
        public int BusinessDept { get; set; }

        /// <summary>
        /// 是否有效
        /// </summary>
        public bool IsValid { get; set; } = true; 
    }
}
