// Stand-in for Android.Graphics.Drawables.GradientDrawable: a shape (rectangle, oval ...) filled with a colour; it
// draws its fill over its bounds (plainly, as a rectangle).
using Android.Graphics;

namespace Android.Graphics.Drawables
{
    public enum ShapeType
    {
        Rectangle = 0,
        Oval = 1,
        Line = 2,
        Ring = 3
    }

    public class GradientDrawable : Drawable
    {
        public ShapeType Shape { get; private set; } = ShapeType.Rectangle;

        public Color Color { get; private set; } = Color.Transparent;

        public float CornerRadius { get; private set; }

        public void SetShape(ShapeType shape) => Shape = shape;

        public void SetColor(int argb) => Color = new Color(argb);

        public void SetCornerRadius(float radius) => CornerRadius = radius;

        public override void Draw(Canvas canvas)
        {
            using var paint = new Paint { Color = Color };
            canvas.DrawRect(Bounds.Left, Bounds.Top, Bounds.Right, Bounds.Bottom, paint);
        }
    }
}
