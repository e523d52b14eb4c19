/*
 * Shell section renderer that only passes the shell context to the base renderer.
 */
using Xamarin.Forms.Platform.Android;

namespace LanvoBex.Mobile.Droid.Renderers
{
    public class CustomerShellSectionRenderer : ShellSectionRenderer
    {
        public CustomerShellSectionRenderer(IShellContext shellContext) : base(shellContext)
        {
        }
    }
}
