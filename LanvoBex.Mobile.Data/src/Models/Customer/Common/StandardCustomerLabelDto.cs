namespace LanvoBex.Mobile.Data.Models.Customer.Common
{
    public class StandardCustomerLabelDto
    {
    }
}
