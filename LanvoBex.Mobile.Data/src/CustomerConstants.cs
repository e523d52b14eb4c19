/*
 * Splits long customer IDs into three non-overlapping ranges that together cover every value.
 * Terminal IDs are up to 1,900,000,000, local IDs lie strictly between the two seeds, and standard
 * IDs start at 2,000,000,000.
 */
namespace LanvoBex.Mobile.Data
{
    /// <summary>
    /// 客户相关常量
    /// </summary>
    public static class CustomerConstants
    {
        public static bool IsStandardCustomerId(long customerId) => customerId >= StandardCustomerIdSeed;

        public static bool IsTerminalCustomerId(long customerId) => customerId <= NewCustomerIdSeed;

        /// <summary>
        /// For example, 1,950,000,000 is local, 1,900,000,000 is terminal, and 2,000,000,000 is
        /// standard.
        /// </summary>
        public static bool IsLocalCustomerId(long customerId) => customerId > NewCustomerIdSeed && customerId < StandardCustomerIdSeed;

        /// <summary>
        /// 标准客户客户ID起始值
        /// </summary>
        public const long StandardCustomerIdSeed = 2000000000L;

        public const int AccountHeaderPageSize = 30;
        public const int MaxPageSize = 99999;
        public const int EmployeePageSize = 20;

        public const long NewCustomerIdSeed = 1900000000L;
    }
}
