// Stand-in for Android.Widget.ImageView and ImageButton: a view that shows a picture (a drawable), scaled as its
// scale type says. Setting a bitmap, a drawable, a file uri (decoded with Skia) or a resource shows it; the view is
// drawn again. An ImageButton is an image view that is clicked.
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public partial class ImageView : View
    {
        public ImageView(Context context) : base(context)
        {
        }

        public ImageView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ImageView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        private ScaleType _scaleType = ScaleType.FitCenter;
        private Matrix _imageMatrix = new Matrix();

        public Drawable Drawable { get; private set; }

        public virtual Matrix ImageMatrix
        {
            get => _imageMatrix;
        }

        public void SetImageMatrix(Matrix matrix)
        {
            _imageMatrix = matrix ?? new Matrix();
            Invalidate();
        }

        public virtual void SetScaleType(ScaleType scaleType)
        {
            _scaleType = scaleType;
            Invalidate();
        }

        public virtual ScaleType GetScaleType() => _scaleType;

        public virtual void SetImageDrawable(Drawable drawable)
        {
            Drawable = drawable;
            Invalidate();
        }

        public virtual void SetImageBitmap(Bitmap bm) => SetImageDrawable(bm == null ? null : new BitmapDrawable(Context?.Resources, bm));

        /// <summary>A resource picture: the device carries no drawables, so the view keeps the id and shows none.</summary>
        public virtual void SetImageResource(int resId)
        {
            ImageResource = resId;
            SetImageDrawable(null);
        }

        public int ImageResource { get; private set; }

        public virtual void SetImageURI(Android.Net.Uri uri)
        {
            var path = uri?.Path ?? uri?.ToString();
            SetImageBitmap(path == null ? null : BitmapFactory.DecodeFile(path, null));
        }

        /// <summary>Places the view (as Layout does); true when its place changed.</summary>
        protected virtual bool SetFrame(int l, int t, int r, int b)
        {
            var changed = l != Left || t != Top || r != Right || b != Bottom;
            Layout(l, t, r, b);
            return changed;
        }

        protected override void OnDraw(Canvas canvas)
        {
            var drawable = Drawable;
            if (drawable == null) return;
            if (_scaleType == ScaleType.Matrix && drawable is BitmapDrawable picture && picture.Bitmap != null)
            {
                canvas.DrawBitmap(picture.Bitmap, ImageMatrix, null);
                return;
            }
            if (drawable.IntrinsicWidth <= 0 || drawable.IntrinsicHeight <= 0)
            {
                drawable.SetBounds(0, 0, Width, Height);
            }
            else
            {
                var fit = new Matrix();
                fit.SetRectToRect(new RectF(0, 0, drawable.IntrinsicWidth, drawable.IntrinsicHeight), new RectF(0, 0, Width, Height),
                    _scaleType == ScaleType.FitXy ? Matrix.ScaleToFit.Fill : Matrix.ScaleToFit.Center);
                var bounds = new RectF(0, 0, drawable.IntrinsicWidth, drawable.IntrinsicHeight);
                fit.MapRect(bounds);
                drawable.SetBounds((int)bounds.Left, (int)bounds.Top, (int)bounds.Right, (int)bounds.Bottom);
            }
            drawable.Draw(canvas);
        }

        /// <summary>How the picture is fitted into the view.</summary>
        public sealed class ScaleType : Java.Lang.Object
        {
            private ScaleType(string name) => Name = name;

            public string Name { get; }

            public static ScaleType Matrix { get; } = new ScaleType("MATRIX");
            public static ScaleType FitXy { get; } = new ScaleType("FIT_XY");
            public static ScaleType FitStart { get; } = new ScaleType("FIT_START");
            public static ScaleType FitCenter { get; } = new ScaleType("FIT_CENTER");
            public static ScaleType FitEnd { get; } = new ScaleType("FIT_END");
            public static ScaleType Center { get; } = new ScaleType("CENTER");
            public static ScaleType CenterCrop { get; } = new ScaleType("CENTER_CROP");
            public static ScaleType CenterInside { get; } = new ScaleType("CENTER_INSIDE");

            public override string ToString() => Name;
        }
    }

    public class ImageButton : ImageView
    {
        public ImageButton(Context context) : base(context)
        {
        }

        public ImageButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
