// Stand-in for Xamarin.CommunityToolkit (Effects): RemoveBorderEffect, drops the native border of an Entry/Editor.
// The stand-in host draws no borders, so nothing more is needed than the effect itself.
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.Effects
{
    public class RemoveBorderEffect : RoutingEffect
    {
        public RemoveBorderEffect()
            : base("Xamarin.CommunityToolkit." + nameof(RemoveBorderEffect))
        {
        }
    }
}
