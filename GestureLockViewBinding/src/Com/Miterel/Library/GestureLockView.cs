// Stand-in for the gesture-lock library's Java view com.miterel.library.GestureLockView (its Java code is not
// here): a 3 x 3 grid of points that the finger connects. A touch that goes down starts a drawing (onStarted), each
// point the finger reaches is connected (onProgress with the password so far), lifting the finger ends it
// (onComplete). The password is the connected points' indexes (0-8, row by row) in order. The points and lines are
// drawn by the painter set. A bound preview view shows the password drawn.
// On the text screen (an accessibility service) the view takes a drawing as text: the points 1-9 in order (1 2 3 /
// 4 5 6 / 7 8 9), traced with the finger from point to point.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Com.Miterel.Library.Listener;
using Com.Miterel.Library.Model;
using Point = Com.Miterel.Library.Model.Point;
using Com.Miterel.Library.Painter;

namespace Com.Miterel.Library
{
	[Register ("com/miterel/library/GestureLockView", DoNotGenerateAcw=true)]
	public class GestureLockView : View {

		private const int LineSize = 6;

		private readonly Point [] _points = new Point [9];
		private readonly List<Point> _pressPoints = new List<Point> ();
		private readonly Paint _normalPaint = new Paint ();
		private readonly Paint _pressPaint = new Paint ();
		private readonly Paint _errorPaint = new Paint ();
		private global::Com.Miterel.Library.Painter.Painter _painter;
		private IOnGestureLockListener _listener;
		private PreGestureLockView _preview;
		private float _eventX, _eventY;
		private bool _isError;

		public GestureLockView (Context context) : this (context, null)
		{
		}

		public GestureLockView (Context context, IAttributeSet attrs) : base (context, attrs)
		{
			for (int i = 0; i < _points.Length; i++)
				_points [i] = new Point (0, 0, 0, i);
			UpdateDescription ();
		}

		public void SetPainter (global::Com.Miterel.Library.Painter.Painter painter)
		{
			_painter = painter;
			Invalidate ();
		}

		public void SetGestureLockListener (IOnGestureLockListener listener)
		{
			_listener = listener;
		}

		public void BindPreviewView (PreGestureLockView preview)
		{
			_preview = preview;
		}

		/// <summary>The points connected so far show the error state.</summary>
		public void ShowErrorStatus ()
		{
			_isError = true;
			foreach (var point in _pressPoints)
				point.Status = Point.PointErrorStatus;
			UpdateDescription ();
			Invalidate ();
		}

		/// <summary>Back to an empty grid.</summary>
		public void ClearView ()
		{
			_isError = false;
			_pressPoints.Clear ();
			foreach (var point in _points)
				point.Status = Point.PointNormalStatus;
			UpdateDescription ();
			Invalidate ();
		}

		private string Password => string.Concat (_pressPoints.Select (p => p.Index.ToString ()));

		protected override void OnSizeChanged (int w, int h, int oldw, int oldh)
		{
			// A square grid in the middle of the view, each point a quarter of its cell wide.
			float side = Math.Min (w, h);
			float cell = side / 3;
			float left = (w - side) / 2;
			float top = (h - side) / 2;
			for (int i = 0; i < _points.Length; i++) {
				_points [i].X = left + cell * (i % 3) + cell / 2;
				_points [i].Y = top + cell * (i / 3) + cell / 2;
				_points [i].Radius = cell / 4;
			}
		}

		public override bool OnTouchEvent (MotionEvent e)
		{
			float x = e.GetX (), y = e.GetY ();
			switch (e.Action) {
			case MotionEventActions.Down:
				ClearView ();
				_listener?.OnStarted ();
				Connect (x, y);
				break;
			case MotionEventActions.Move:
				Connect (x, y);
				break;
			case MotionEventActions.Up:
				if (_pressPoints.Count > 0) {
					var last = _pressPoints [_pressPoints.Count - 1];
					x = last.X;
					y = last.Y;
				}
				_eventX = x;
				_eventY = y;
				Invalidate ();
				if (_pressPoints.Count > 0)
					_listener?.OnComplete (Password);
				return true;
			default:
				return false;
			}
			_eventX = x;
			_eventY = y;
			Invalidate ();
			return true;
		}

		private void Connect (float x, float y)
		{
			var point = _points.FirstOrDefault (p => p.Radius > 0 && p.Status == Point.PointNormalStatus && p.Contains (x, y));
			if (point == null)
				return;
			point.Status = Point.PointPressStatus;
			_pressPoints.Add (point);
			_preview?.ShowPassword (Password);
			UpdateDescription ();
			_listener?.OnProgress (Password);
		}

		protected override void OnDraw (Canvas canvas)
		{
			if (_painter == null)
				return;
			_painter.DrawLines (_pressPoints, _eventX, _eventY, LineSize, canvas);
			foreach (var point in _points) {
				switch (point.Status) {
				case Point.PointPressStatus:
					_painter.DrawPressPoint (point, canvas, _pressPaint);
					break;
				case Point.PointErrorStatus:
					_painter.DrawErrorPoint (point, canvas, _errorPaint);
					break;
				default:
					_painter.DrawNormalPoint (point, canvas, _normalPaint);
					break;
				}
			}
		}

		/// <summary>A drawing typed on the text screen: the points 1-9 in order, traced with the finger (down on the
		/// first, moving to each next, up on the last).</summary>
		public override bool PerformAccessibilityAction (global::Android.Views.Accessibility.Action action, Bundle arguments)
		{
			if (action != global::Android.Views.Accessibility.Action.SetText)
				return base.PerformAccessibilityAction (action, arguments);
			var text = arguments?.GetCharSequence (global::Android.Views.Accessibility.AccessibilityNodeInfo.ActionArgumentSetTextCharsequence)?.ToString () ?? "";
			var digits = text.Where (c => !char.IsWhiteSpace (c)).ToList ();
			if (digits.Count == 0 || digits.Any (c => c < '1' || c > '9') || _points [0].Radius <= 0)
				return false;
			var path = digits.Select (c => _points [c - '1']).ToList ();
			long time = SystemClock.UptimeMillis ();
			for (int i = 0; i < path.Count; i++) {
				var action2 = i == 0 ? MotionEventActions.Down : MotionEventActions.Move;
				DispatchTouchEvent (MotionEvent.Obtain (time, time, action2, path [i].X, path [i].Y, MetaKeyStates.None));
			}
			var end = path [path.Count - 1];
			DispatchTouchEvent (MotionEvent.Obtain (time, time, MotionEventActions.Up, end.X, end.Y, MetaKeyStates.None));
			return true;
		}

		private void UpdateDescription ()
		{
			var drawn = string.Concat (_pressPoints.Select (p => (p.Index + 1).ToString ()));
			ContentDescription = "pattern lock, points 1-9 (1 2 3 / 4 5 6 / 7 8 9)"
				+ (drawn.Length > 0 ? ": drawn " + drawn : "")
				+ (_isError ? " (error)" : "");
		}
	}
}
