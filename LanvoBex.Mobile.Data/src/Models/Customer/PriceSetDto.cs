/*
 * Describes a price set as an id, a display name and a validity flag.
 */
namespace LanvoBex.Mobile.Data.Models.Customer
{
    public class PriceSetDto
    {
        public long Id { get; set; }

        public string Name { get; set; }

        public bool IsValid { get; set; }
    }
}
