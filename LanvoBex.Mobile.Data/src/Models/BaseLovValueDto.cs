/*
 * Plain name and code pair with no id or behaviour.
 */
namespace LanvoBex.Mobile.Data.Models
{
    public class BaseLovValueDto
    {
        public string Name { get; set; }
        public string Code { get; set; }
    }
}
