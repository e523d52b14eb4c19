/*
 * Defines seven EventArgs subclasses that each hold two floats passed to the constructor and
 * return them unchanged through P0 and P1. All seven share this shape, so a handler reads the
 * values the same way for any of these events.
 */
using System;

namespace Com.Amap.Api.Maps.Model {
	public class DoubleTapEventArgs : EventArgs {
		private float p0;
		private float p1;
		/// <summary>
		/// Both values are stored as given, with no range check, so NaN or infinity pass through
		/// unchanged.
		/// </summary>
		public DoubleTapEventArgs (float p0, float p1) {
			this.p0 = p0;
			this.p1 = p1;
		}
		public float P0 {
			get { return p0; }
		}
		public float P1 {
			get { return p1; }
		}
	}

	public class DownEventArgs : EventArgs {
		private float p0;
		private float p1;
		public DownEventArgs (float p0, float p1) {
			this.p0 = p0;
			this.p1 = p1;
		}
		public float P0 {
			get { return p0; }
		}
		public float P1 {
			get { return p1; }
		}
	}

	public class FlingEventArgs : EventArgs {
		/// <summary>
		/// The fields are set only in the constructor and have no setters, so the pair cannot
		/// change after the object is created.
		/// </summary>
		private float p0;
		private float p1;
		public FlingEventArgs (float p0, float p1) {
			this.p0 = p0;
			this.p1 = p1;
		}
		public float P0 {
			get { return p0; }
		}
		public float P1 {
			get { return p1; }
		}
	}

	public class LongPressEventArgs : EventArgs {
		private float p0;
		private float p1;
		public LongPressEventArgs (float p0, float p1) {
			this.p0 = p0;
			this.p1 = p1;
		}
		public float P0 {
			get { return p0; }
		}
		public float P1 {
			get { return p1; }
		}
	}

	public class ScrollEventArgs : EventArgs {
		private float p0;
		private float p1;
		public ScrollEventArgs (float p0, float p1) {
			this.p0 = p0;
			this.p1 = p1;
		}
		public float P0 {
			get { return p0; }
		}
		public float P1 {
			get { return p1; }
		}
	}

	public class SingleTapEventArgs : EventArgs {
		private float p0;
		private float p1;
		public SingleTapEventArgs (float p0, float p1) {
			this.p0 = p0;
			this.p1 = p1;
		}
		public float P0 {
			get { return p0; }
		}
		public float P1 {
			get { return p1; }
		}
	}

	public class UpEventArgs : EventArgs {
		private float p0;
		private float p1;
		public UpEventArgs (float p0, float p1) {
			this.p0 = p0;
			this.p1 = p1;
		}
		/// <summary>
		/// P0 returns the constructor's first argument and P1 its second, in that order.
		/// </summary>
		public float P0 {
			get { return p0; }
		}
		public float P1 {
			get { return p1; }
		}
	}
}
