/*
 * Adds nothing to KeyAccountCustomerBase and only makes that abstract base instantiable.
 */
using LanvoBex.Mobile.Data.Models.Kv;
using LanvoBex.Mobile.Data.Models.KeyAccount;

namespace LanvoBex.Mobile.Data.Models.Kv
{
    public class CustomerKvDto : KeyAccountCustomerBase
    {

    }
}
