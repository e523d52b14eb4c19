/*
 * Paged customer search request. Every default is set by an initializer, so a fresh instance
 * already filters by groups, validity and class without any assignment from the caller.
 */
using LanvoBex.Mobile.Data.Enums;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.Customer
{
    /// <summary>
    /// Paged customer search. It defaults to 20 rows a page, valid and enabled customers, customer
    /// groups 1 and 4, and DalviTor.TypeCustomer.
    /// </summary>
    public class CpCustomerQueryCondition
    {
        public string CodeOrName { get; set; }
        public string SimpleName { get; set; }
        public string CustomerAddress { get; set; }
       
        /// <summary>
        /// Has no initializer, so it starts at 0 unless set.
        /// </summary>
        public int PageNum { get; set; }
        public int PageSize { get; set; } = 20;
        public string sort { get; set; }
        public bool IsResetSelect { get; set; }
        public bool IsValid { get; set; } = true;
        /// <summary>
        /// The initializer runs for each new instance, so instances do not share one array.
        /// Assigning null or another array replaces the default groups.
        /// </summary>
        public long[] CustGroupIds { get; set; } = new long[] { 1, 4 };
        public bool IsDisable { get; set; } = false;
        public bool? IsDalviTorCust { get; set; }
        public bool? IsDetailDownloaded { get; set; }

        /// <summary>
        /// Nullable, so a caller can clear the default class by setting it to null.
        /// </summary>
        public DalviTor? DalviTorClass { get; set; } = DalviTor.TypeCustomer;
        public List<string> StdCustClassifications { get; set; }
        public long? StdCustId { get; set; }
        public bool IsFilterComposite { get; set; }
    }
}
