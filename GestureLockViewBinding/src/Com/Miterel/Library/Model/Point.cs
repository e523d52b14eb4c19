// Stand-in for the gesture-lock library's Java class com.miterel.library.model.Point (its Java code is not here):
// one point of the lock's grid: its centre and radius in the view (pixels), its place (Index 0-8, row by row) and
// its state (normal, pressed, error).
using System;
using Android.Runtime;

namespace Com.Miterel.Library.Model
{
	[Register ("com/miterel/library/model/Point", DoNotGenerateAcw=true)]
	public class Point : global::Java.Lang.Object {

		public const int PointNormalStatus = 1;
		public const int PointPressStatus = 2;
		public const int PointErrorStatus = 3;

		protected Point (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		public Point (float x, float y, float radius, int index)
		{
			X = x;
			Y = y;
			Radius = radius;
			Index = index;
			Status = PointNormalStatus;
		}

		public float X { get; set; }

		public float Y { get; set; }

		public float Radius { get; set; }

		public int Index { get; set; }

		public int Status { get; set; }

		/// <summary>Whether (x, y) lies on the point.</summary>
		public bool Contains (float x, float y)
		{
			var dx = x - X;
			var dy = y - Y;
			return dx * dx + dy * dy <= Radius * Radius;
		}
	}
}
