/*
 * Reads and writes whether the red-pack voice setting is on.
 */
namespace LanvoBex.Mobile.Core.Services
{
    public interface ISettingService
    {
        bool IsRedPackVoiceOpen();

        void SetRedPackVoiceOpen(bool value);
    }
}
