// Stand-in for the gesture-lock library's Java view com.miterel.library.PreGestureLockView (its Java code is not
// here): a small 3 x 3 grid that previews the password drawn on the GestureLockView it is bound to; its points are
// drawn by the painter set, the unconnected ones in the normal colour set.
using System;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Com.Miterel.Library.Model;
using Point = Com.Miterel.Library.Model.Point;

namespace Com.Miterel.Library
{
	[Register ("com/miterel/library/PreGestureLockView", DoNotGenerateAcw=true)]
	public class PreGestureLockView : View {

		private readonly Point [] _points = new Point [9];
		private readonly Paint _normalPaint = new Paint ();
		private readonly Paint _pressPaint = new Paint ();
		private global::Com.Miterel.Library.Painter.Painter _painter;
		private string _password = "";

		public PreGestureLockView (Context context) : this (context, null)
		{
		}

		public PreGestureLockView (Context context, IAttributeSet attrs) : base (context, attrs)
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

		public void SetNormalColor (int color)
		{
			_normalPaint.Color = Color.FromArgb (color);
			Invalidate ();
		}

		public void ClearView ()
		{
			ShowPassword ("");
		}

		/// <summary>Shows the points of the password (indexes 0-8) as connected.</summary>
		internal void ShowPassword (string password)
		{
			_password = password ?? "";
			for (int i = 0; i < _points.Length; i++)
				_points [i].Status = _password.Contains ((char) ('0' + i)) ? Point.PointPressStatus : Point.PointNormalStatus;
			UpdateDescription ();
			Invalidate ();
		}

		protected override void OnSizeChanged (int w, int h, int oldw, int oldh)
		{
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

		protected override void OnDraw (Canvas canvas)
		{
			if (_painter == null)
				return;
			foreach (var point in _points) {
				if (point.Status == Point.PointPressStatus)
					_painter.DrawPressPoint (point, canvas, _pressPaint);
				else
					_painter.DrawNormalPoint (point, canvas, _normalPaint);
			}
		}

		private void UpdateDescription ()
		{
			ContentDescription = "pattern preview" + (_password.Length > 0 ? ": " + string.Concat (_password.Select (c => (char) (c + 1))) : "");
		}
	}
}
