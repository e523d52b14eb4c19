using System.Threading.Tasks;

using LanvoBex.Mobile.Component.Amin.PopBox;

using Xamarin.Forms;
namespace LanvoBex.Mobile.Component.Amin.PopBox
{
    /// <summary>
    /// 移动动画
    /// </summary>
    public class MoveAnimation : IAnimation
    {
        #region Property
        /// <summary>
        /// 出现时的方向
        /// </summary>
        public Direction In { get; set; }

        /// <summary>
        /// 离开时动画方向
        /// </summary>
        public Direction Out { get; set; }

        /// <summary>
        /// 出现时动画时长(ms) 默认250ms
        /// </summary>
        public uint InDuartion { get; set; } = 250;

        /// <summary>
        /// 离开时的动画时长(ms)默认250ms
        /// </summary>
        public uint OutDuartion { get; set; } = 250;
        #endregion

        #region Interface

        /// <summary>
        /// 离开时的动画
        /// </summary>
        /// <param name="view"></param>
        /// <returns></returns>
        public System.Threading.Tasks.Task OnHidden(View view)
        {
            // Any Out value other than Bottom, including Top, slides the view up, so unknown
            // directions fall back to top.
            switch (Out)
            {
                case Direction.Bottom: return HiddenBottom(view);
                case Direction.Top: return HiddenTop(view);
                default: return HiddenTop(view);
            }
        }

        /// <summary>
        /// 出现时的动画
        /// </summary>
        /// <param name="view"></param>
        /// <returns></returns>
        public System.Threading.Tasks.Task OnShow(View view)
        {
            // Any In value other than Bottom uses the top entry, so unknown directions fall back
            // to it.
            switch (In)
            {
                case Direction.Bottom: return ShowBottom(view);
                case Direction.Top: return ShowTop(view);
                default: return ShowTop(view);
            }
        }

        /// <summary>
        /// 从上方出现的动态
        /// </summary>
        /// <param name="view"></param>
        /// <returns></returns>
        Task ShowTop(View view)
        {
            // Bounds are captured before collapsing the view to an empty rectangle so LayoutTo can
            // grow it back to its original place and size.
            var rect = view.Bounds;
            view.TranslationY = 0;
            view.Layout(new Rectangle(0, 0, 0, 0));
            return view.LayoutTo(rect, InDuartion);
        }

        /// <summary>
        /// 从下方出现的动态
        /// </summary>
        /// <param name="view"></param>
        /// <returns></returns>
        Task ShowBottom(View view)
        {
            // Starts one full height below its place and slides back to zero offset.
            view.TranslationY = view.Height;
            return view.TranslateTo(0, 0, InDuartion);
        }

        /// <summary>
        /// 上面消失的动态
        /// </summary>
        /// <param name="view"></param>
        /// <returns></returns>
        Task HiddenTop(View view)
        {
            // Moves up by its own height; TranslationY stays there after the task completes.
            return view.TranslateTo(0, -view.Height, OutDuartion);
        }
        /// <summary>
        /// 下面消失的动态
        /// </summary>
        /// <param name="view"></param>
        /// <returns></returns>
        Task HiddenBottom(View view)
        {
            return view.TranslateTo(0, view.Height, OutDuartion);
        }
        #endregion
    }
}
