/*
 * Employee reference tied to a customer, with a code, name, phone number and default flag.
 */
namespace LanvoBex.Mobile.Data.Models.Customer.Employ
{
    public class EmployeeDto
    {
        public long Id { get; set; }

        public string Code { get; set; }

        public string Name { get; set; }

        public bool IsDefault { get; set; }

        public string PhoneNumber { get; set; }

        public long CustomerId { get; set; }
    }
}
