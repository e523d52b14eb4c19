// Stand-in for Java.Lang.String and Java.Lang.ICharSequence: a Java string, and the text interface that strings and
// styled text (Android.Text.SpannableStringBuilder) share.
namespace Java.Lang
{
    public interface ICharSequence
    {
        int Length();

        string ToString();
    }

    public sealed class String : Object, ICharSequence
    {
        public String(string value) : base(value ?? string.Empty)
        {
        }

        public int Length() => ((string)Value).Length;
    }
}
