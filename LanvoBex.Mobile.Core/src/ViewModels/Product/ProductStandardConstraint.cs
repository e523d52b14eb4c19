/*
 * Plain data holders for per-product order limits. Each holds a product id with its order item
 * type and a list of per-unit rules, and each rule gives a locked price and an optional quantity
 * upper limit.
 */
using System.Collections.Generic;
using LanvoBex.Mobile.Data.Models.Sedo;

namespace LanvoBex.Mobile.Core.ViewModels.Product
{
    public class ProductStandardConstraint
    {
        public long ProductId { get; set; }

        public OrderItemType OrderItemType { get; set; }

        public List<UnitConstraint> UnitConstraints { get; set; }
    }

    public class UnitConstraint
    {
        public decimal LockedPrice { get; set; }

        public decimal? QuantityUpperLimit { get; set; }

        public long ProductId { get; set; }

        public long UnitId { get; set; }
    }
}
