/*
 * Paints the dots and connecting line of a Miterel gesture lock, taking colors and widths from the
 * Config of a Xamarin.Forms PatternLockView. Each point state (normal, pressed, error) is drawn as
 * a stroked ring at the point's own radius, then a filled circle at the painter's radius. Both
 * drawing helpers change the caller's Paint for one draw and then put back the attributes they
 * changed. The view is held weakly, and every draw call does nothing once the view is collected or
 * while its Config is null. DrawLines draws a polyline through the connected points that ends at
 * the current touch position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Graphics;
using Com.Miterel.Library.Model;
using Com.Miterel.Library.Painter;
using LanvoBex.Mobile.Core.LocalAuthentication.PatternLock;
using LanvoBex.Mobile.Droid.Helpers;
using Xamarin.Forms.Platform.Android;
using Color = Android.Graphics.Color;
using Paint = Android.Graphics.Paint;
using Point = Com.Miterel.Library.Model.Point;

namespace LanvoBex.Mobile.Droid.Renderers
{
    public class PatterLockPainter : Painter
    {
        /// <summary>
        /// Reused by every DrawLines call, which sets its color and stroke width again before
        /// drawing.
        /// </summary>
        private Paint _linePaint = new Paint();
        /// <summary>
        /// A weak reference, so the painter held by the native lock view does not keep the Forms
        /// view alive.
        /// </summary>
        private WeakReference<PatternLockView> _patternLockViewReference;
        /// <summary>
        /// Passed through RendererHelper.ConvertToPixel at each draw, like the Config widths.
        /// </summary>
        private float _circleRadius;

        /// <summary>
        /// A circleRadius of zero or less falls back to Config.CircleRadius.
        /// </summary>
        public PatterLockPainter(PatternLockView patternLockView, float circleRadius = 0)
        {
            _circleRadius = circleRadius > 0 ? circleRadius : patternLockView.Config.CircleRadius;
            _patternLockViewReference = new WeakReference<PatternLockView>(patternLockView);
            _linePaint = new Paint();
            _linePaint.SetStyle(Paint.Style.Stroke);
            _linePaint.AntiAlias = true;
            if (patternLockView.Config != null)
            {
                _linePaint.StrokeWidth = RendererHelper.ConvertToPixel(Application.Context, patternLockView.Config.LineWidth);
                _linePaint.Color = patternLockView.Config.LineColor.ToAndroid();
            }
        }
        /// <summary>
        /// Error state: ring in BorderErrorColor, fill in CircleErrorColor; the normal and pressed
        /// methods below differ only in the Config colors they pick.
        /// </summary>
        public override void DrawErrorPoint(Point currentPoint, Canvas canvas, Paint errorPaint)
        {
            if (!_patternLockViewReference.TryGetTarget(out var patternLockView))
            {
                return;
            }

            if (patternLockView.Config == null) return;
            DrawBorder(currentPoint, canvas, errorPaint, patternLockView.Config.BorderErrorColor.ToAndroid(), RendererHelper.ConvertToPixel(Application.Context, patternLockView.Config.BorderWidth));
            DrawCircle(currentPoint, canvas, errorPaint, patternLockView.Config.CircleErrorColor.ToAndroid(), RendererHelper.ConvertToPixel(Application.Context, _circleRadius));
        }

        public override void DrawNormalPoint(Point currentPoint, Canvas canvas, Paint paint)
        {
            if (!_patternLockViewReference.TryGetTarget(out var patternLockView))
            {
                return;
            }

            if (patternLockView.Config == null) return;
            DrawBorder(currentPoint, canvas, paint, patternLockView.Config.BorderColor.ToAndroid(), RendererHelper.ConvertToPixel(Application.Context, patternLockView.Config.BorderWidth));
            DrawCircle(currentPoint, canvas, paint, patternLockView.Config.CircleColor.ToAndroid(), RendererHelper.ConvertToPixel(Application.Context, _circleRadius));
        }

        public override void DrawPressPoint(Point currentPoint, Canvas canvas, Paint paint)
        {
            if (!_patternLockViewReference.TryGetTarget(out var patternLockView))
            {
                return;
            }

            if (patternLockView.Config == null) return;
            DrawBorder(currentPoint, canvas, paint, patternLockView.Config.BorderConnectedColor.ToAndroid(), RendererHelper.ConvertToPixel(Application.Context, patternLockView.Config.BorderWidth));
            DrawCircle(currentPoint, canvas, paint, patternLockView.Config.CircleConnectedColor.ToAndroid(), RendererHelper.ConvertToPixel(Application.Context, _circleRadius));
        }

        /// <summary>
        /// Saves the paint's style, color and stroke width, strokes a ring at point.Radius rather
        /// than _circleRadius, and restores those three so the caller's paint is unchanged;
        /// AntiAlias stays on.
        /// </summary>
        private void DrawBorder(Point point, Canvas canvas, Paint paint, Color borderColor, float borderWidth)
        {
            Paint.Style style = paint.GetStyle();
            Color color = paint.Color;
            float strokeWidth = paint.StrokeWidth;
            paint.AntiAlias = true;
            paint.SetStyle(Paint.Style.Stroke);
            paint.StrokeWidth = borderWidth;
            paint.Color = borderColor;
            canvas.Save();
            canvas.DrawCircle(point.X, point.Y, point.Radius, paint);
            canvas.Restore();
            paint.SetStyle(style);
            paint.Color = color;
            paint.StrokeWidth = strokeWidth;
        }

        /// <summary>
        /// Fills at the given radius, drawn after the ring so it covers the ring's inner half; only
        /// color and style are restored because stroke width does not affect a fill.
        /// </summary>
        private void DrawCircle(Point point, Canvas canvas, Paint paint, Color circleColor, float radius)
        {
            Color color = paint.Color;
            Paint.Style style = paint.GetStyle();
            paint.AntiAlias = true;
            paint.SetStyle(Paint.Style.Fill);
            paint.Color = circleColor;
            canvas.Save();
            canvas.DrawCircle(point.X, point.Y, radius, paint);
            canvas.Restore();
            paint.Color = color;
            paint.SetStyle(style);
        }

        /// <summary>
        /// A null or empty list draws nothing, as does a collected view or null Config.
        /// </summary>
        public override void DrawLines(IList<Point> points, float eventX, float eventY, int lineSize, Canvas canvas)
        {
            if (points == null || !points.Any() || !_patternLockViewReference.TryGetTarget(out var patternLockView))
            {
                return;
            }

            if (patternLockView.Config == null) return;
            // The whole line takes one color from the first point's Status: a value of 3 selects
            // LineErrorColor, any other value LineColor.
            Color color = points[0].Status == 3 ? patternLockView.Config.LineErrorColor.ToAndroid() : patternLockView.Config.LineColor.ToAndroid();
            _linePaint.Color = color;
            _linePaint.StrokeWidth = RendererHelper.ConvertToPixel(Application.Context, patternLockView.Config.LineWidth);
            canvas.DrawPath(GeneratePath(points, eventX, eventY), _linePaint);
        }

        /// <summary>
        /// Example: points (10,10) and (50,10) with touch at (70,40) give MoveTo(10,10),
        /// LineTo(50,10), LineTo(70,40); a null or empty list returns an empty path.
        /// </summary>
        private Android.Graphics.Path GeneratePath(IList<Point> connectedPoints, float eventX, float eventY)
        {
            Android.Graphics.Path path = new Android.Graphics.Path();
            if (connectedPoints != null && connectedPoints.Any())
            {
                for (int i = 0; i < connectedPoints.Count; i++)
                {
                    if (i == 0)
                    {
                        path.MoveTo(connectedPoints[i].X, connectedPoints[i].Y);
                    }
                    else
                    {
                        path.LineTo(connectedPoints[i].X, connectedPoints[i].Y);
                    }
                }

                // The last segment follows the finger from the most recently connected point.
                path.LineTo(eventX, eventY);
            }
            return path;
        }
    }
}
