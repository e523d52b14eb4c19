/*
 * Filters customer-defined types by code, name, fuzzy NameOrCode text, distributor ids and ids,
 * plus an optional validity flag that stays null unless set.
 */
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.BaseData
{
    public class CustomerDefinedTypeQueryDto
    {
        public string Code { get; set; }

        public string Name { get; set; }
        /// <summary>
        /// Name和Code或者PYCode模糊查询
        /// </summary>
        public string NameOrCode { get; set; }
        /// <summary>
        /// 加盟商Id
        /// </summary>
        public List<long> DistributorIds { get; set; }

        public bool? IsValid { get; set; }

        public List<long> Ids { get; set; }
    }
}
