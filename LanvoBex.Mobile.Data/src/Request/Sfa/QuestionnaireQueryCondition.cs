/*
 * Questionnaire query by customer id and standard customer id. Both are nullable but start at 0
 * rather than null.
 */
namespace LanvoBex.Mobile.Data.Request.Sfa
{
    public class QuestionnaireQueryCondition
    {
        /// <summary>
        /// 客户Id
        /// </summary>
        public long? CustId { get; set; } = 0;


        /// <summary>
        /// 标准客户Id
        /// </summary>
        public long? StandardCustId { get; set; } = 0;


    }
}
