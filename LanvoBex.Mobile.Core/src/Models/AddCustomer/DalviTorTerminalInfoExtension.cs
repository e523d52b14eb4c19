/*
 * Copies a terminal DTO's id, name, address and code into a new DalviTorTerminalInfo's ChildCust
 * fields; calling it on a null DTO throws NullReferenceException.
 */
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Customer.DalviTorTerminal;

namespace LanvoBex.Mobile.Core.Models.AddCustomer
{
    public static class DalviTorTerminalInfoExtension
    {
		public static DalviTorTerminalInfo CreateTerminalItem(this DalviTorTerminalInfoDto result)
		{
			return new DalviTorTerminalInfo
			{
                ChildCustId = result.Id,
                ChildCustName = result.Name,
				ChildCustAddr = result.CustAddr,
                ChildCustCode = result.Code
			};
		}
    }
}
