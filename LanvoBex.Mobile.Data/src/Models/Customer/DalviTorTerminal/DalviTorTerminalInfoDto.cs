/*
 * Summarizes a terminal customer record with its code, name, address, assigned employee names,
 * organisation ids and validity flag.
 */
namespace LanvoBex.Mobile.Data.Models.Customer.DalviTorTerminal
{
    public class DalviTorTerminalInfoDto
    {
        public string CustEmpNames { get; set; }
        public string CustAddr { get; set; }

        public long CompBranchId { get; set; }

        public long DistributorId { get; set; }

        public long CompanyId { get; set; }

        public long Id { get; set; }

        public string Code { get; set; }

        public string Name { get; set; }

        public bool IsValid { get; set; }
    }
}
