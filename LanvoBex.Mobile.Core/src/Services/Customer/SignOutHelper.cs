/*
 * Sign-out check that returns true for any customer and terminal id.
 */
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Core.Services.Customer;

public class SignOutHelper
{
    public static async Task<bool> IsAllowSignOutWithSaleStandard(long stdCustId, long terminalId)
    {
        return true;
    }
}
