// Stand-in for Android.Graphics.Drawables (Drawable, BitmapDrawable, ColorDrawable): something that can be drawn
// on a canvas within its bounds: a picture, or a colour.
namespace Android.Graphics.Drawables
{
    public abstract class Drawable : Java.Lang.Object
    {
        public Rect Bounds { get; set; } = new Rect();

        public virtual int IntrinsicWidth => -1;

        public virtual int IntrinsicHeight => -1;

        public void SetBounds(int left, int top, int right, int bottom) => Bounds = new Rect(left, top, right, bottom);

        public abstract void Draw(Canvas canvas);
    }

    public class BitmapDrawable : Drawable
    {
        public BitmapDrawable(Android.Content.Res.Resources res, Bitmap bitmap)
        {
            Bitmap = bitmap;
        }

        public Bitmap Bitmap { get; }

        public override int IntrinsicWidth => Bitmap?.Width ?? -1;

        public override int IntrinsicHeight => Bitmap?.Height ?? -1;

        public override void Draw(Canvas canvas)
        {
            if (Bitmap == null) return;
            var matrix = new Matrix();
            matrix.SetRectToRect(new RectF(0, 0, Bitmap.Width, Bitmap.Height), new RectF(Bounds.Left, Bounds.Top, Bounds.Right, Bounds.Bottom), Matrix.ScaleToFit.Fill);
            canvas.DrawBitmap(Bitmap, matrix, null);
        }
    }

    public class ColorDrawable : Drawable
    {
        public ColorDrawable(Color color)
        {
            Color = color;
        }

        public Color Color { get; set; }

        public override void Draw(Canvas canvas)
        {
            using (var paint = new Paint { Color = Color })
                canvas.DrawRect(Bounds.Left, Bounds.Top, Bounds.Right, Bounds.Bottom, paint);
        }
    }
}
