/*
 * Describes a full questionnaire design as nested lists. A QuestionnaireDesignDetlDto holds module
 * DTOs, each module holds topic DTOs, and each topic holds option DTOs. Each topic also carries
 * input settings: an optional flag, a placeholder, a PropertyValidateEnum check type, numeric
 * minimum and maximum, and an integer-only flag. It also carries an IsCorrelation flag next to a
 * CorrelationTopics list, in which each entry pairs another topic's id with a list of option ids.
 * Modules, topics and options each carry an SNo value and a Remark.
 */
using System;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Models.Questionnaire
{
    /// <summary>
    /// 问卷
    /// </summary>
    /// <remarks>问卷同下面所有数据的DTO</remarks>
    public class QuestionnaireDesignDetlDto
    {
        public long Id { get; set; }
        public string Title { get; set; }
        public long? BussLineId { get; set; }
        public string BussLineName { get; set; }
        public string QuestStatusName { get; set; }
        public DateTime? EffectiveBeginDate { get; set; }
        public DateTime? EffectiveEndDate { get; set; }
        public string Remark { get; set; }

        public List<QuestionnaireModuleDto> ModuleDtos { get; set; }
    }

    public class QuestionnaireModuleDto
    {
        public long Id { get; set; }
        public long QuestionnaireId { get; set; }
        public string ModuleName { get; set; }
        public string Remark { get; set; }
        public int SNo { get; set; }

        public List<QuestionnaireTopicDto> TopicDtos { get; set; }
    }

    public class QuestionnaireTopicDto
        {
            public long Id { get; set; }
            public long QuestionnaireId { get; set; }
            public long ModuleId { get; set; }

            public string TopicName { get; set; }
            public TopicTypeEnum TopicType { get; set; }
            public bool IsOptional { get; set; }
            public string Placeholder { get; set; }
            public PropertyValidateEnum CheckType { get; set; }
            /// <summary>
            /// Both bounds are nullable decimals, so either side can be left unset.
            /// </summary>
            public decimal? Minimum { get; set; }
            public decimal? Maximum { get; set; }
            public bool IsInteger { get; set; }
            public bool IsCorrelation { get; set; }
            public List<QuestionnaireTopicCorrelationLittleDto> CorrelationTopics { get; set; }
            public int SNo { get; set; }
            public string TitleSuffix { get; set; }
            public string Remark { get; set; }

            public List<QuestionnaireTopicOptionDto> OptionDtos { get; set; }
        }

        public class QuestionnaireTopicOptionDto
        {
            public long Id { get; set; }
            public long QuestionnaireId { get; set; }
            public long TopicId { get; set; }
            public string OptName { get; set; }
            /// <summary>
            /// ParentId is not nullable, so an unset parent defaults to 0 rather than null.
            /// </summary>
            public long ParentId { get; set; }
            public string Remark { get; set; }
            public int SNo { get; set; }
        }

        public class QuestionnaireTopicCorrelationLittleDto
        {
            public long CorrelationTopicId { get; set; }

            /// <summary>
            /// These option ids belong to CorrelationTopicId.
            /// </summary>
            public List<long> OptionIds { get; set; }
        }
}
