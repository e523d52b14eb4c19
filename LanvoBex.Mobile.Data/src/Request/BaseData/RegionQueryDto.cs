using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.BaseData
{
    /// <summary>
    /// 区划查询对象
    /// </summary>
    public class RegionQueryDto
    {
        /// <summary>
        /// Ids
        /// </summary>
        public List<long> Ids { get; set; }
        /// <summary>
        /// 父级Id
        /// </summary>
        public long? ParentId { get; set; }
        /// <summary>
        /// 等级
        /// </summary>
        public int? Level { get; set; }
        /// <summary>
        /// 是否可用
        /// </summary>
        public bool? IsValid { get; set; }
        /// <summary>
        /// 名称模糊匹配
        /// </summary>
        public string CodeName { get; set; }
        /// <summary>
        /// 名称精准匹配
        /// </summary>
        public List<string> FullNames { get; set; }
        /// <summary>
        /// 名称模糊匹配
        /// </summary>
        public string NameMatch { get; set; }
        /// <summary>
        /// 是否查询开城城市，精确到市（含镇区、进不查询乡下面的地址）
        /// </summary>
        public bool IsCompany { get; set; } = false;
    }
}
