/*
 * Declares an empty class with no members.
 */
namespace LanvoBex.Mobile.Common.Seedwork
{
    public class StaticBinding
    {
    }
}
