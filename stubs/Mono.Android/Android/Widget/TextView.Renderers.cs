// Stand-in for more of Android.Widget.TextView (what the app's text renderers set on it): its minimum
// size and line limits, single-line and marquee settings and font padding (kept on the view).
namespace Android.Widget
{
    public partial class TextView
    {
        public int MinWidth { get; private set; }

        public int MinHeight { get; private set; }

        public int MaxLines { get; private set; } = int.MaxValue;

        public bool IsSingleLine { get; private set; }

        public int MarqueeRepeatLimit { get; private set; } = 3;

        public bool IncludeFontPadding { get; private set; } = true;

        public void SetMinWidth(int minPixels) => MinWidth = minPixels;

        public void SetMinHeight(int minPixels) => MinHeight = minPixels;

        public virtual void SetMaxLines(int maxLines) => MaxLines = maxLines;

        public void SetSingleLine(bool singleLine)
        {
            IsSingleLine = singleLine;
            MaxLines = singleLine ? 1 : int.MaxValue;
        }

        public void SetMarqueeRepeatLimit(int marqueeLimit) => MarqueeRepeatLimit = marqueeLimit;

        public void SetIncludeFontPadding(bool includePad) => IncludeFontPadding = includePad;
    }
}
