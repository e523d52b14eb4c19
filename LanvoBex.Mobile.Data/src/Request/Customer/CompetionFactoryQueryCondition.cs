/*
 * Competitor-factory filter that inherits Ids, NameCode and a fixed IsValid, and adds product-line
 * ids.
 */
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.Customer
{
    public class CompetionFactoryQueryCondition : BaseCompetionQueryCondition
    {
        public List<long> ProductlineIds { get; set; }
    }
}
