/*
 * Contract for carousel items that are notified when they appear and when they disappear.
 */
namespace LanvoBex.Mobile.Core.Shared
{
    public interface ICarouselViewItemLayout
    {
        void OnAppeared();

        void OnDispeared();
    }
}
