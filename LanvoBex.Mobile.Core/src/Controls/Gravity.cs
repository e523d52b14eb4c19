/*
 * Vertical placement choice: top, center or bottom.
 */
namespace LanvoBex.Mobile.Core.Controls
{
    public enum Gravity
    {
        Top,
        Center,
        Bottom
    }
}
