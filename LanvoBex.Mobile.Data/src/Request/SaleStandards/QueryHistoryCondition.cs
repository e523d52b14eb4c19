/*
 * History query by a list of standard customer ids, plus the members of QueryParameterBase.
 */
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.SaleStandards
{
    public class QueryHistoryCondition : QueryParameterBase
    {
        public List<long> StdCustIds  { get; set; }
    }
}
