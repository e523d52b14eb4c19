using System;

namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// The enum carries Flags, but Hotel = 3 equals KA | KaCondiment and Commerce = 5 equals KA |
    /// Subsidiary, so a bit test can match the wrong member.
    /// </summary>
    [Flags]
    public enum EmployeeCustomerType
    {
        /// <summary>
        /// KA客户
        /// </summary>
        KA = 1,

        /// <summary>
        /// KA调味品客户
        /// </summary>
        KaCondiment = 2,

        /// <summary>
        /// 特渠客户
        /// </summary>
        Hotel = 3,

        /// <summary>
        /// 标准渠道
        /// </summary>
        Subsidiary = 4,

        /// <summary>
        /// 电商
        /// </summary>
        Commerce = 5,

        /// <summary>
        /// 批发市场
        /// </summary>
        WholesaleMarket = 8192,
        // Names the Core code uses.
        BrisaRaSubCompanyEmpType = 6,
        Kv = KA,
        KaSalesman = Commerce,
        COMMERCE_CUSTOMER = Commerce,
        Wholesaler = WholesaleMarket,
        // Employees of terminal (retail) customers.
        Terminal = 7,
        // Names the customer screens use.
        Condiment = KaCondiment,
        KaAndGroup = KA,
        HotelAndWestern = Hotel,
        ECommerce = Commerce,
        EC = Commerce,
        Kdt = KA,
        OnLine = Commerce,
        PC = KA,
        // Names the customer screens use.
        Retail = 12,
    }

    /// <summary>
    /// 员工管理明细类型
    /// </summary>
    public enum EmployeeDetailType
    {
        /// <summary>
        /// Marketing = 256 and Other = 1024 are single bits like WholesaleMarket and
        /// ProductSalesStaff, but this enum has no Flags attribute.
        /// </summary>
        Marketing = 256,

        Other = 1024,

        /// <summary>
        /// 批发市场
        /// </summary>
        WholesaleMarket = 8192,
        /// <summary>
        /// 产品销售员
        /// </summary>
        ProductSalesStaff = 16384,
        // Names the Core code uses.
        Subsidiary = 512,
    }
}
