/*
 * Pairs a special activity's id with its name.
 */
namespace LanvoBex.Mobile.Data.Models.Promotion
{
    public class SpecialActivityDto
    {
        public long Id { get; set; }
        public string Name { get; set; }
    }
}
