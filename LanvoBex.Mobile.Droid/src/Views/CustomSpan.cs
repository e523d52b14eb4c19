/*
 * A text span that sets the foreground color, text size and background color on the paint when
 * text is drawn. The parcel constructor reads size and background in the same order that
 * WriteToParcel writes them after the base fields, so the two must change together.
 */
using Android.OS;
using Android.Runtime;
using Android.Text.Style;
using Android.Text;
using Android.Graphics;

namespace LanvoBex.Mobile.Droid.Views
{
    class CustomSpan : ForegroundColorSpan
    {
        private float _size;
        private Color _background;

        public CustomSpan(float size, Color background, Color color) : base(color)
        {
            _size = size;
            _background = background;
        }

        public CustomSpan(Parcel src) : base(src)
        {
            _size = src.ReadFloat();
            _background = new Color(src.ReadInt());
        }

        public override void WriteToParcel(Parcel dest, [GeneratedEnum] ParcelableWriteFlags flags)
        {
            base.WriteToParcel(dest, flags);

            dest.WriteFloat(_size);
            dest.WriteInt(_background);
        }

        public override void UpdateDrawState(TextPaint textPaint)
        {
            base.UpdateDrawState(textPaint);

            // The size is applied to the paint directly, in pixels.
            textPaint.TextSize = _size;
            textPaint.BgColor = _background;
        }
    }
}
