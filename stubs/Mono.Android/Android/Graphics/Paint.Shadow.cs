// Stand-in for Android.Graphics.Paint's shadow layer: what the paint draws gets a blurred shadow, offset by (dx, dy),
// in the shadow's color (drawn with SkiaSharp's drop shadow).
using SkiaSharp;

namespace Android.Graphics
{
    public partial class Paint
    {
        public void SetShadowLayer(float radius, float dx, float dy, Color shadowColor) =>
            _paint.ImageFilter = radius <= 0 ? null : SKImageFilter.CreateDropShadow(dx, dy, radius / 2, radius / 2, shadowColor.ToSk());

        public void ClearShadowLayer() => _paint.ImageFilter = null;
    }
}
