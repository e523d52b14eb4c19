using LanvoBex.Mobile.Data.Models.Questionnaire;
using SQLite;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 问卷题组实体
    /// </summary>
    [Table("questionnaire_topic")]
    public partial class QuestionnaireTopicEntity : BaseEntity<long>
    { 
        /// <summary>
        /// 问卷Id
        /// </summary>
        [Indexed]
        public long QuestionnaireId { get; set; }

        /// <summary>
        /// 模块Id
        /// </summary>
        [Indexed]
        public long ModuleId { get; set; }

        /// <summary>
        /// 题目描述
        /// </summary>
        public string TopicName { get; set; }

        /// <summary>
        /// 题目类型
        /// </summary>
        public TopicTypeEnum TopicType { get; set; }

        /// <summary>
        /// 是否可选
        /// </summary>
        public bool IsOptional { get; set; }

        /// <summary>
        /// 占位文本
        /// </summary>
        public string Placeholder { get; set; }

        /// <summary>
        /// 扩展类型
        /// </summary>
        public PropertyValidateEnum CheckType { get; set; }

        /// <summary>
        /// 最小值
        /// </summary>
        public decimal? Minimum { get; set; }

        /// <summary>
        /// 最大值
        /// </summary>
        public decimal? Maximum { get; set; }

        /// <summary>
        /// 是否整数
        /// </summary>
        public bool IsInteger { get; set; }

        /// <summary>
        /// 是否相关题目
        /// </summary>
        public bool IsCorrelation { get; set; }

        /// <summary>
        /// 排序号
        /// </summary>
        public int SNo { get; set; }

        /// <summary>
        /// 标题后缀
        /// </summary>
        public string TitleSuffix { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
    }
}
