/*
 * Batch filter of table bill ids and bill type ids; ActivityCheckQueryDto holds a list of these.
 */
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.Activities
{
    public class ActivityCheckBatchQueryDto
    {
        public List<long> TableBillIDs { get; set; }
        public List<long> BillTypeIDs { get; set; }
    }
}
