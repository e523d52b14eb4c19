/*
 * Identifies by Id the single questionnaire whose details are requested.
 */
namespace LanvoBex.Mobile.Data.Request.Questionnaire
{
    /// <summary>
    /// 问卷详情的请求参数
    /// </summary>
    public class QuestionnaireDetailQueryCondition
    {
        public long Id { get; set; }
    }
}
