/*
 * Tests whether a bit mask contains every flag in a list, stopping at the first missing one; a
 * null or empty list returns false, and a zero-valued flag always matches.
 */
using LanvoBex.Mobile.Data.Models.Employ;

namespace LanvoBex.Mobile.Core.Helpers
{
    public class EmployTypeHelper
    {
        public static bool HasEmployTypes(int types, EmployeeType[] employTypes)
        {
            var hasEmployType = false;
            if (employTypes != null)
            {
                foreach (var employType in employTypes)
                {
                    hasEmployType = (types & (int)employType) == (int)employType;
                    if (!hasEmployType) break;
                }
            }

            return hasEmployType;
        }
    }
}
