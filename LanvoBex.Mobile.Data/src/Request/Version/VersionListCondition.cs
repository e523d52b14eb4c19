using System;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.Version
{
    /// <summary>
    /// 版本列表查询条件
    /// </summary>  
    public class VersionListCondition
    {
        /// <summary>
        /// 类型列表
        /// </summary>
        public List<int> PlatformTypes { get; set; }

        /// <summary>
        /// 是否已经发布
        /// </summary>
        public bool IsPublish { get; set; }
    }
}
