using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Questionnaire;
using SQLite;
using static LanvoBex.Mobile.Data.Utility;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 题目
    /// </summary>
    [Table("questionnaire_topic")]
    public class QuestionnaireTopicEntity: BaseEntity<long>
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
        /// 标题名称
        /// </summary>
        public string TopicName { get; set; }

        /// <summary>
        /// 题目类型
        /// </summary>
        public TopicTypeEnum TopicType { get; set; }

        /// <summary>
        /// 是否必填
        /// </summary>
        public bool IsOptional { get; set; }

        /// <summary>
        /// 文本框提示
        /// </summary>
        public string Placeholder { get; set; }

        /// <summary>
        /// 校验类型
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
        /// 是否关联题目
        /// </summary>
        public bool IsCorrelation { get; set; }

        /// <summary>
        /// 顺序号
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
