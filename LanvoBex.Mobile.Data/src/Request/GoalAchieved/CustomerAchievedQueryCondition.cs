/*
 * Customer goal-achievement query by a nullable month, a list of customer type ids and a customer
 * type name.
 */
using System;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.GoalAchieved
{
    public class CustomerAchievedQueryCondition
    {
        public DateTime? YearMonth { get; set; }
        public List<long> CustTypeIds { get; set; }
        public string CustTypeName { get; set; }
    }
}
