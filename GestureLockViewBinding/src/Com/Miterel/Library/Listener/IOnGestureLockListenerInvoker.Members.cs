// Stand-in for the binding generator's output that is missing here: the rest of the invoker of OnGestureLockListener
// (a Java object that implements the listener): its peer members, the class loader its Java class is looked up
// with, and the wrapper constructor.
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Miterel.Library.Listener {

	internal partial class IOnGestureLockListenerInvoker {

		static readonly IntPtr __loader = IntPtr.Zero;

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/miterel/library/listener/OnGestureLockListener", typeof (IOnGestureLockListenerInvoker));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		public IOnGestureLockListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}
	}
}
