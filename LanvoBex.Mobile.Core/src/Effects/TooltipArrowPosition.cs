/*
 * Where a tooltip's arrow sits along its edge, or no arrow.
 */
namespace LanvoBex.Mobile.Core.Effects
{
    public enum TooltipArrowPosition
    {
        None,
        Center,
        Left,
        Right,
    }
}
