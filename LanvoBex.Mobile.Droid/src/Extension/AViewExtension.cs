/*
 * Android view helpers that attach a click delegate, show a numeric Material badge on a view, and
 * scale fixed layout sizes by the system font scale. The badge is kept in the view's own tag.
 * Repeated calls on the same view therefore update one drawable instead of stacking new ones.
 */
using Acr.UserDialogs;
using Android.OS;
using Android.Views;
using Android.Widget;
using Google.Android.Material.Badge;
using LanvoBex.Mobile.Core;
using LanvoBex.Mobile.Core.Converters;
using LanvoBex.Mobile.Droid.Helpers;
using Xamarin.Forms.Platform.Android;
using System;

namespace LanvoBex.Mobile.Droid.Extension
{
    public static class AViewExtension
    {
        public static void SetClickListener(this View view, Action<View> a)
        {
            // The delegate is wrapped in a Java-side listener object, which replaces any listener
            // already set on the view.
            view.SetOnClickListener(new ActionClickListener(a));
        }

        public static void SetBadge(this View view, int number, bool clearIfZero = true)
        {
            // The tag under Resource.Id.badge holds the drawable from an earlier call, so only the
            // first call creates and attaches one.
            var badge = view.GetTag(Resource.Id.badge) as BadgeDrawable;
            if (badge == null)
            {
                badge = BadgeDrawable.Create(view.Context);
                // With three characters the badge shows at most two digits plus "+"; for example,
                // 150 is displayed as 99+.
                badge.MaxCharacterCount = 3;
                view.SetTag(Resource.Id.badge, badge);

                global::Google.Android.Material.Badge.BadgeUtils.AttachBadgeDrawable(badge, view);
            }

            badge.Number = number;
            // Zero or negative numbers hide the badge unless clearIfZero is false; for example,
            // number 0 with the default stays hidden.
            badge.SetVisible(number > 0 || !clearIfZero);
        }

        /// <summary>
        /// 应用程序字体大小发生变化后，调整应用程序页面控件大小
        /// </summary>
        public static void AutoScaleSizeWithFontScaling(this View view)
        {
            if (view == null) return;
            if (view.LayoutParameters == null) return;
            // MATCH_PARENT and WRAP_CONTENT are negative, so only fixed pixel sizes are scaled.
            // Each call multiplies again, so two calls at 1.3 give 169% of the original size.
            if (view.LayoutParameters.Height <= 0 && view.LayoutParameters.Width <= 0) return;

            var scale = view.Context?.Resources?.Configuration?.FontScale;

            if (scale == null) return;

            var layoutParams = view.LayoutParameters;

            // For example, a 100 px height at font scale 1.3 becomes 130 px; the cast drops any
            // fraction.
            if (layoutParams.Height > 0)
                layoutParams.Height = (int)(layoutParams.Height * scale.Value);
            if (layoutParams.Width > 0)
                layoutParams.Width = (int)(layoutParams.Width * scale.Value);
        }
    }
}
