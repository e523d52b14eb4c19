using LanvoBex.Mobile.Data.Enums;
using SQLite;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 问卷客户适用范围实体
    /// </summary>
    [Table("questionnaire_customer")]
    public partial class QuestionnaireCustomerEntity : BaseEntity<long>
    {
        /// <summary>
        /// 客户Id
        /// </summary>
        [Indexed]
        public long CustId { get; set; }

        /// <summary>
        /// 客户类型ID
        /// </summary>
        [Indexed]
        public int CustType { get; set; }

        /// <summary>
        /// 子问卷对应的投放方式
        /// </summary>
        [Indexed]
        public LaunchTypeEnum LaunchType { get; set; }

        /// <summary>
        /// 用户Id
        /// </summary>
        [Indexed]
        public long UserId { get; set; }

        /// <summary>
        /// 问卷Id
        /// </summary>
        [Indexed]
        public long QuestionnaireId { get; set; }

        /// <summary>
        /// 问卷标题
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 生效结束日期
        /// </summary>
        [Indexed]
        public System.DateTime? EffectiveEndDate { get; set; }

        /// <summary>
        /// 最后答卷日期
        /// </summary>
        public System.DateTime? LastWriteDate { get; set; }
    }
}
