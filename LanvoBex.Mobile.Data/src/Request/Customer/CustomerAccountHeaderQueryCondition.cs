/*
 * Request type with no members, so its instances carry no filter values.
 */
namespace LanvoBex.Mobile.Data.Request.Customer
{
    public class CustomerAccountHeaderQueryCondition
    {
    }
}
