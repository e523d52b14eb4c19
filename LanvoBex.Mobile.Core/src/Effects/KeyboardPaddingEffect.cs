/*
 * Routing effect that resolves to the platform effect registered as
 * LanvoBex.Mobile.KeyboardPaddingEffect.
 */
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Effects
{
    public class KeyboardPaddingEffect : RoutingEffect
    {
        public KeyboardPaddingEffect() : base("LanvoBex.Mobile.KeyboardPaddingEffect")
        {
        }
    }
}
