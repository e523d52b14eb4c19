/*
 * Managed wrapper for a Java class that pairs a camera id string with a CameraCharacteristics
 * object. The constructor creates the Java instance over JNI, and the two property getters call
 * the matching Java getters. The static n_ methods carry Java-side calls to those getters back
 * into the managed properties, so overrides in managed subclasses are used. Each n_ method is
 * reached through a delegate that its Get...Handler method builds once and caches.
 */
using System;
using System.Text;

using Android.Runtime;
using Java.Interop;

namespace Com.Renvedex.Scancodelib.Camera
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.renvedex.scancodelib.camera']/class[@name='CameraInfo']"
	[global::Android.Runtime.Register ("com/renvedex/scancodelib/camera/CameraInfo", DoNotGenerateAcw=true)]
	public class CameraInfo : global::Java.Lang.Object {


		/// <summary>
		/// Filled on first request by GetGetCharacteristicsHandler, which the getter's Register
		/// attribute names so the runtime can bind Java's getCharacteristics to
		/// n_GetCharacteristics.
		/// </summary>
		static Delegate? cb_getCharacteristics;
#pragma warning disable 0169
		static Delegate GetGetCharacteristicsHandler ()
		{
			if (cb_getCharacteristics == null)
				cb_getCharacteristics = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetCharacteristics);
			return cb_getCharacteristics;
		}

		/// <summary>
		/// Finds the managed peer without taking over native__this. It then reads Characteristics,
		/// which may be a managed override, and returns a new local reference for Java to own.
		/// </summary>
		static IntPtr n_GetCharacteristics (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Renvedex.Scancodelib.Camera.CameraInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.Characteristics);
		}
#pragma warning restore 0169

		static Delegate? cb_getId;
#pragma warning disable 0169
		static Delegate GetGetIdHandler ()
		{
			if (cb_getId == null)
				cb_getId = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetId);
			return cb_getId;
		}

		static IntPtr n_GetId (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Renvedex.Scancodelib.Camera.CameraInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.Id);
		}
#pragma warning restore 0169

		/// <summary>
		/// Caches the JNI class and the method lookups keyed by the name-and-signature strings used
		/// below. All instance calls in this class go through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/renvedex/scancodelib/camera/CameraInfo", typeof (CameraInfo));
		internal static new IntPtr class_ref {
			get => _members.JniPeerType.PeerReference.Handle;
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get => _members;
		}

		protected override IntPtr ThresholdClass {
			get => _members.JniPeerType.PeerReference.Handle;
		}

		protected override global::System.Type ThresholdType {
			get => _members.ManagedPeerType;
		}

		/// <summary>
		/// Used when wrapping a Java object that already exists; transfer says whether this peer
		/// takes over the given reference.
		/// </summary>
		protected CameraInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;Landroid/hardware/camera2/CameraCharacteristics;)V", "")]
		public unsafe CameraInfo (string? id, global::Android.Hardware.Camera2.CameraCharacteristics? characteristics) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means the peer is already bound to a Java object, so creating a
			// second one here would orphan it.
			if (Handle != IntPtr.Zero)
				return;

			// The local string reference is only needed for the constructor call and is deleted in
			// finally even if creation throws.
			IntPtr native_id = JNIEnv.NewString (id);
			try {
				const string __id = "(Ljava/lang/String;Landroid/hardware/camera2/CameraCharacteristics;)V";
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_id);
				// A null characteristics is passed to Java as a null reference.
				__args [1] = new JniArgumentValue ((characteristics == null) ? IntPtr.Zero : ((global::Java.Lang.Object) characteristics).Handle);
				// StartCreateInstance uses the runtime type of this, which may be a managed
				// subclass. SetHandle then takes over the returned local reference, and
				// FinishCreateInstance completes construction with the same signature and
				// arguments.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_id);
				// Keeps characteristics reachable until the JNI call that used its raw handle has
				// returned.
				GC.KeepAlive (characteristics);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renvedex.scancodelib.camera']/class[@name='CameraInfo']/method[@name='getCharacteristics' and count(parameter)=0]"
		public virtual unsafe global::Android.Hardware.Camera2.CameraCharacteristics? Characteristics {
			[Register ("getCharacteristics", "()Landroid/hardware/camera2/CameraCharacteristics;", "GetGetCharacteristicsHandler")]
			get {
				const string __id = "getCharacteristics.()Landroid/hardware/camera2/CameraCharacteristics;";
		try {
				// Virtual dispatch, so a Java subclass override of getCharacteristics runs.
				// GetObject takes over the returned local reference, and a null result gives null.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Android.Hardware.Camera2.CameraCharacteristics> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renvedex.scancodelib.camera']/class[@name='CameraInfo']/method[@name='getId' and count(parameter)=0]"
		public virtual unsafe string? Id {
			[Register ("getId", "()Ljava/lang/String;", "GetGetIdHandler")]
			get {
				const string __id = "getId.()Ljava/lang/String;";
		try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// GetString converts the Java string to a managed one and releases the local
				// reference it was given.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
		}

	}
}
