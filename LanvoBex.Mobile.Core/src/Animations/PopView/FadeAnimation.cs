/*
 * Fades views out on hide; on show, opacity is first reset to zero so the fade-in starts from
 * invisible.
 */
using System.Threading.Tasks;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Animations.PopView
{
    public class FadeAnimation : IAnimation
    {
        public Task OnHidden(View view) => view.FadeTo(0);

        public Task OnShow(View view)
        {
            view.Opacity = 0;
            return view.FadeTo(1);
        }
    }
}
