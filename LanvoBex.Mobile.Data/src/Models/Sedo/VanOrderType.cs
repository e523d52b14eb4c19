/*
 * Van order kinds: a transfer (1) or a return (2).
 */
namespace LanvoBex.Mobile.Data.Models.Sedo
{
    public enum VanOrderType
    {
        Transfer = 1,
        Return = 2
    }
}
