using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Models.SaleStandards
{
    /// <summary>
    /// 陈列内容
    /// </summary>
    public class SaleStandardDetailMerchandisingDto : SaleStandardDetailBaseDto
    {
        /// <summary>
        /// 序号
        /// </summary>
        public int Sno { get; set; }

        /// <summary>
        /// 陈列队Code：1、伸位；2、色带；3、导向；4、手写；5、视频；7、新标签，8、K位；0、其他
        /// Num10 靠头陈列占比
        /// Num4 线条码标贴
        /// </summary>
        public List<string> Material { get; set; }

        /// <summary>
        /// 陈列队标签名称：1、伸位；2、色带；3、导向；4、手写；5、视频；7、新标签，8、K位；0、其他
        /// Num10 靠头陈列占比
        /// Num4 线条码标贴
        /// </summary>
        public List<string> MaterialName { get; set; }

        /// <summary>
        /// 总陈列队数量
        /// </summary>
        public int MaterialCount { get; set; }

        /// <summary>
        /// 多陈列队数量（要求陈列队数量）
        /// </summary>
        public int RequireMaterial { get; set; }

        /// <summary>
        /// 有其他
        /// </summary>
        public bool HasOtherContent { get; set; }

        /// <summary>
        /// 其他陈列
        /// </summary>
        public string OtherContent { get; set; }
    }
}
