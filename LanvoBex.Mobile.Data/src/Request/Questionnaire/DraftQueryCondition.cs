namespace LanvoBex.Mobile.Data.Request.Questionnaire
{
    public class DraftQueryCondition
    {
        /// <summary>
        /// 问卷ID
        /// </summary>
        public long QuestionnaireId { get; set; }

        /// <summary>
        /// 客户ID
        /// </summary>
        public long CustId { get; set; }

        /// <summary>
        /// 标准客户Id
        /// </summary>
        public long StandardCustId { get; set; }
    }
}
