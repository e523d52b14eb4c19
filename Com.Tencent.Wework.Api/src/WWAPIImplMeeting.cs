/*
 * Binds a Java subclass of the class wrapped by WWAPIImpl, adding only its own class lookup and an
 * override of IsAppInstalled. The override calls Java isAppInstalled through this class's own
 * peer-member table. The method is therefore looked up on the subclass's Java class and dispatched
 * virtually on the wrapped object. Instances come only from wrapping an existing Java reference,
 * through the internal constructor that passes it on to the base wrapper.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Tencent.Wework.Api {
	[global::Android.Runtime.Register ("com/tencent/wework/api/WWAPIImplMeeting", DoNotGenerateAcw=true)]
	public sealed class WWAPIImplMeeting : global::Com.Tencent.Wework.Api.WWAPIImpl {
		/// <summary>
		/// Kept separate from the base class's table, so method lookups made here resolve against
		/// this Java class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/tencent/wework/api/WWAPIImplMeeting", typeof (WWAPIImplMeeting));

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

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

		/// <summary>
		/// Ownership of javaReference follows transfer, as applied by the base wrapper.
		/// </summary>
		internal WWAPIImplMeeting (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.wework.api']/class[@name='WWAPIImplMeeting']/method[@name='isAppInstalled' and count(parameter)=1 and parameter[1][@type='android.content.Intent']]"
		[global::Android.Runtime.Register ("isAppInstalled", "(Landroid/content/Intent;)Z", "")]
		protected override unsafe bool IsAppInstalled (global::Android.Content.Intent? intent)
		{
			// Overriding means a call made through a WWAPIImpl reference lands here and goes to
			// the Java method with this exact signature.
			const string __id = "isAppInstalled.(Landroid/content/Intent;)Z";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((intent == null) ? IntPtr.Zero : ((global::Java.Lang.Object) intent).Handle);
				// Virtual JNI dispatch, so the Java subclass's own isAppInstalled is the one that
				// runs.
				bool __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Keeps the intent wrapper alive until Java has returned.
				global::System.GC.KeepAlive (intent);
			}
		}

	}
}
