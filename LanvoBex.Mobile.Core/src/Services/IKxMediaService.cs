/*
 * Plays a ring tone from the given path.
 */
namespace LanvoBex.Mobile.Core.Services
{
    public interface IKxMediaService
    {
        void PlayRingTone(string raingTonePath);
    }
}
