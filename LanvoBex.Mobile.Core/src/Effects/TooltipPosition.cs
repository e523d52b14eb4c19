/*
 * Side of the target on which a tooltip appears.
 */
namespace LanvoBex.Mobile.Core.Effects
{
    public enum TooltipPosition
    {
        Top,
        Bottom,
        Left,
        Right,
    }
}
