/*
 * Filters bill subtypes by names, ids, code or parent bill type ids; IsValid starts true unless a
 * caller sets it to false or null.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LanvoBex.Mobile.Data.Request.BaseData
{
    public class BillTypeSubQueryCondition
    {
        public List<string> Names { get; set; }

        public List<long> Ids { get; set; }

        public string Code { get; set; }

        public List<long> BillTypeIds { get; set; }

        /// <summary>
        /// 是否有效
        /// </summary>
        public bool? IsValid { get; set; } = true;
    }
}
