/*
 * Sale-store query by ids, sync date and several name filters.
 */
using System;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.GoalAchieved
{
    public class SaleStoreQueryCondition
    {
        public List<long> Ids { get; set; }
        public DateTime? SyncDate { get; set; }
        public string SubsidiaryName { get; set; }
        public string MCustName { get; set; }
        public string ProdlineName { get; set; }
        /// <summary>
        /// Has no setter, so code using this type cannot assign it, and it stays true.
        /// </summary>
        public bool IsValid { get; } = true;
    }
}
