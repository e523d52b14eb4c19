/*
 * Collects questionnaire constants: code table and record type keys, the topic sequence width and
 * group code prefix, export column naming parts, the image batch size, and groupings of topic
 * types.
 */
using System.Collections.Generic;
using LanvoBex.Mobile.Data.Models.Questionnaire;
using LanvoBex.Mobile.Data.Models.Questionnaire.Attributes;

namespace LanvoBex.Mobile.Stores.Common
{
    /// <summary>
    /// 问卷调查常量
    /// </summary>
    public partial class QuestionnaireConst
    {
        /// <summary>
        /// 代码表名称
        /// </summary>
        public const string CodeType = "QuestionnaireCodeType";
        /// <summary>
        /// A code table key like CodeType, whose value is its own member name.
        /// </summary>
        public const string QuestionnaireSubmitRecordType = "QuestionnaireSubmitRecordType";
        /// <summary>
        /// 题目序号长度
        /// </summary>
        public const int SeqLen = 3;
        /// <summary>
        /// 题目组特殊编码前缀
        /// </summary>
        public const string GroupCodePrefix = "10000";
        /// <summary>
        /// A fixed list built once at type initialisation, holding the two free-text topic types.
        /// </summary>
        public static readonly List<TopicTypeEnum> TextTypes = new List<TopicTypeEnum>() { TopicTypeEnum.Text, TopicTypeEnum.Textarea };
        /// <summary>
        /// Unlike TextTypes, these three lists are recomputed by EnumHelper on every read, each
        /// selecting the TopicTypeEnum members marked with the given attribute, so reading them in
        /// a loop repeats that work.
        /// </summary>
        public static List<TopicTypeEnum> CorrelationTopicTypes => EnumHelper.GetListByAttribute<TopicTypeEnum>(typeof(CorrelationAttribute));
        public static List<TopicTypeEnum> MultipleTopicTypes => EnumHelper.GetListByAttribute<TopicTypeEnum>(typeof(MultipleOptonAttribute));
        public static List<TopicTypeEnum> SingleResultTypes => EnumHelper.GetListByAttribute<TopicTypeEnum>(typeof(SingleResultAttribute));

        /// <summary>
        /// 导出文件列名称
        /// </summary>
        public const string ExportColumnName = "Column";
        /// <summary>
        /// 列组合连接符
        /// </summary>
        public const string ColumnSeparator = "_";
        /// <summary>
        /// 列表头（标题）
        /// </summary>
        public const string ExportColumnTitle = "Title";
        /// <summary>
        /// 列数据类型名（用来标识一列是什么数据类型）
        /// </summary>
        public const string ExportColumnTooltip = "Tooltip";
        /// <summary>
        /// 每次读取图片数量
        /// </summary>
        public const int ImageOptionCount = 5;


    }
}
