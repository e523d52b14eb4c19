/*
 * Brand lookup item holding an id, code and name.
 */
namespace LanvoBex.Mobile.Data.Models.Customer.Fb
{
    public class BrandResDto
    {
        public long Id { get; set; }

        public string Code { get; set; }

        public string Name { get; set; }
    }
}
