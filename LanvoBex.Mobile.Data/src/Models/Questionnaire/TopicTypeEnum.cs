/*
 * Questionnaire topic types, tagged by attribute. MultipleOpton marks the option-based types,
 * Correlation marks radio, multiple and combo box, and SingleResult marks radio, fill, text and
 * combo box. Image carries no tag.
 */
using System.ComponentModel;
using LanvoBex.Mobile.Data.Models.Questionnaire.Attributes;

namespace LanvoBex.Mobile.Data.Models.Questionnaire
{
    public enum TopicTypeEnum
    {
        /// <summary>
        /// 单选题
        /// </summary>
        [Description("单选题")]
        [MultipleOpton]
        [Correlation]
        [SingleResult]
        Radio=1,
        /// <summary>
        /// 多选题
        /// </summary>
        [Description("多选题")]
        [MultipleOpton]
        [Correlation]
        Multiple=2,
        /// <summary>
        ///填写题 
        /// </summary>
        [SingleResult]
        [Description("填写题")]
        Write=3,
        /// <summary>
        ///文本题 
        /// </summary>
        [SingleResult]
        [Description("文本题")]
        Text=4,
        /// <summary>
        ///下拉框 
        /// </summary>
        [Description("下拉框")]
        [MultipleOpton]
        [Correlation]
        [SingleResult]
        ComboBox=5,
        /// <summary>
        ///图片上传 
        /// </summary>
        [Description("图片上传")]
        Image =6,
        /// <summary>
        /// Linkage carries MultipleOpton but neither Correlation nor SingleResult.
        /// </summary>
        [Description("级联题")]
        [MultipleOpton]
        Linkage = 7,
        /// <summary>
        /// These aliases carry no attributes of their own, so a lookup by their field names finds
        /// none of the tags above.
        /// </summary>
        SingleChoice = Radio,
        MultipleChoice = Multiple,
        Fill = Write,
        QuestionAndAnswers = Text,
        Textarea = Text,
        Pic = Image,
        Picture = Image,
        /// <summary>
        /// The values 8 and 9 have no Description or tag attributes.
        /// </summary>
        JudgingQuestion = 8,
        ScoreJudgingQuestion = 9,
        // Names the Core code uses.
        拍照 = Image,
    }
}
