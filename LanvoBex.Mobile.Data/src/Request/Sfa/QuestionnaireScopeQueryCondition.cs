/*
 * Questionnaire scope queries share QueryParameterBase through an abstract base. The user variant
 * adds nothing, and the customer variant adds customer, terminal and standard customer ids.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.Sfa
{
    public abstract class QuestionnaireScopeQueryCondition : QueryParameterBase
    {
    }

    public class QuestionnaireUserScopeQueryCondition: QuestionnaireScopeQueryCondition { }

    public class QuestionnaireCustScopeQueryCondition: QuestionnaireScopeQueryCondition {

        public long CustId { get; set; }
        /// <summary>
        /// Newtonsoft serializes TerminalCustIds under the name CustIdsByStdCust.
        /// </summary>
        [JsonProperty("CustIdsByStdCust")]
        public List<long> TerminalCustIds { get; set; }

        public long StandardCustId { get; set; }

    }
}
