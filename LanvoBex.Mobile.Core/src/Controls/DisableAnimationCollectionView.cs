/*
 * A CollectionView subclass that adds no members, so it behaves exactly like its base.
 */
using Xamarin.Forms;
using Device = Xamarin.Forms.Device;

namespace LanvoBex.Mobile.Core.Controls
{
    public class DisableAnimationCollectionView : CollectionView
    { 
    }
}
