using SQLite;
using System;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 事件
    /// </summary>
    [Table("event")]
    public partial class EventEntity : BaseEntity<long>
    {
        /// <summary>
        /// 主键
        /// </summary>
        [PrimaryKey, NotNull]
        public override long Id { get; set; }

        /// <summary>
        /// 名字
        /// </summary>
        public string Name { get; set; }
        
        /// <summary>
        /// 登录用户的Id
        /// </summary>
        public long UserId { get; set; }

        /// <summary>
        /// 登录用户的名字
        /// </summary>
        public string UserName { get; set; }
        /// <summary>
        /// 真实姓名
        /// </summary>
        public string RealName { get; set; }

        /// <summary>
        /// 公司Id
        /// </summary>
        public long CompanyId { get; set; }

        /// <summary>
        /// 公司名
        /// </summary>
        public string CompanyName { get; set; }

        /// <summary>
        /// 版本号
        /// </summary>
        public string Version { get; set; }
    }
    public partial class EventPropertyEntity : BaseEntity<long>
    {
    }
}
