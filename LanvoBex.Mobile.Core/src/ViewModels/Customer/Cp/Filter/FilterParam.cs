using System.Collections.Generic;
using LanvoBex.Mobile.Core.ViewModels.Common;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Cp.Filter
{
    /// <summary>
    /// 筛选参数
    /// </summary>
    public class FilterParam
    {
        /// <summary>
        /// 组织（经销商）
        /// </summary>
        public long? OrgId { get; set; }

        /// <summary>
        /// 【区域】全编码，给市级使用
        /// </summary>
        public string FullRegionId { get; set; }

        /// <summary>
        /// 【线别】客户通路
        /// </summary>
        public long? ChannelId { get; set; }

        /// <summary>
        /// 【业态】客户类型
        /// </summary>
        public long? TypeId { get; set; }

        /// <summary>
        /// 【客户品牌分组】所属体系
        /// </summary>
        public long? BelongSystemId { get; set; }

        /// <summary>
        /// 【属性】
        /// </summary>
        public List<long> CustTypeIds { get; set; } = new List<long>();

        /// <summary>
        /// 【属性】是否经销商维护自建终端
        /// </summary>
        public bool? IsGloden { get; set; }

        /// <summary>
        /// 【属性】是否经销商门头信息维护完整度
        /// </summary>
        public bool? HasLocation { get; set; }
        
        /// <summary>
        /// 【完成度】
        /// </summary>
        public bool? IsPhoto { get; set; }

        /// <summary>
        /// 【状态】
        /// </summary>
        public bool? IsShop { get; set; }
    }
}
