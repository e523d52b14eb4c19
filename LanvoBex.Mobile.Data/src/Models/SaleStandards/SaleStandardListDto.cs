using System;
using LanvoBex.Mobile.Data.Enums;

namespace LanvoBex.Mobile.Data.Models.SaleStandards
{
    /// <summary>
    /// 营销故事列表
    /// </summary>
    public class SaleStandardListDto
    {
        /// <summary>
        /// id
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 最后一次检查时间
        /// </summary>
        public DateTime? LastCheckTime { get; set; }

        /// <summary>
        /// MMPKey：陈列标准
        /// <para>图片归档和过去回显</para>
        /// </summary>
        public string MMPKey { get; set; }

        /// <summary>
        /// MMPKeySNO
        /// <para>图片归档和过去回显</para>
        /// </summary>
        public string MMPKeySNO { get; set; }

        /// <summary>
        /// 陈列标准ID
        /// </summary>
        public long SaleStandardId { get; set; }
        /// <summary>
        /// 陈列标准类型
        /// </summary>
        public SaleStandardType StandardType { get; set; }

        /// <summary>
        /// 陈列标准收集类型
        /// </summary>
        public SaleStandardCollectType CollectType { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
    }
}
