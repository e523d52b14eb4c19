// Stand-in for more of Android.Widget: FrameLayout's other constructors and its layout parameters (a gravity), a
// TextView's styled text, and ProgressBar (a spinner while something loads).
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public partial class FrameLayout
    {
        protected FrameLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public FrameLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        public FrameLayout(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr)
        {
        }

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height)
            {
            }

            public LayoutParams(int width, int height, GravityFlags gravity) : base(width, height)
            {
                Gravity = gravity;
            }

            public GravityFlags Gravity { get; set; }
        }
    }

    public partial class TextView
    {
        /// <summary>The text with its styles (a styled text keeps its spans).</summary>
        public Java.Lang.ICharSequence TextFormatted
        {
            get => Formatted ?? (Text == null ? null : new Java.Lang.String(Text));
            set
            {
                Formatted = value;
                Text = value?.ToString();
                Invalidate();
            }
        }

        private Java.Lang.ICharSequence Formatted { get; set; }

        /// <summary>Where the text sits in the view (top by default; bottom puts its last line at the bottom).</summary>
        public GravityFlags Gravity { get; set; } = GravityFlags.Top | GravityFlags.Start;

        /// <summary>The text size in pixels (14 sp at the screen's density by default).</summary>
        public float TextSize { get; set; } = 14 * 3;

        public void SetGravity(GravityFlags gravity)
        {
            Gravity = gravity;
            Invalidate();
        }

        /// <summary>The text's look from its layout: android:gravity, android:textColor, android:textSize (px/dp/sp).</summary>
        internal void ApplyStyle(IAttributeSet attrs)
        {
            var gravity = attrs.GetAttributeValue(XmlAttributeSet.AndroidNamespace, "gravity");
            if (gravity != null)
            {
                var flags = GravityFlags.NoGravity;
                foreach (var part in gravity.Split('|'))
                    if (Enum.TryParse<GravityFlags>(part.Replace("_", ""), true, out var flag)) flags |= flag;
                Gravity = flags;
            }
            var color = attrs.GetAttributeValue(XmlAttributeSet.AndroidNamespace, "textColor");
            if (color != null && color.StartsWith("#"))
            {
                var argb = Convert.ToUInt32(color.Substring(1), 16);
                if (color.Length == 7) argb |= 0xff000000;
                SetTextColor(Android.Graphics.Color.FromArgb(unchecked((int)argb)));
            }
            var size = attrs.GetAttributeValue(XmlAttributeSet.AndroidNamespace, "textSize");
            if (size != null)
            {
                var unit = size.EndsWith("px") ? ComplexUnitType.Px : size.EndsWith("dp") || size.EndsWith("dip") ? ComplexUnitType.Dip : ComplexUnitType.Sp;
                if (float.TryParse(size.TrimEnd('p', 'x', 'd', 'i', 's'), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var value))
                    TextSize = TypedValue.ApplyDimension(unit, value, (Context?.Resources ?? Android.Content.Res.Resources.System).DisplayMetrics);
            }
        }

        /// <summary>Draws the text line by line in its colour; a line's size is that of its AbsoluteSizeSpan, if it has
        /// one, else the view's text size.</summary>
        protected override void OnDraw(Android.Graphics.Canvas canvas)
        {
            base.OnDraw(canvas);
            var text = Text;
            if (string.IsNullOrEmpty(text)) return;
            var lines = new System.Collections.Generic.List<(string Text, float Size)>();
            var offset = 0;
            foreach (var line in text.Split('\n'))
            {
                lines.Add((line, SizeAt(offset)));
                offset += line.Length + 1;
            }
            var height = 0f;
            foreach (var line in lines) height += line.Size * 1.2f;
            var y = (Gravity & GravityFlags.Bottom) == GravityFlags.Bottom && (Gravity & GravityFlags.Top) != GravityFlags.Top
                ? Height - PaddingBottom - height
                : PaddingTop;
            using (var paint = new Android.Graphics.Paint { Color = CurrentTextColor })
            {
                foreach (var line in lines)
                {
                    paint.TextSize = line.Size;
                    y += line.Size;
                    canvas.DrawText(line.Text, PaddingLeft, y, paint);
                    y += line.Size * 0.2f;
                }
            }
        }

        /// <summary>The text size at a position of the text: its AbsoluteSizeSpan's (in a styled text), else the view's.</summary>
        private float SizeAt(int position)
        {
            var spans = (Formatted as Android.Text.SpannableStringBuilder)?.Spans ?? (Formatted as Java.Lang.StringBuilder)?.Spans;
            if (spans != null)
                foreach (var span in spans)
                    if (span.What is Android.Text.Style.AbsoluteSizeSpan size && position >= span.Start && position < span.End)
                        return size.Dip ? TypedValue.ApplyDimension(ComplexUnitType.Dip, size.Size, (Context?.Resources ?? Android.Content.Res.Resources.System).DisplayMetrics) : size.Size;
            return TextSize;
        }
    }

    public class ProgressBar : View
    {
        public ProgressBar(Context context) : base(context)
        {
        }

        public ProgressBar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public bool Indeterminate { get; set; } = true;

        public int Progress { get; set; }
    }
}
