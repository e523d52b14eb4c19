/*
 * A string-backed value type naming download modules, with predefined instances, implicit
 * conversion to and from string, and case-insensitive equality, so a module equals any spelling of
 * its own name.
 */
using System;

namespace LanvoBex.Mobile.Core.DataSync.Down
{
    /// <summary>
    /// 下拉同步模块
    /// </summary>
    public class DownloadModule
    {
        private readonly string _module;

        public DownloadModule(string module)
        {
            _module = module;
        }

        /// <summary>
        /// Each predefined field is built through the implicit string conversion below.
        /// </summary>
        public static readonly DownloadModule BaseData = "BaseData";
        public static readonly DownloadModule CustomerList = "CustomerList";
        public static readonly DownloadModule CustomerCpDetail = "CustomerCpDetail";
        public static readonly DownloadModule CustomerFbDetail = "CustomerFbDetail";
        public static readonly DownloadModule Product = "Product";
        public static readonly DownloadModule Selling = "Selling";
        public static readonly DownloadModule Activity = "Activity";
        public static readonly DownloadModule SaleStandard = "SaleStandard";

        /// <summary>
        /// Lets a plain string be passed wherever a DownloadModule is expected; a null string
        /// yields a module whose name is null.
        /// </summary>
        public static implicit operator DownloadModule(string module)
        {
            return new DownloadModule(module);
        }

        public static implicit operator string(DownloadModule module)
        {
            // Reads _module directly, so the module passed in must not be null.
            return module._module;
        }

        /// <summary>
        /// A null operand equals only another null operand.
        /// </summary>
        public static bool operator ==(DownloadModule left, DownloadModule right)
        {
            if (left is null)
            {
                return right is null;
            }

            return left.Equals(right);
        }

        public static bool operator !=(DownloadModule left, DownloadModule right)
        {
            if (left is null)
            {
                return !(right is null);
            }

            return !left.Equals(right);
        }

        public override bool Equals(object obj)
        {
            if (obj is DownloadModule module)
            {
                // Compares names with OrdinalIgnoreCase, so "product" equals Product.
                return string.Equals(_module, module._module, StringComparison.OrdinalIgnoreCase);
            }

            return false;
        }

        public override string ToString()
        {
            return _module;
        }

        public override int GetHashCode()
        {
            // Uses the same ordinal case-insensitive comparer as Equals, so modules that compare
            // equal also hash equal as dictionary keys.
            return StringComparer.OrdinalIgnoreCase.GetHashCode(_module);
        }
    }
}
