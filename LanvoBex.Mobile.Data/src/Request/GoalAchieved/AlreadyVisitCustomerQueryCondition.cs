/*
 * Visited-customer query by a nullable month, code-or-name text and a customer type id that
 * defaults to 0.
 */
using System;

namespace LanvoBex.Mobile.Data.Request.GoalAchieved
{
    public class AlreadyVisitCustomerQueryCondition
    {
        public DateTime? YearMonth { get; set; }

        public string CustCodeName { get; set; }

        public long CustTypeId { get; set; }
    }
}
