/*
 * Questionnaire request keyed by a store's customer id and a standard customer id.
 */
namespace LanvoBex.Mobile.Data.Request.Questionnaire
{
    public class WenjuanxingQuestionnaireReqDto
    {
        /// <summary>
        /// 门店id
        /// </summary>
        public long TerminalCustId { get; set; }

        /// <summary>
        /// 标准客户id
        /// </summary>
        public long StandardCustId { get; set; }
    }
}
