/*
 * Reports whether the application is currently active.
 */
namespace LanvoBex.Mobile.Core.Services
{
    public interface IApplicationStateService
    {
        bool IsApplicationActive();
    }
}
