/*
 * Selects shops for one bill, given by type and id, using customer and standard customer ids plus
 * a check count.
 */
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.Activities
{
    public class ActivityCheckShopQueryDto
    {
        public long BillTypeID { get; set; }
        public long TableBillID { get; set; }
        public int CheckCount { get; set; }
        public List<long> CustIds { get; set; }
        public List<long> StdCustIds { get; set; }
    }
}
