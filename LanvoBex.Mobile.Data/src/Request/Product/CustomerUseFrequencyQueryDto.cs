/*
 * Customer use-frequency query by customer ids and a modify time. If ModifyTime is not set it
 * stays DateTime.MinValue, because it is not nullable.
 */
using System;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.Product
{
    public class CustomerUseFrequencyQueryDto
    { 
        /// <summary>
        /// 客户Ids
        /// </summary>
        public List<long> CustIds { get; set; }

        /// <summary>
        /// 修改时间字段
        /// </summary> 
        public DateTime ModifyTime { get; set; }
        


    }

}
