/*
 * Routing effect that platforms resolve by the name LanvoBex.Mobile.TooltipEffect.
 */
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Effects
{
    class ControlTooltipEffect : RoutingEffect
    {
        public ControlTooltipEffect() : base("LanvoBex.Mobile.TooltipEffect")
        {
        }
    }
}
