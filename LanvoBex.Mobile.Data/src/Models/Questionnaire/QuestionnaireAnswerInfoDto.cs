/*
 * Groups one answered questionnaire topic, its type and name, with its list of answer results.
 */
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Models.Questionnaire
{
    public class QuestionnaireAnswerInfoDto
    {
        public long TopicId { get; set; }
        public TopicTypeEnum TopicType { get; set; }
        public string TopicName { get; set; }
        public List<ResultDto> Results { get; set; }
    }
}
