using SQLite;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 问卷联动题目
    /// </summary>
    [Table("questionnaire_topic_correlation")]
    public partial class QuestionnaireTopicCorrelationEntity : BaseEntity<long>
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
        /// 关联题目Id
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
