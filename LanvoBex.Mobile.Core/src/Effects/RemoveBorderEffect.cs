/*
 * Routing effect that platforms resolve by the name LanvoBex.Mobile.RemoveBorderEffect.
 */
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Effects
{
    public class RemoveBorderEffect : RoutingEffect
    {
        public RemoveBorderEffect() : base("LanvoBex.Mobile.RemoveBorderEffect")
        {
        }
    }
}
