/*
 * Exposes an existing Java activity class to managed code. The static peer-member table resolves
 * that class once by its JNI name, and the overridden properties hand that table and the class
 * handle to the inherited Activity machinery. The parameterless constructor creates a matching
 * Java object unless one already backs this instance. All behavior beyond construction comes from
 * the Java class and the inherited Activity members.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Tencent.Wework.Api.View {
	[global::Android.Runtime.Register ("com/tencent/wework/api/view/H5Activity", DoNotGenerateAcw=true)]
	public class H5Activity : global::Android.App.Activity {
		/// <summary>
		/// Shared by every instance; constructor lookups and the class handle below are all tied to
		/// this one Java class name.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/tencent/wework/api/view/H5Activity", typeof (H5Activity));

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports the Java class and managed type this binding stands for, so the base object can
		/// tell the bound type from a managed subclass.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected H5Activity (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.tencent.wework.api.view']/class[@name='H5Activity']/constructor[@name='H5Activity' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe H5Activity () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means the Java side already created this object and is activating
			// the managed peer, so building a second Java instance must be skipped.
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "()V";
			try {
				// GetType() is passed instead of this class so that a managed subclass gets an
				// instance of its own Java class. SetHandle then takes ownership of the returned
				// local reference, and FinishCreateInstance runs the "()V" constructor on it.
				global::Java.Interop.JniObjectReference __r = _members.InstanceMethods.StartCreateInstance (__id, this.GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, null);
			} finally {
			}
		}

	}
}
