/*
 * Contract for a service that has one start call and one matching teardown call.
 */
namespace LanvoBex.Mobile.Core.Services.App
{
    public interface IAppRunningService
    {
        void Run();

        void Destroy();
    }
}
