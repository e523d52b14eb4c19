/*
 * Contract for view show and hide animations, plus a top-or-bottom direction choice.
 */
using System.Threading.Tasks;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Animations.PopView
{
    public enum Direction
    {
        Top,
        Bottom,
    }

    public interface IAnimation
    {
        Task OnShow(View view);

        Task OnHidden(View view);
    }
}
