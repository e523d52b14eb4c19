/*
 * Plain lookup entry with a long Id, name, code and validity flag.
 */
namespace LanvoBex.Mobile.Data.Models
{
    public class BaseLookUpDto
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public bool IsValid { get; set; }
        public string Code { get; set; }
    }
}
