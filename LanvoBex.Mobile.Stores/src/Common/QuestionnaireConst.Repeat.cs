/*
 * Groups questionnaire constants into plain values and topic-type sets. Most of the sets are
 * expression-bodied, so every read asks EnumHelper for the TopicTypeEnum members marked with a
 * given attribute. TextTypes instead is one static list created once, holding Email and PlainText;
 * its reference is readonly, but any caller can still change its contents.
 */
using LanvoBex.Mobile.Data.Models.Questionnaire;
using LanvoBex.Mobile.Data.Models.Questionnaire.Attributes;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Stores.Common
{
    /// <summary>
    /// Const members are inlined into referencing assemblies at compile time, so changing a value
    /// such as SeqLen or GroupCodePrefix needs those callers rebuilt.
    /// </summary>
    public class QuestionnaireConst
    {
        /// <summary>
        /// 编码类型
        /// </summary>
        public const string CodeType = "QuestionnaireCodeType";

        /// <summary>
        /// 问卷作答-CodeType
        /// </summary>
        public const string QuestionnaireSubmitRecordType = "QuestionnaireSubmitRecordType";

        /// <summary>
        /// 需要做关联的题目类型
        /// </summary>
        public static List<TopicTypeEnum> CorrelationTopicTypes => EnumHelper.GetListByAttribute<TopicTypeEnum>(typeof(CorrelationAttribute));

        /// <summary>
        /// 序列号长度
        /// </summary>
        public const int SeqLen = 3;

        /// <summary>
        /// 组Code前缀
        /// </summary>
        public const string GroupCodePrefix = "10000";

        /// <summary>
        /// 图片选项数量
        /// </summary>
        public const int ImageOptionCount = 5;

        /// <summary>
        /// 文本类型
        /// </summary>
        public static readonly List<TopicTypeEnum> TextTypes = new List<TopicTypeEnum>()
        {
            TopicTypeEnum.Email,
            TopicTypeEnum.PlainText
        };

        /// <summary>
        /// 多选标记
        /// </summary>
        public static List<TopicTypeEnum> MultipleTopicTypes => EnumHelper.GetListByAttribute<TopicTypeEnum>(typeof(MultipleOptonAttribute));

        /// <summary>
        /// 单结果类型题目
        /// </summary>
        public static List<TopicTypeEnum> SingleResultTypes => EnumHelper.GetListByAttribute<TopicTypeEnum>(typeof(SingleResultAttribute));

        /// <summary>
        /// 导出列-列名
        /// </summary>
        public const string ExportColumnName = "Column";
        /// <summary>
        /// A one-character underscore string placed among the export column keys, with no summary
        /// of its own.
        /// </summary>
        public const string ColumnSeparator = "_";

        /// <summary>
        /// 导出列-标题
        /// </summary>
        public const string ExportColumnTitle = "Title";

        /// <summary>
        /// 导出列-题目描述
        /// </summary>
        public const string ExportColumnTooltip = "Tooltip";
    }
}
