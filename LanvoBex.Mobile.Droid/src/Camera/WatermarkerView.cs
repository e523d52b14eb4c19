/*
 * Draws watermarks directly on a canvas. A solid vertical bar sits near the top-left with the
 * major lines to its right, and a translucent strip along the bottom edge holds the detail lines.
 * Items are added, removed or replaced under _drawLock and each change requests a layout. OnLayout
 * then converts the items via ToNative and computes the bar and strip rectangles, and OnDraw
 * paints them under the same lock. CompoundWatermark repeats that layout scaled to a photo's size
 * and paints into the photo bitmap itself. ViewPort can fix the measured size regardless of the
 * parent's specs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using LanvoBex.Mobile.Core.Shared;
using LanvoBex.Mobile.Droid.Extension;

namespace LanvoBex.Mobile.Droid.Camera
{
    [Register("lanvobex.mobile.droid.Camera.WatermarkerView")]
    public class WatermarkerView : View
    {
        /// <summary>
        /// Source items in insertion order. Every change and every pass that reads it takes
        /// _drawLock.
        /// </summary>
        private List<WatermarkerInfo> WatermarkerInfos { get; } = new List<WatermarkerInfo>();

        /// <summary>
        /// Shared between UI-thread drawing and layout and the thread-pool call in
        /// CompoundWatermarkAsync. Both also mutate the same Paint objects.
        /// </summary>
        private readonly object _drawLock = new object();

        #region 绘画

        /// <summary>
        /// Results of the last on-screen Split. They are lazy queries, so each Count, Sum or
        /// foreach over them rereads WatermarkerInfos and runs ToNative again. They are null until
        /// a layout happens with a non-zero width and at least one item.
        /// </summary>
        IEnumerable<WartermarkerInfo> _majors;
        IEnumerable<WartermarkerInfo> _details;

        /// <summary>
        /// Single text paint used for every line. DrawMajor and DrawDetail change its size, color
        /// and flags per item.
        /// </summary>
        Paint _warterPaint;
        private int _lastWidth;

        #region 正文

        Paint _indicatorPaint;
        Paint _detailBgPaint;
        #endregion

        public int PaddingH { get; set; }
        public int PaddingW { get; set; }

        #region private
        private Color _mainIndicatorColor;
        private Color _detailBgColor;
        #endregion

        public Color MainIndicatorColor
        {
            get => _mainIndicatorColor; set
            {
                _mainIndicatorColor = value;
                Invalidate();
            }
        }

        public Color DetailBgColor
        {
            get => _detailBgColor; set
            {
                _detailBgColor = value;
                Invalidate();
            }
        }



        RectF _indicatorRect;
        RectF _detailRect;

        float _majorX;
        float _marjorY;
        float _detailX;
        float _detailY;
        float _detailPaddingH;

        int _majorLineSpacing;
        int _detailLineSpacing;

        #endregion

        #region ViewPort

        private int _viewportWidth;
        private int _viewportHeight;

        #endregion

        protected WatermarkerView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
        public WatermarkerView(Context context) : base(context)
        {
            Init();
        }
        public WatermarkerView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Init();
        }
        public WatermarkerView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            Init();
        }
        public WatermarkerView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            Init();
        }

        private void Init()
        {
            MainIndicatorColor = Color.White;
            // Dark gray with alpha 80 of 255, so the strip stays translucent over the picture. The
            // field is set directly, so Invalidate is not called here.
            _detailBgColor = new Color(24, 24, 24, 80);
            _indicatorRect = new RectF();
            _detailRect = new RectF();

            // Worked example at density 2: PaddingH = 16 px and PaddingW = 12 px. The bar spans x
            // 32 to 48 with its top at 64, so _majorX = 48 + 12 = 60 and _marjorY = 64 + 16 = 80.
            PaddingH = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, 8, Resources.DisplayMetrics);
            PaddingW = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, 6, Resources.DisplayMetrics);

            _detailPaddingH = PaddingH;

            var indicatorW = TypedValue.ApplyDimension(ComplexUnitType.Dip, 8, Resources.DisplayMetrics);
            _indicatorRect.Left = TypedValue.ApplyDimension(ComplexUnitType.Dip, 16, Resources.DisplayMetrics);
            _indicatorRect.Right = _indicatorRect.Left + indicatorW;
            _indicatorRect.Top = TypedValue.ApplyDimension(ComplexUnitType.Dip, 32, Resources.DisplayMetrics);

            _majorX = (int)(_indicatorRect.Right + PaddingW);
            _marjorY = (int)(_indicatorRect.Top + PaddingH);
            _detailX = TypedValue.ApplyDimension(ComplexUnitType.Dip, 8, Resources.DisplayMetrics);

            // The detail strip starts at x 0 and Split sets its right edge to the full width.
            _detailRect.Left = 0;

            _majorLineSpacing = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, 4, Resources.DisplayMetrics);
            _detailLineSpacing = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, 2, Resources.DisplayMetrics);

            _warterPaint = new Paint();
            _warterPaint.AntiAlias = true;
            _warterPaint.SetStyle(Paint.Style.Fill);

            _indicatorPaint = new Paint();
            _indicatorPaint.Flags = PaintFlags.AntiAlias;
            _indicatorPaint.Color = MainIndicatorColor;

            _detailBgPaint = new Paint();
            _detailBgPaint.Flags = PaintFlags.AntiAlias;
        }



        /// <summary>
        /// Only stores the size; no layout is requested here. The size takes effect at the next
        /// measure, and only when both values are positive.
        /// </summary>
        public void ViewPort(int w, int h)
        {
            _viewportWidth = w;
            _viewportHeight = h;
        }

        public void AddWatermarker(WatermarkerInfo watermarkerInfo)
        {
            lock (_drawLock) WatermarkerInfos.Add(watermarkerInfo);
            // The layout pass runs OnLayout, which rebuilds the rectangles and line lists from the
            // changed list.
            RequestLayout();
        }

        public void RemoveWatermarker(WatermarkerInfo watermarkerInfo)
        {
            lock (_drawLock) WatermarkerInfos.Remove(watermarkerInfo);
            RequestLayout();
        }

        public void ReplaceWartermarker(IEnumerable<WatermarkerInfo> watermarkerInfo) 
        {
            lock (_drawLock) WatermarkerInfos.Clear();

            // The cached lists are cleared together with the source. Until the requested layout
            // runs, OnDraw draws text and background for nothing and only draws a bar that still
            // has height.
            _majors = null;
            _details = null;

            // A null argument simply leaves the view empty.
            if (watermarkerInfo != null)
            {
                lock (_drawLock) WatermarkerInfos.AddRange(watermarkerInfo);
            }
           
            RequestLayout();
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            if (_viewportWidth > 0 && _viewportHeight > 0)
            {
                // A fixed viewport overrides whatever size the parent offers.
                SetMeasuredDimension(_viewportWidth, _viewportHeight);
                return;
            }

            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
        }

        protected override void OnLayout(bool changed, int left, int top, int right, int bottom)
        {
            base.OnLayout(changed, left, top, right, bottom);
            lock (_drawLock) Split(); 
        }

        void Split()
        {
            // With no width the previous rectangles and line lists are kept.
            if (Width == 0)
            {
                return;
            }

            var splitResult = Split(1, 1);
            _majors = splitResult.majors;
            _details = splitResult.details;


            // With no major items Bottom equals Top, so the bar has zero height and DrawIndicator
            // skips it.
            if (_majors == null || _majors.Count() <= 0)
            {
                // With no major lines, Bottom is set to Top so the bar has zero height.
                _indicatorRect.Bottom = _indicatorRect.Top;
            }
            else
            {
                var majorW = PaddingH * 2;
                // Bar height is 2 × PaddingH plus, for each major item, its TextSize plus line
                // spacing. For example, at density 2 with two items of TextSize 40 and spacing 8,
                // Bottom = 64 + 32 + 96 = 192.
                _indicatorRect.Bottom = _indicatorRect.Top + majorW + _majors.Sum(w => w.TextSize + _majorLineSpacing);
            }

            _detailRect.Right = Width;
            _detailRect.Bottom = Height;

            if (_details == null || _details.Count() <= 0)
            {
                // Without details the strip collapses onto the bottom edge.
                _detailY = Height;
                _detailRect.Top = _detailRect.Bottom;
            }
            else
            {
                // The strip grows upward from the bottom by 2 × padding plus TextSize ×
                // Text.Length + spacing for each item. For example, with Height 1000, padding 16
                // and one item of TextSize 30 with two lines and spacing 4, Top = 1000 − 32 − 64 =
                // 904 and _detailY = 920.
                _detailRect.Top = _detailRect.Bottom - (_detailPaddingH * 2) - _details.Sum(w => w.TextSize * w.Text.Length + _detailLineSpacing);
                _detailY = _detailRect.Top + _detailPaddingH;
            }

            _lastWidth = Width;
        }

        (IEnumerable<WartermarkerInfo> majors, IEnumerable<WartermarkerInfo> details) Split(float textScale, float widthScale)
        {
            if (Width == 0 || WatermarkerInfos == null || !WatermarkerInfos.Any())
            {
                return (null, null);
            }

            // Available line widths passed to ToNative. Major lines start after the bar at
            // _majorX, and detail lines keep a _detailX margin on both sides.
            int marjorWidth = (int)(Width - _majorX);
            int detailWidth = (int)(Width - _detailX * 2);

            // Every item goes through ToNative before filtering, and the filter tests Area on the
            // converted result. OrderBy keeps the Sort order within each group.
            var majors = WatermarkerInfos
                 .OrderBy(w => w.Sort)
                 .Select(w => w.ToNative(_warterPaint, marjorWidth, textScale, widthScale, Resources.DisplayMetrics))
                 .Where(w => w.Area == WatermarkerArea.MajorIndicator);

            var details = WatermarkerInfos
                 .OrderBy(w => w.Sort)
                 .Select(w => w.ToNative(_warterPaint, detailWidth, textScale, widthScale, Resources.DisplayMetrics))
                 .Where(w => w.Area == WatermarkerArea.Detail);

            return (majors, details);
        }

        protected override void OnDraw(Canvas canvas)
        {
            lock (_drawLock) DrawWatermark(canvas);
        }

        private void DrawWatermark(Canvas canvas)
        {
            if (Width <= 0 || Height <= 0)
            {
                return;
            }

            // The color properties are copied into the paints on every draw, so their setters only
            // need to call Invalidate.
            _indicatorPaint.Color = MainIndicatorColor;
            _detailBgPaint.Color = DetailBgColor;

            DrawIndicator(canvas,
                          _indicatorRect,
                          _indicatorPaint);

            DrawMajor(canvas,
                      _majors,
                      _majorX,
                      _marjorY,
                      _majorLineSpacing,
                      _warterPaint);

            DrawDetail(canvas,
                       _detailRect,
                       _details,
                       _detailX,
                       _detailY,
                       _detailLineSpacing,
                       _detailBgPaint,
                       _warterPaint);
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            // Returning false leaves touches unconsumed, so they reach the views underneath.
            return false;
        }

        /// <summary>
        /// This runs on a thread-pool thread and shares the draw paints with the UI-thread OnDraw,
        /// so both take the same lock.
        /// </summary>
        public Task<Bitmap> CompoundWatermarkAsync(Bitmap photo) => Task.Run(() => { lock (_drawLock) return CompoundWatermark(photo); });


        /// <summary>
        /// 复合水印
        /// </summary>
        /// <param name="photo">图片</param>
        /// <returns>复合水印后的图片</returns>
        public Bitmap CompoundWatermark(Bitmap photo)
        {
            // With no items the photo is left untouched and null is returned instead of the
            // bitmap.
            if (WatermarkerInfos == null || !WatermarkerInfos.Any())
            {
                return null;
            }

            // Draws straight into the given bitmap, which therefore has to be mutable. The same
            // instance is returned.
            Canvas canvas = new Canvas(photo);
            float textScale = 1;
            float widthScale = 1;
            float heightScale = 1;

            // Scale factors map view pixels to photo pixels. For example, view 1000x1000 and photo
            // 3000x4000 give widthScale 3 and heightScale 4. textScale takes the smaller value, 3,
            // so the text fits in both directions.
            if (Width != photo.Width ||
                Height != photo.Height)
            {
                widthScale = photo.Width * 1f / Width;
                heightScale = photo.Height * 1f / Height;
                textScale = Math.Min(widthScale, heightScale);
            }

            float majorX = _majorX * textScale;
            float majorY = _marjorY * textScale;

            // Copies of the on-screen rectangles are used so that the scaling does not change what
            // OnDraw paints.
            RectF indicatorRect = new RectF(_indicatorRect);
            indicatorRect.Top *= textScale;
            indicatorRect.Left *= textScale;
            indicatorRect.Right *= textScale;

            RectF detailRect = new RectF(_detailRect);
            detailRect.Left *= textScale;
            detailRect.Right *= textScale;

            float detailX = _detailX * textScale;
            float detailY = 0;


            float paddingH = PaddingH * textScale;
            float detailPaddingH = _detailPaddingH * textScale;
            // The items are converted again with the photo's scales rather than reusing the
            // on-screen _majors and _details.
            var splitResult = Split(textScale, widthScale);
            var majors = splitResult.majors;
            var details = splitResult.details;

            float majorLineSpacing = _majorLineSpacing * textScale;
            float detailLineSpacing = _detailLineSpacing * textScale;

            #region 
            if (majors == null || majors.Count() <= 0)
            {
                indicatorRect.Bottom = indicatorRect.Height();
            }
            else
            {
                var majorW = paddingH * 2;
                indicatorRect.Bottom = indicatorRect.Top + majorW + majors.Sum(w => w.TextSize * w.Text.Length + majorLineSpacing);
            }
            #endregion 

            #region 
            // The strip spans the whole photo width and rests on its bottom edge.
            detailRect.Right = photo.Width;
            detailRect.Bottom = photo.Height;

            if (details == null || details.Count() <= 0)
            {
                // Without details the strip is zero-sized, and DrawDetail returns on the empty
                // list anyway.
                detailY = 0;
                detailRect.Top = 0;
                detailRect.Bottom = 0;
            }
            else
            {
                // Same upward growth as on screen, using the scaled padding and spacing.
                detailRect.Top = detailRect.Bottom - (detailPaddingH * 2) - details.Sum(w => w.TextSize * w.Text.Length + detailLineSpacing);
                detailY = detailRect.Top + detailPaddingH;
            }
            #endregion 
            canvas.Save();

            _indicatorPaint.Color = MainIndicatorColor;
            _detailBgPaint.Color = DetailBgColor;

            DrawIndicator(canvas,
                          indicatorRect,
                          _indicatorPaint);

            DrawMajor(canvas,
                      majors,
                      majorX,
                      majorY,
                      majorLineSpacing,
                      _warterPaint);

            DrawDetail(canvas,
                       detailRect,
                       details,
                       detailX,
                       detailY,
                       detailLineSpacing,
                       _detailBgPaint,
                       _warterPaint);

            canvas.Restore();
            return photo;
        }

        private static void DrawIndicator(Canvas canvas,
                                          RectF indicatorRect,
                                          Paint indicatorPaint)
        {
            // A zero or negative height means there are no major items, so no bar is drawn.
            if (indicatorRect.Height() <= 0)
            {
                return;
            }

            float rectX = indicatorRect.Left;
            float rectY = indicatorRect.Top;
            float right = indicatorRect.Right;
            float bottom = indicatorRect.Bottom;
            // A radius of 0 gives square corners.
            canvas.DrawRoundRect(rectX,
                                 rectY,
                                 right,
                                 bottom,
                                 0,
                                 0,
                                 indicatorPaint);
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
        }



        static void DrawMajor(Canvas canvas,
                              IEnumerable<WartermarkerInfo> majors,
                              float mx,
                              float my,
                              float lineSpacing,
                              Paint paint)
        {
            // Returns on null or an empty list. Note that Count runs the lazy query and its
            // ToNative calls once before the loop runs them again.
            if (majors == null || majors.Count() <= 0)
            {
                return;
            }

            var orgFlos = paint.Flags;
            var startY = my;

            foreach (var item in majors)
            {
                if (item.Text == null || item.Text.Length == 0)
                {
                    continue;
                }

                paint.TextSize = item.TextSize;
                paint.Color = item.TextColor;
                if (item.TextBold)
                {
                    // Bold is added only when the original flags lack it. The flags are then
                    // restored after each item, so bold never carries over to the next item.
                    if (!orgFlos.HasFlag(PaintFlags.FakeBoldText))
                    {
                        paint.Flags |= PaintFlags.FakeBoldText;
                    }
                }
                foreach (var txt in item.Text)
                {
                    // The y value is a baseline, so TextSize is added to place the glyphs below
                    // startY. For example, with my 80, TextSize 40 and spacing 8, the first
                    // baseline is at 120, the next line starts at 128 and its baseline is at 168.
                    canvas.DrawText(txt,
                                    mx,
                                    startY + paint.TextSize,
                                    paint);

                    startY += paint.TextSize + lineSpacing;
                }

                paint.Flags = orgFlos;
            }
        }

        static void DrawDetail(Canvas canvas,
                               RectF detailRect,
                               IEnumerable<WartermarkerInfo> details,
                               float mx,
                               float my,
                               float lineSpacing,
                               Paint rectPaint,
                               Paint textPaint)
        {
            if (details == null || details.Count() <= 0)
            {
                return;
            }

            var rectX = detailRect.Left;
            var rectY = detailRect.Top;
            var right = detailRect.Right;
            var buttom = detailRect.Bottom;
            // The background is painted first so the detail text sits on top of it.
            canvas.DrawRoundRect(rectX,
                                 rectY,
                                 right,
                                 buttom,
                                 0,
                                 0,
                                 rectPaint);

            var orgFlos = textPaint.Flags;
            var startY = my;
            // Lines are laid out exactly as in DrawMajor, starting at the strip's top plus
            // padding.
            foreach (var item in details)
            {
                if (item.Text == null || item.Text.Length == 0)
                {
                    continue;
                }

                textPaint.TextSize = item.TextSize;
                textPaint.Color = item.TextColor;
                if (item.TextBold)
                {
                    if (!orgFlos.HasFlag(PaintFlags.FakeBoldText))
                    {
                        textPaint.Flags |= PaintFlags.FakeBoldText;
                    }
                }

                foreach (var txt in item.Text)
                {
                    canvas.DrawText(txt,
                                    mx,
                                    startY + textPaint.TextSize,
                                    textPaint);

                    startY += textPaint.TextSize + lineSpacing;
                }

                textPaint.Flags = orgFlos;
            }
        }

        public void SurfaceChanged(ISurfaceHolder holder, [GeneratedEnum] Format format, int width, int height)
        {
        }
    }
}
