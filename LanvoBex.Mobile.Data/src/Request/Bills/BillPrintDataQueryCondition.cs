/*
 * Carries only the ids of the bills whose print data is wanted.
 */
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.Bills
{
    public class BillPrintDataQueryCondition
    {
        public List<long> Ids { get; set; }
    }
}
