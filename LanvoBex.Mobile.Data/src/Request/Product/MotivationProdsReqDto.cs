/*
 * Asks for motivation products for the given list of customer ids.
 */
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.Product
{
    public class MotivationProdsReqDto
    {
        /// <summary>
        /// 客户ids
        /// </summary>
        public List<long> CustIds { get; set; }
    }
}
