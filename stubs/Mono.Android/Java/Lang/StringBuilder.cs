// Stand-in for Java.Lang.StringBuilder: text built up piece by piece; a styled piece (a SpannableStringBuilder) keeps
// its styles, moved to where the piece lands.
namespace Java.Lang
{
    public sealed class StringBuilder : Object, ICharSequence
    {
        private readonly System.Text.StringBuilder _text = new System.Text.StringBuilder();

        public StringBuilder Append(string text)
        {
            _text.Append(text);
            return this;
        }

        /// <summary>The styles of the styled pieces, over the ranges of the text they cover.</summary>
        internal System.Collections.Generic.List<(Object What, int Start, int End)> Spans { get; } = new System.Collections.Generic.List<(Object, int, int)>();

        public StringBuilder Append(ICharSequence text)
        {
            var start = _text.Length;
            if (text is Android.Text.SpannableStringBuilder styled)
                foreach (var span in styled.Spans) Spans.Add((span.What, start + span.Start, start + span.End));
            _text.Append(text?.ToString() ?? "null");
            return this;
        }

        public StringBuilder Delete(int start, int end)
        {
            _text.Remove(start, System.Math.Min(end, _text.Length) - start);
            return this;
        }

        public int Length() => _text.Length;

        public override string ToString() => _text.ToString();
    }
}
