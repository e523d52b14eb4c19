using LanvoBex.Mobile.Data.Models;
using SQLite;
using static LanvoBex.Mobile.Data.Utility;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 题目选项
    /// </summary>
    [Table("questionnaire_topic_option")]
    public class QuestionnaireTopicOptionEntity: BaseEntity<long>
    {
        /// <summary>
        /// 问卷Id
        /// </summary>
        [Indexed]
        public long QuestionnaireId { get; set; }

        /// <summary>
        /// 题目Id
        /// </summary>
        [Indexed]
        public long TopicId { get; set; }

        /// <summary>
        /// 选项名称
        /// </summary>
        public string OptName { get; set; }

        /// <summary>
        /// 父级Id
        /// </summary>
        public long ParentId { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 顺序号
        /// </summary>
        public int SNo { get; set; }
    }
}
