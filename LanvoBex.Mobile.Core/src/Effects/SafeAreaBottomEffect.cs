/*
 * Routing effect that platforms resolve by the name LanvoBex.Mobile.SafeAreaBottomEffect.
 */
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Effects
{
    public class SafeAreaBottomEffect : RoutingEffect
    {
        public SafeAreaBottomEffect() : base("LanvoBex.Mobile.SafeAreaBottomEffect")
        {
        }
    }
}
