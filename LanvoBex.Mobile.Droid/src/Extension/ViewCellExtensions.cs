/*
 * Reports whether a Xamarin.Forms element sits anywhere inside a ViewCell by walking its Parent
 * chain upward; the element itself is not tested.
 */
using Xamarin.Forms;

namespace LanvoBex.Mobile.Droid.Extension
{
    public static class ViewCellExtensions
    {
        public static bool IsInViewCell(this VisualElement element)
        {
            for (var parent = element.Parent; parent != null; parent = parent.Parent)
                if (parent is ViewCell)
                    return true;
            return false;
        }
    }
}
