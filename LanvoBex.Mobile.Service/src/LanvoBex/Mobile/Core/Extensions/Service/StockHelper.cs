using System;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Core.Extensions.Service
{
    /// <summary>
    /// Identifies a stock lookup over several products; equality and hashing both go through the
    /// same concatenated string, so two keys are equal exactly when their strings match.
    /// </summary>
    public class StockTaskKey
    {
        public long DistributorId { get; set; }
        public long CompanyId { get; set; }
        public List<long> ProductId { get; set; }
        public long? WarehouseId { get; set; }
        public long? BranchId { get; set; }

        public override int GetHashCode()
        {
            return Str.GetHashCode();
        }

        private string Str
        {
            get
            {
                // Parts are joined with a separator, so distributor 1, company 23 and distributor
                // 12, company 3 stay apart. Null ProductId and an empty list both contribute nothing.
                string prefixStr = $"{DistributorId}_{CompanyId}_{(ProductId == null ? "" : string.Join("p_",ProductId))}_{WarehouseId}_{BranchId}";
                return prefixStr;
            }
        }

        public override bool Equals(object obj)
        {
            return ReferenceEquals(this, obj) || obj is StockTaskKey other && string.Equals(Str, other.Str);
        }

        public override string ToString()
        {
            return Str;
        }
    }
    /// <summary>
    /// Single-product stock key, compared the same way as StockTaskKey through its concatenated
    /// string.
    /// </summary>
    public class StockKey
    {
        public long DistributorId { get; set; }
        public long CompanyId { get; set; }
        public long ProductId { get; set; }
        public long? WarehouseId { get; set; }
        public long? BranchId { get; set; }

        public override int GetHashCode()
        {
            return Str.GetHashCode();
        }

        private string Str
        {
            get
            {
                // A separator here too, so a value can't move the boundary between fields and a
                // null WarehouseId or BranchId is told apart from the other one.
                string prefixStr = $"{DistributorId}_{CompanyId}_{ProductId}_{WarehouseId}_{BranchId}";
                return prefixStr;
            }
        }

        public override bool Equals(object obj)
        {
            return ReferenceEquals(this, obj) || obj is StockKey other && string.Equals(Str, other.Str);
        }

        public override string ToString()
        {
            return Str;
        }
    }
}
