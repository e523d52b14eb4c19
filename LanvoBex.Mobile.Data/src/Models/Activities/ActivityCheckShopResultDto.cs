/*
 * Per-shop check summary: a check count plus lists of reported customer ids and benchmark-shop
 * ids, keyed by bill type and table bill.
 */
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Models.Activities
{
    public class ActivityCheckShopResultDto
    {
        public long BillTypeID { get; set; }
        public long TableBillID { get; set; }
        /// <summary>
        /// 检查数
        /// </summary>
        public int CheckCount { get; set; }

        /// <summary>
        /// 上报客户id
        /// </summary>
        public List<long> CustIds { get; set; }

        /// <summary>
        /// 标杆店id
        /// </summary>
        public List<long> StdCustIds { get; set; }
    }
}
