/*
 * Hosts two text views over a camera area and fills them with watermark lines: items whose Area is
 * MajorIndicator go to the top view and every other item to the bottom view. Each item's text
 * keeps its own sp size. Redraws are triggered by layout, by changes to the watermark collection,
 * by the SurfaceArrival flag and by the orientation listener. The listener also rotates the whole
 * view in 90° steps and requests a new layout. OnMeasure then fits a 3:4 box and swaps its sides
 * when the rotation is 90 or 270.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;

using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Text;
using Android.Text.Style;
using Android.Util;
using Android.Views;
using Android.Widget;
using JetBrains.Annotations;
using LanvoBex.Mobile.Core.Shared;
using AView = Android.Views.View;


namespace LanvoBex.Mobile.Droid.Camera
{
    /// <summary>
    /// 水印
    /// </summary>
    [Register("lanvobex.mobile.droid.Camera.WatermarkTextureView")]
    public class WatermarkTextureView : FrameLayout
    {
        IEnumerable<WatermarkerInfo> _watermarkerInfos;
        RotationListenable _rotationListenable;

        TextView topMarkerView;
        TextView bottomMarkerView;
        View drawView;

        /// <summary>
        /// DrawWaterMark does nothing while this is false, even if a size and watermark items are
        /// present.
        /// </summary>
        bool _surfaceArrival;

        /// <summary>
        /// Width-to-height ratio (3:4) that OnMeasure uses to derive the long side from the short
        /// side.
        /// </summary>
        const float FixedAspectRatio = 0.75f;


        protected WatermarkTextureView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public WatermarkTextureView([NotNull] Context context) : base(context) { Init(); }
        public WatermarkTextureView([NotNull] Context context, IAttributeSet attrs) : base(context, attrs) { Init(); }
        public WatermarkTextureView([NotNull] Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { Init(); }
        public WatermarkTextureView([NotNull] Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { Init(); }

        private void Init()
        {
            // The setter calls DrawWaterMark before the text views below exist. This is harmless
            // because WatermarkerInfos is still null, so DrawWaterMark returns at its first check.
            SurfaceArrival = true;
            _rotationListenable = new RotationListenable(this.Context, this);

            drawView = Inflate(this.Context, Resource.Layout.WatermarkView, this);
            topMarkerView = drawView.FindViewById<TextView>(Resource.Id.topMarkerView);
            bottomMarkerView = drawView.FindViewById<TextView>(Resource.Id.bottomMarkerView);
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            // Only exact sizes from both specs are reshaped. Other measure modes go to the base
            // unchanged.
            if ((MeasureSpecMode)MeasureSpec.GetMode(widthMeasureSpec) == MeasureSpecMode.Exactly &&
                (MeasureSpecMode)MeasureSpec.GetMode(heightMeasureSpec) == MeasureSpecMode.Exactly)
            {
                int width = MeasureSpec.GetSize(widthMeasureSpec);
                int height = MeasureSpec.GetSize(heightMeasureSpec);

                if (width > 0 && height > 0)
                {

                    // Worked example: exact 1080x1920 is portrait, so height becomes 1080 / 0.75 =
                    // 1440 and the size is 1080x1440. Exact 1920x1080 gives a width of 1080 / 0.75
                    // = 1440, so the size is 1440x1080.
                    if (width > height)
                    {
                        width = (int)(height / FixedAspectRatio);
                    }
                    else
                    {
                        height = (int)(width / FixedAspectRatio);
                    }

                    // While the listener has rotated this view by 90 or 270 degrees, the sides are
                    // swapped so the box still fits after the turn. For example, 1080x1440 becomes
                    // 1440x1080.
                    if (_rotationListenable.Is90Or270)
                    {
                        var w = height;
                        height = width;
                        width = w;
                    }

                    widthMeasureSpec = MeasureSpec.MakeMeasureSpec(width, MeasureSpecMode.Exactly);
                    heightMeasureSpec = MeasureSpec.MakeMeasureSpec(height, MeasureSpecMode.Exactly);
                }
            }

            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
        }

        protected override void OnLayout(bool changed, int left, int top, int right, int bottom)
        {
            base.OnLayout(changed, left, top, right, bottom);

            // The text is rebuilt after every layout because IsLayoutValid depends on the size
            // that layout has just assigned.
            DrawWaterMark();
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            // The orientation listener only reports changes between attach and detach.
            _rotationListenable.Enable();
        }

        protected override void OnDetachedFromWindow()
        {
            base.OnDetachedFromWindow();
            _rotationListenable.Disable();
        }

        bool IsLayoutValid => Width > 0 && Height > 0 && SurfaceArrival;

        public IEnumerable<WatermarkerInfo> WatermarkerInfos
        {
            // The handler is moved from the old collection to the new one, so edits to a
            // collection that has been replaced no longer trigger redraws.
            get => _watermarkerInfos; set
            {
                if (_watermarkerInfos is INotifyCollectionChanged observableCollection)
                {
                    observableCollection.CollectionChanged -= OnWaterMarkerChanged;
                }

                if (value is INotifyCollectionChanged coll)
                {
                    coll.CollectionChanged += OnWaterMarkerChanged;
                }

                _watermarkerInfos = value;

                if (WatermarkerInfos != null)
                {
                    DrawWaterMark();
                }
            }
        }

        internal bool SurfaceArrival
        {
            get => _surfaceArrival; set
            {
                _surfaceArrival = value;
                DrawWaterMark();
            }
        }

        private void OnWaterMarkerChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            DrawWaterMark();
        }

        internal async void DrawWaterMark()
        {
            // Returns early on a null or empty collection, on a zero width or height, or before
            // the surface has arrived. In these cases the text views keep their previous text.
            if (WatermarkerInfos == null || !WatermarkerInfos.Any() || !IsLayoutValid)
            {
                return;
            }

            var orderWatermarker = WatermarkerInfos.OrderBy(w => w.Sort).ToArray();

            var topArray = orderWatermarker.Where(w => w.Area == WatermarkerArea.MajorIndicator).ToArray();
            // Except yields a set difference, so duplicate items in the bottom group appear only
            // once. The Sort order from orderWatermarker is kept.
            var bottomArray = orderWatermarker.Except(topArray).ToArray();

            topMarkerView.TextFormatted = GenerateMarkerText(topArray);
            bottomMarkerView.TextFormatted = GenerateMarkerText(bottomArray);
        }

        Task MeasureAsync(int width, int height) => Task.Run(() => drawView.Measure(MeasureSpec.MakeMeasureSpec(width, MeasureSpecMode.Exactly), MeasureSpec.MakeMeasureSpec(height, MeasureSpecMode.Exactly)));


        /// <summary>
        /// Builds one multi-line string in which each non-empty item's text is a separate line with
        /// its own absolute size. Empty input yields an empty builder.
        /// </summary>
        private Java.Lang.StringBuilder GenerateMarkerText(IEnumerable<WatermarkerInfo> watermarkerInfos)
        {
            var builder = new Java.Lang.StringBuilder();

            foreach (var item in watermarkerInfos)
            {
                if (string.IsNullOrEmpty(item.Text))
                {
                    continue;
                }

                // Converts the item's size from sp to pixels with the display metrics. For
                // example, 14 sp on a display that scales sp by 3 becomes 42 px.
                var textSize = (int)TypedValue.ApplyDimension(ComplexUnitType.Sp, item.TextSize, Resources.DisplayMetrics);
                var spanStr = new SpannableStringBuilder(item.Text);
                spanStr.SetSpan(new AbsoluteSizeSpan(textSize), 0, spanStr.Length(), SpanTypes.ExclusiveExclusive);
                builder.Append(spanStr!).Append("\n");
            }

            if (builder.Length() > 0)
            {
                // Removes the single trailing newline, so the last line is not followed by a blank
                // line.
                builder.Delete(builder.Length() - 1, builder.Length());
            }

            return builder;
        }
    }

    class RotationListenable : OrientationEventListener
    {
        WatermarkTextureView _watermarkTextureView;
        public RotationListenable(Context context, WatermarkTextureView watermarkTextureView) : base(context)
        {
            _watermarkTextureView = watermarkTextureView;
        }

        internal int RotateDegrees { get; private set; }
        /// <summary>
        /// Converts the sensor angle to a view rotation in 90° steps. Angles in (45,135] give 270,
        /// (135,225] give 180 and (225,315] give 90. Anything else gives 0, which includes angles
        /// near 0/360 and the listener's −1 value for an unknown orientation. For example, 100
        /// gives 270.
        /// </summary>
        public override void OnOrientationChanged(int orientation)
        {
            int rotation = 0;

            if (orientation > 45 && orientation <= 135)
            {
                rotation = 270;
            }
            else if (orientation > 135 && orientation <= 225)
            {
                rotation = 180;
            }
            else if (orientation > 225 && orientation <= 315)
            {
                rotation = 90;
            }

            // Repeated readings inside the same bucket return here, so the relayout runs only when
            // the bucket changes.
            if (rotation == (int)_watermarkTextureView.Rotation)
            {
                return;
            }
            // RotateDegrees has to be updated before RequestLayout, because the OnMeasure pass
            // that follows reads Is90Or270 to decide on the side swap.
            RotateDegrees = rotation;
            _watermarkTextureView.DrawWaterMark();
            _watermarkTextureView.Rotation = rotation;
            _watermarkTextureView.RequestLayout();
        }

        static readonly RectF NormalizedRect = new RectF(-1, -1, 1, 1);
        static Matrix Rotate(int rotation, RectF source)
        {
            var matrix = new Matrix();
            var matrix2 = new Matrix();
            matrix.SetRectToRect(source, NormalizedRect, Matrix.ScaleToFit.Fill);
            matrix.PostRotate(rotation);
            matrix2.SetRectToRect(NormalizedRect, source, Matrix.ScaleToFit.Fill);
            matrix.PostConcat(matrix2);

            return matrix2;
        }

        public bool Is90Or270 => RotateDegrees == 90 || RotateDegrees == 270;
    }


    class SurfaceArriveListener : Java.Lang.Object, TextureView.ISurfaceTextureListener
    {
        WatermarkTextureView _textureView;

        internal SurfaceArriveListener(WatermarkTextureView textureView)
        {
            _textureView = textureView;
        }

        /// <summary>
        /// Marks the surface as present, which lets DrawWaterMark fill in the text.
        /// </summary>
        public void OnSurfaceTextureAvailable(SurfaceTexture surface, int width, int height)
        {
            _textureView.SurfaceArrival = true;
        }

        public bool OnSurfaceTextureDestroyed(SurfaceTexture surface)
        {
            return true;
        }

        public void OnSurfaceTextureSizeChanged(SurfaceTexture surface, int width, int height)
        {
        }

        public void OnSurfaceTextureUpdated(SurfaceTexture surface)
        {
        }
    }
}
