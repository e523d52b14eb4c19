using System;
using LanvoBex.Mobile.Data.Models;
using SQLite;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 物价表
    /// </summary>
    [Table("price_set")]
    public partial class PriceSetEntity : BaseEntity<long>
    {
        /// <summary>
        /// 物价表名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 物价表编码
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 经销商Id
        /// </summary>
        public long? DistributorId { get; set; }

        /// <summary>
        /// 物价表属性（1：全局 2：客户类型 3：企业客户 4：经销商客户）
        /// </summary>
        public int PropertyType { get; set; }

        /// <summary>
        /// 可用范围类型（1：客户类型 2：客户）
        /// </summary>
        public int RelationType { get; set; }

        /// <summary>
        /// 是否公开
        /// </summary>
        public bool IsPublic { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }

        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime ModifyTime { get; set; }

        /// <summary>
        /// 是否禁止修改经销商
        /// </summary>
        public bool IsDisableModifyDistributor { get; set; }
    }
}
