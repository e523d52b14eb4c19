// Stand-in for Android.Text.TextPaint: the paint a text is drawn with, with the background colour behind the text.
namespace Android.Text
{
    public class TextPaint : Android.Graphics.Paint
    {
        public int BgColor { get; set; }
    }
}
