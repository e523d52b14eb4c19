/*
 * Minimal customer reference holding only an id and a name.
 */
namespace LanvoBex.Mobile.Data.Models.Customer.Zalnotix
{
    public class ZalnotixCustomer
    {
        public long Id { get; set; }

        public string Name { get; set; }
    }
}
