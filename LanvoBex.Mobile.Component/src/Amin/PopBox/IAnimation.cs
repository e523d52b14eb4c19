/*
 * Pair of animation hooks for showing and hiding a view, each returning a Task.
 */
using System.Threading.Tasks;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Component.Amin.PopBox
{
    public interface IAnimation
    {
        Task OnShow(View view);
        Task OnHidden(View view);
    }
}
