/*
 * Declares an order model that has no members and carries no data.
 */
namespace LanvoBex.Mobile.Data.Models.Sedo
{
    public class OrderUpdateDto
    {
    }
}
