// Stand-in for the binding generator's output that is missing here: the event arguments of the gesture-lock
// listener's events (OnGestureLockListener: onComplete, onProgress); the password is the connected points' indexes
// (0-8) in order.
using System;

namespace Com.Miterel.Library.Listener {

	public partial class CompleteEventArgs : global::System.EventArgs {

		public CompleteEventArgs (string p0)
		{
			this.p0 = p0;
		}

		string p0;

		public string P0 {
			get { return p0; }
		}
	}

	public partial class ProgressEventArgs : global::System.EventArgs {

		public ProgressEventArgs (string p0)
		{
			this.p0 = p0;
		}

		string p0;

		public string P0 {
			get { return p0; }
		}
	}
}
