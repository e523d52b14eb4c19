// Stand-in for the gesture-lock library's Java class com.miterel.library.painter.Painter (its Java code is not
// here): draws the lock's points in their three states, and the line through the connected points to the finger.
using System;
using System.Collections.Generic;
using Android.Graphics;
using Android.Runtime;
using Com.Miterel.Library.Model;
using Point = Com.Miterel.Library.Model.Point;

namespace Com.Miterel.Library.Painter
{
	[Register ("com/miterel/library/painter/Painter", DoNotGenerateAcw=true)]
	public abstract class Painter : global::Java.Lang.Object {

		private readonly Paint _linePaint = new Paint ();

		protected Painter (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		protected Painter ()
		{
		}

		public abstract void DrawErrorPoint (Point point, Canvas canvas, Paint errorPaint);

		public abstract void DrawNormalPoint (Point point, Canvas canvas, Paint normalPaint);

		public abstract void DrawPressPoint (Point point, Canvas canvas, Paint pressPaint);

		/// <summary>The line from point to point in the order connected, then on to the finger at (eventX, eventY);
		/// lineSize is its width in pixels.</summary>
		public virtual void DrawLines (IList<Point> points, float eventX, float eventY, int lineSize, Canvas canvas)
		{
			if (points == null || points.Count == 0)
				return;
			_linePaint.SetStyle (Paint.Style.Stroke);
			_linePaint.StrokeWidth = lineSize;
			var path = new Path ();
			path.MoveTo (points [0].X, points [0].Y);
			for (int i = 1; i < points.Count; i++)
				path.LineTo (points [i].X, points [i].Y);
			path.LineTo (eventX, eventY);
			canvas.DrawPath (path, _linePaint);
		}
	}
}
