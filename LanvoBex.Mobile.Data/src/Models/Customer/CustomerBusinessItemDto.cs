/*
 * Holds one product row tied to a bill by BillId, with product, unit, photo, price and quantity
 * fields and lists of license and sale-mode values; TotalPrice is the only computed member.
 */
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Models.Customer
{
    public class CustomerBusinessItemDto
    {
        // Mobile新增的字段 单号ID
        public long BillId { get; set; }

        public string ProdName { get; set; }

        public double? Quantity { get; set; }

        public double? Price { get; set; }

        /// <summary>
        /// Stored separately and never derived here, so Amount can differ from TotalPrice.
        /// </summary>
        public double? Amount { get; set; }

        public long? UnitId { get; set; }

        public string UnitName { get; set; }

        public string ProdPhotoUrl { get; set; }

        public string ProdPhotoFullUrl { get; set; }
        /// <summary>
        /// 是否是赠品
        /// </summary>
        public bool IsGiven { get; set; }

        public double? TotalPrice
        {
            get
            {
                // Returns 0, not null, when Price or Quantity is missing, so the result is never
                // null; for example 2.5 × 4 gives 10. Amount is not consulted.
                return (Price.HasValue && Quantity.HasValue) ? Price.Value * Quantity.Value : 0;
            }
        }

        public string DocType { get; set; }

        public bool IsLock { get; set; }

        public bool IsShBusinessHairItem { get; set; }

        public List<string> LicenseNoPre { get; set; }

        public List<string> LicenseType { get; set; }

        public long ProdId { get; set; }

        /// <summary>
        /// A decimal quantity kept apart from the nullable double Quantity; nothing here keeps the
        /// two in step.
        /// </summary>
        public decimal Qty { get; set; }

        /// <summary>
        /// Nullable entries are allowed, and SaleModeEnum below is not derived from this list.
        /// </summary>
        public List<int?> SaleMode { get; set; }

        public int SaleModeEnum { get; set; }

        public string Sku { get; set; }

        public string Unit { get; set; }
    }
}
