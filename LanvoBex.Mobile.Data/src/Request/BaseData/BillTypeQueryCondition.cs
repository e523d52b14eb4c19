/*
 * Filters bill types by ids, name or code; IsValid starts true unless a caller sets it to false or
 * null.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LanvoBex.Mobile.Data.Request.BaseData
{
    public class BillTypeQueryCondition
    {
        public List<long> Ids { get; set; }

        public string Name { get; set; }

        public string Code { get; set; }

        /// <summary>
        /// 是否有效
        /// </summary>
        public bool? IsValid { get; set; } = true;
    }
}
