namespace LanvoBex.Mobile.Data.Models.Customer
{
    public class CustomerDalviTorCustomerRelDto
    {
        public long? Id { get; set; }

        public long? ParentCustId { get; set; }

        /// <summary>
        /// Nullable here, unlike DalviTorTerminalInfo.ChildCustId, so a missing child id stays null
        /// rather than 0.
        /// </summary>
        public long? ChildCustId { get; set; }

        public string ChildCustCode { get; set; }

        public string ChildCustName { get; set; }

        public string ChildCustAddr { get; set; }

        public string ChildCustEmpNames { get; set; }

        public bool? IsValid { get; set; }

        public string Remark { get; set; }
    }
}
