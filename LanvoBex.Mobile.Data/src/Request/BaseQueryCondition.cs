using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request {
    /// <summary>
    /// 基础参数
    /// </summary>
    public class BaseQueryCondition {

        /// <summary>
        /// 编码或者名称
        /// </summary>
        public string NameCode { get; set; }

        /// <summary>
        /// 是否有效
        /// </summary>
        public bool? IsValid {
            // Defaults to true, not null, so a query filters to valid records unless the caller
            // sets false or null.
            get;
            set;
        } = true;

        /// <summary>
        /// Null leaves this condition unset.
        /// </summary>
        public bool? IsWelnoto { get; set; }


        /// <summary>
        /// 公司Id
        /// </summary>
        public long? CompanyId { get; set; }

        /// <summary>
        /// Id列表
        /// </summary>
        public List<long> Ids { get; set; }

        /// <summary>
        /// 名称列表
        /// </summary>
        public List<string> Names { get; set; }

        /// <summary>
        /// 是否分组
        /// </summary>
        public bool IsGroup { get; set; }
    }
}
