/*
 * Lookup entry that adds nothing to BaseLookUpDto, so it differs from it only by type.
 */
namespace LanvoBex.Mobile.Data.Models.Customer.Cp
{
    public class BelongSystemDto : BaseLookUpDto
    {
    }
}
