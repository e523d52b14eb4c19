/*
 * Empty BaseLookUpDto subclass, giving channel lookups their own type over the inherited fields.
 */
namespace LanvoBex.Mobile.Data.Models.Customer.Cp
{
    public class ChannelDto : BaseLookUpDto
    {
    }
}
