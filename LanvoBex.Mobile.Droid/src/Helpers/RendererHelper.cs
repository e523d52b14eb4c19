/*
 * Density and system bar helpers for renderers. They convert between dp and pixels and read the
 * status and navigation bar heights from framework dimension resources.
 */
using Android.Content;
using Java.Lang;

namespace LanvoBex.Mobile.Droid.Helpers
{
    public static class RendererHelper
    {
        public static float ConvertToPixel(Context context,float valueInDp)
        {
            var metric = context.Resources.DisplayMetrics;
            // Scales by the display density; for example, 10 dp on a 2.0-density screen gives 20
            // px.
            return Android.Util.TypedValue.ApplyDimension(Android.Util.ComplexUnitType.Dip, valueInDp, metric);
        }

        public static float ConvertToDp(Context context, float valueInPixel)
        {
            if (context == null)
                return valueInPixel;

            var metric = context.Resources.DisplayMetrics;
            // Divides by density dpi over 160; for example, 48 px at 480 dpi gives 48 / 3 = 16 dp.
            // A null context returns the pixel value unchanged.
            return valueInPixel / ((int)metric.DensityDpi / 160f);
        }

        public static float GetStatusBarHeight(this Context? context)
        {
            if (context != null)
            {
                // Looks up the framework dimen by name and returns its size in pixels. A null
                // context or a missing resource returns 0.
                int resourceId = context.ApplicationContext.Resources.GetIdentifier("status_bar_height", "dimen", "android");
                if (resourceId > 0)
                {
                    return context.ApplicationContext.Resources.GetDimension(resourceId);
                }
            }
            return 0;
        }

        public static float GetBottomBarHeight(this Context? context)
        {
            if (context != null)
            {
                // Same lookup as the status bar, using navigation_bar_height.
                int resourceId = context.ApplicationContext.Resources.GetIdentifier("navigation_bar_height", "dimen", "android");
                if (resourceId > 0)
                {
                    return context.ApplicationContext.Resources.GetDimension(resourceId);
                }
            }
            return 0;
        }
    }
}
