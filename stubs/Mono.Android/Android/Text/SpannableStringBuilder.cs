// Stand-in for Android.Text.SpannableStringBuilder and Android.Text.Style.AbsoluteSizeSpan: text with styles over
// ranges of it (the text screen shows the text; the styles are kept).
using System.Collections.Generic;

namespace Android.Text
{
    public enum SpanTypes
    {
        ExclusiveExclusive = 33,
        InclusiveExclusive = 17
    }

    public class SpannableStringBuilder : Java.Lang.Object, Java.Lang.ICharSequence
    {
        private string _text;

        public SpannableStringBuilder() : this(string.Empty)
        {
        }

        public SpannableStringBuilder(string text) : base(text ?? string.Empty)
        {
            _text = text ?? string.Empty;
        }

        /// <summary>Adds text at the end (the spans set so far keep their ranges).</summary>
        public SpannableStringBuilder Append(string text)
        {
            _text += text ?? string.Empty;
            return this;
        }

        internal List<(Java.Lang.Object What, int Start, int End)> Spans { get; } = new List<(Java.Lang.Object, int, int)>();

        public int Length() => _text.Length;

        public void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags)
        {
            if (start < 0 || end > _text.Length || start > end)
                throw new System.IndexOutOfRangeException($"setSpan ({start} ... {end}) ends beyond length {_text.Length}");
            Spans.Add((what, start, end));
        }

        public override string ToString() => _text;
    }
}

namespace Android.Text.Style
{
    public class AbsoluteSizeSpan : Java.Lang.Object
    {
        public AbsoluteSizeSpan(int size) : this(size, false)
        {
        }

        public AbsoluteSizeSpan(int size, bool dip)
        {
            Size = size;
            Dip = dip;
        }

        public int Size { get; }

        public bool Dip { get; }
    }
}
