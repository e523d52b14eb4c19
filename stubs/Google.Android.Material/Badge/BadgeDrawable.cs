// Stand-in for Google.Android.Material.Badge (BadgeDrawable, BadgeUtils): a small count shown over a view's corner.
// A count longer than the maximum number of characters is shortened with "+" (e.g. 150 shows as "99+").
using Android.Content;
using Android.Graphics;
using Android.Views;

namespace Google.Android.Material.Badge
{
    public class BadgeDrawable : global::Android.Graphics.Drawables.Drawable
    {
        private BadgeDrawable(Context context)
        {
            Context = context;
        }

        public Context Context { get; }

        public static BadgeDrawable Create(Context context) => new BadgeDrawable(context);

        public int MaxCharacterCount { get; set; } = 4;

        public int Number { get; set; }

        /// <summary>The badge's colour (packed ARGB).</summary>
        public int BackgroundColor { get; set; } = unchecked((int)0xFFF44336);

        /// <summary>The colour of the badge's text (packed ARGB).</summary>
        public int BadgeTextColor { get; set; } = unchecked((int)0xFFFFFFFF);

        public bool IsVisible { get; private set; } = true;

        /// <summary>The view the badge is shown on.</summary>
        public View AnchorView { get; internal set; }

        /// <summary>The text the badge shows: the number, shortened to the maximum number of characters.</summary>
        public string Text
        {
            get
            {
                var text = Number.ToString();
                if (MaxCharacterCount <= 1 || text.Length < MaxCharacterCount) return text;
                return new string('9', MaxCharacterCount - 2) + "+";
            }
        }

        public bool SetVisible(bool visible)
        {
            var changed = IsVisible != visible;
            IsVisible = visible;
            return changed;
        }

        public override void Draw(Canvas canvas)
        {
            if (!IsVisible) return;
            using (var paint = new Paint { Color = Color.FromArgb(BackgroundColor) })
                canvas.DrawRect(Bounds.Left, Bounds.Top, Bounds.Right, Bounds.Bottom, paint);
        }
    }

    public static class BadgeUtils
    {
        public static void AttachBadgeDrawable(BadgeDrawable badgeDrawable, View anchor)
        {
            badgeDrawable.AnchorView = anchor;
            anchor.Invalidate();
        }
    }
}
