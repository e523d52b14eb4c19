/*
 * Xamarin.Forms shell section whose OnPopAsync pops always run without animation.
 */
using System.Threading.Tasks;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Controls
{
    public class CustomShellSection : ShellSection
    {
        protected override Task<Page> OnPopAsync(bool animated)
        {
            // The caller's animated argument is discarded here.
            return base.OnPopAsync(false);
        }
    }
}
