/*
 * A FrameLayout subclass that adds no behaviour of its own. Its four constructors pass context,
 * attributes and style arguments straight to the matching FrameLayout constructors, so the view
 * can be created in code or inflated from layout XML.
 */
using Android.Content;
using Android.Util;
using Android.Widget;
using JetBrains.Annotations;

namespace LanvoBex.Mobile.Droid.Camera
{
    public class ZoomLayout : FrameLayout
    {
        public ZoomLayout([NotNull] Context context) : base(context)
        {
        }

        public ZoomLayout([NotNull] Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ZoomLayout([NotNull] Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs,
            defStyleAttr)
        {
        }

        public ZoomLayout([NotNull] Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context,
            attrs, defStyleAttr, defStyleRes)
        {
        }
    }
}
