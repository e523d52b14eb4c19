// Stand-in for Android.Text's input types, TextUtils.TruncateAt, ISpannable and TextChangedEventArgs: what kind of
// text a field takes (its keyboard), where a text too long is cut, styled text, and a change of a text.
using System;

namespace Android.Text
{
    [Flags]
    public enum InputTypes
    {
        Null = 0,
        ClassText = 1,
        ClassNumber = 2,
        ClassPhone = 3,
        TextFlagCapCharacters = 4096,
        TextFlagCapWords = 8192,
        TextFlagCapSentences = 16384,
        TextFlagMultiLine = 131072,
        TextVariationPassword = 128
    }

    public static class TextUtils
    {
        public sealed class TruncateAt : Java.Lang.Object
        {
            private TruncateAt(string name) => Name = name;

            public string Name { get; }

            public static TruncateAt Start { get; } = new TruncateAt("START");
            public static TruncateAt Middle { get; } = new TruncateAt("MIDDLE");
            public static TruncateAt End { get; } = new TruncateAt("END");
            public static TruncateAt Marquee { get; } = new TruncateAt("MARQUEE");

            public override string ToString() => Name;
        }

        public static bool IsEmpty(string text) => string.IsNullOrEmpty(text);
    }

    /// <summary>Text whose ranges carry styles (spans).</summary>
    public interface ISpannable : Java.Lang.ICharSequence
    {
        void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags);
    }

    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(string text, int start, int before, int after)
        {
            Text = text;
            Start = start;
            BeforeCount = before;
            AfterCount = after;
        }

        public string Text { get; }

        public int Start { get; }

        public int BeforeCount { get; }

        public int AfterCount { get; }
    }
}
