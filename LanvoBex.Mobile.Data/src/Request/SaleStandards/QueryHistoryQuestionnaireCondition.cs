/*
 * Questionnaire history query by a list of customer ids, plus the members of QueryParameterBase.
 */
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.SaleStandards
{
    public class QueryHistoryQuestionnaireCondition:QueryParameterBase
    {
        public List<long> CustIds { get; set; }
    }
}
