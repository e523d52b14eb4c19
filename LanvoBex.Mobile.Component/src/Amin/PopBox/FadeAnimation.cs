/*
 * Fades a view out to fully transparent, or resets it to transparent and fades it in, each over
 * 250 milliseconds.
 */
using System.Threading.Tasks;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Component.Amin.PopBox
{
    public class FadeAnimation : IAnimation
    {
        public Task OnHidden(View view)
        {
            return view.FadeTo(0, 250);
        }

        public Task OnShow(View view)
        {
            view.Opacity = 0;
            return view.FadeTo(1, 250);
        }
    }
}
