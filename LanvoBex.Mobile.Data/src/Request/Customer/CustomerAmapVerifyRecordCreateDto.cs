/*
 * Payload that records a map verification for one customer: the customer id, an integer disable
 * reason and a list of photo strings.
 */
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.Customer
{
    /// <summary>
    /// 高德核实记录新增Dto
    /// </summary>
    public class CustomerAmapVerifyRecordCreateDto
    {
        public long CustId { get; set; }
        public int DisableReason { get; set; }
        public List<string> Photos { get; set; }
    }
}
