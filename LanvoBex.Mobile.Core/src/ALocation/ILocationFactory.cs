/*
 * Factory contract producing the location clients that LocationClient wraps and delegates to.
 */
namespace LanvoBex.Mobile.Core.ALocation
{
    public interface ILocationFactory
    {
        ILocationClient CreateLocationClient();
    }
}
