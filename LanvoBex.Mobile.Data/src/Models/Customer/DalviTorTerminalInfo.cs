/*
 * Carries one parent-to-child customer relation record as plain settable properties, with no logic
 * of its own.
 */
namespace LanvoBex.Mobile.Data.Models.Customer
{
    public class DalviTorTerminalInfo
    {
        /// <summary>
        /// Nullable, so a missing Id stays null rather than turning into 0 the way ChildCustId
        /// does.
        /// </summary>
        public long? Id { get; set; }

        public long? ParentCustId { get; set; }

        /// <summary>
        /// Non-nullable, unlike CustomerDalviTorCustomerRelDto.ChildCustId, so a missing child id
        /// deserializes as 0.
        /// </summary>
        public long ChildCustId { get; set; }

        public string ChildCustCode { get; set; }

        public string ChildCustName { get; set; }

        public string ChildCustAddr { get; set; }

        public string ChildCustEmpNames { get; set; }

        /// <summary>
        /// Three states: null means validity was not given, which is distinct from false.
        /// </summary>
        public bool? IsValid { get; set; }

        public string Remark { get; set; }

        public string CustRelSrcInfo { get; set; }

        public string CustSalesEmployee { get; set; }

        public long DalviTorCustomerId { get; set; }

        public int DalviTorTierLevel { get; set; }

        /// <summary>
        /// Nested source-customer data; it is null unless assigned.
        /// </summary>
        public DalviTorSrcCustomerInfo SrcCustomerInfo { get; set; }
    }
}
