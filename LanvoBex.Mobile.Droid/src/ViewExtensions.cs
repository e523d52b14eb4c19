using AView = Android.Views.View;

namespace LanvoBex.Mobile.Droid
{
    /// <summary>
    /// Native view helpers of the renderers: an id for a view made in code, and clipping to the
    /// outline.
    /// </summary>
    public static class ViewExtensions
    {
        /// <summary>
        /// Gives the view a generated id when it has none yet.
        /// </summary>
        public static void EnsureId(this AView view)
        {
            if (view.Id <= 0)
                view.Id = AView.GenerateViewId();
        }

        public static void SetClipToOutline(this AView view, bool value)
        {
            view.ClipToOutline = value;
        }
    }
}
