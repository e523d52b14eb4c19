using LanvoBex.Mobile.Data.Models;
using SQLite;
using static LanvoBex.Mobile.Data.Utility;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 题目关联
    /// </summary>
    [Table("questionnaire_topic_correlation")]
    public class QuestionnaireTopicCorrelationEntity: BaseEntity<long>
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
        /// 题目关联的Id
        /// </summary>
        [Indexed]
        public long CorrelationTopicId { get; set; }

        /// <summary>
        /// 选项Id
        /// </summary>
        [Indexed]
        public long OptionId { get; set; }
    }
}
