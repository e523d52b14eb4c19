/*
 * Filter for customer system relations by several id lists, validity and modify time.
 */
using System;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.BaseData
{
    public class CustomerSystemRelQueryDto
    {
        public List<long> Ids { get; set; }

        /// <summary>
        /// Starts empty, while the other lists stay null until set.
        /// </summary>
        public List<long> CustTypeIds { get; set; } = new List<long>();

        public bool? IsValid { get; set; }

        public DateTime? ModifyTime { get; set; }


        public List<long> CustSystemIds { get; set; }

        public List<long> CustChannelTypeIds { get; set; }
    }
}
