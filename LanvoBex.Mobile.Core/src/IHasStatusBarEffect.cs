/*
 * Pages implement this to declare the status bar color and style they want.
 */
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core
{
    public interface IHasStatusBarEffect
    {
        Color StatusBarColor { get; }
        StatusBarStyle StatusBarStyle { get; }
    }
}
