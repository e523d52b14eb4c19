/*
 * Empty BaseLookUpDto subclass, giving customer-type lookups their own type over the inherited
 * fields.
 */
namespace LanvoBex.Mobile.Data.Models.Customer.Cp
{
    public class CustomerTypeDto : BaseLookUpDto
    {
    }
}
