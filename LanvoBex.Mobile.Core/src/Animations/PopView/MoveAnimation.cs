/*
 * Slides a view in and out at the top or bottom edge. In and out directions and durations in
 * milliseconds, 250 by default, are set separately. Bottom moves translate the view by its own
 * height. Any direction other than Bottom takes the top path, which animates layout bounds
 * instead.
 */
using System.Threading.Tasks;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Animations.PopView
{
    public class MoveAnimation : IAnimation
    {
        public uint InDuartion { get; set; } = 250;

        public uint OutDuartion { get; set; } = 250;

        public Direction In { get; set; }

        public Direction Out { get; set; }

        public Task OnHidden(View view)
        {
            return Out switch
            {
                Direction.Bottom => HiddenBottom(view),
                _ => HiddenTop(view),
            };
        }

        public Task OnShow(View view)
        {
            return In switch
            {
                Direction.Bottom => ShowBottom(view),
                _ => ShowTop(view),
            };
        }

        private Task ShowTop(View view)
        {
            var b = view.Bounds;
            view.Layout(new Rectangle(b.Left, b.Top, b.Right, b.Top));
            return view.LayoutTo(b, InDuartion);
        }

        private Task ShowBottom(View view)
        {
            // Starts one view-height below its resting place, then translates back to zero offset.
            view.TranslationY = view.Height;
            return view.TranslateTo(0, 0, InDuartion);
        }

        private Task HiddenTop(View view)
        {
            var b = view.Bounds;
            // Collapses to zero height while keeping left, top and width.
            b = new Rectangle(b.Left, b.Top, b.Width, 0);
            return view.LayoutTo(b, OutDuartion);
        }

        private Task HiddenBottom(View view)
        {
            return view.TranslateTo(0, view.Height, OutDuartion);
        }
    }
}
