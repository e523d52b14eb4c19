namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// The values 1 and 2 are the same as in ControlCustomerTargetType.
    /// </summary>
    public enum CustOrStdCustEnum
    {
        /// <summary>
        /// 客户
        /// </summary>
        Cust = 1,

        /// <summary>
        /// 标准客户
        /// </summary>
        StdCust = 2,
        // Names the customer screens use.
        Customer = Cust,
        StandardCust = StdCust,
    }
}
