/*
 * Page-style contract with appearing and disappearing callbacks.
 */
namespace LanvoBex.Mobile.Core.Views.Main
{
    public interface PageLike
    {
        void OnApperaing();

        void OnDisperaing();
    }
}
