/*
 * Connects managed code and Java code in both directions through a Java listener interface for map
 * animation and drawing callbacks. IAMapListener declares five void callbacks, and four of them
 * receive an int and a GLMapState. For calls from C#, IAMapListenerInvoker wraps an existing Java
 * object that implements the interface, caches a JNI method ID per callback against that object's
 * runtime class, and dispatches through JNI. For calls from Java, its static n_ methods turn each
 * call into a call on the managed implementation. The Register connector string on each interface
 * method names the static Get...Handler that supplies that method's callback delegate.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Renlera.Base.Amap.Mapcore.Interfaces {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.renlera.base.amap.mapcore.interfaces']/interface[@name='IAMapListener']"
	[Register ("com/renlera/base/amap/mapcore/interfaces/IAMapListener", "", "Com.Renlera.Base.Amap.Mapcore.Interfaces.IAMapListenerInvoker")]
	public interface IAMapListener : IJavaObject, global::Java.Interop.IJavaPeerable {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore.interfaces']/interface[@name='IAMapListener']/method[@name='afterAnimation' and count(parameter)=0]"
		[Register ("afterAnimation", "()V", "GetAfterAnimationHandler:Com.Renlera.Base.Amap.Mapcore.Interfaces.IAMapListenerInvoker, MapBinding")]
		void AfterAnimation ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore.interfaces']/interface[@name='IAMapListener']/method[@name='afterDrawFrame' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='com.renlera.base.ae.gmap.GLMapState']]"
		[Register ("afterDrawFrame", "(ILcom/renlera/base/ae/gmap/GLMapState;)V", "GetAfterDrawFrame_ILcom_renlera_base_ae_gmap_GLMapState_Handler:Com.Renlera.Base.Amap.Mapcore.Interfaces.IAMapListenerInvoker, MapBinding")]
		void AfterDrawFrame (int p0, global::Com.Renlera.Base.AE.Gmap.GLMapState p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore.interfaces']/interface[@name='IAMapListener']/method[@name='afterDrawLabel' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='com.renlera.base.ae.gmap.GLMapState']]"
		[Register ("afterDrawLabel", "(ILcom/renlera/base/ae/gmap/GLMapState;)V", "GetAfterDrawLabel_ILcom_renlera_base_ae_gmap_GLMapState_Handler:Com.Renlera.Base.Amap.Mapcore.Interfaces.IAMapListenerInvoker, MapBinding")]
		void AfterDrawLabel (int p0, global::Com.Renlera.Base.AE.Gmap.GLMapState p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore.interfaces']/interface[@name='IAMapListener']/method[@name='afterRendererOver' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='com.renlera.base.ae.gmap.GLMapState']]"
		[Register ("afterRendererOver", "(ILcom/renlera/base/ae/gmap/GLMapState;)V", "GetAfterRendererOver_ILcom_renlera_base_ae_gmap_GLMapState_Handler:Com.Renlera.Base.Amap.Mapcore.Interfaces.IAMapListenerInvoker, MapBinding")]
		void AfterRendererOver (int p0, global::Com.Renlera.Base.AE.Gmap.GLMapState p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore.interfaces']/interface[@name='IAMapListener']/method[@name='beforeDrawLabel' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='com.renlera.base.ae.gmap.GLMapState']]"
		[Register ("beforeDrawLabel", "(ILcom/renlera/base/ae/gmap/GLMapState;)V", "GetBeforeDrawLabel_ILcom_renlera_base_ae_gmap_GLMapState_Handler:Com.Renlera.Base.Amap.Mapcore.Interfaces.IAMapListenerInvoker, MapBinding")]
		void BeforeDrawLabel (int p0, global::Com.Renlera.Base.AE.Gmap.GLMapState p1);

	}

	/// <summary>
	/// DoNotGenerateAcw=true means no Java class is created for this type. It is registered under
	/// the interface's own Java name because it only wraps Java objects that already exist.
	/// </summary>
	[global::Android.Runtime.Register ("com/renlera/base/amap/mapcore/interfaces/IAMapListener", DoNotGenerateAcw=true)]
	internal class IAMapListenerInvoker : global::Java.Lang.Object, IAMapListener {
		/// <summary>
		/// Holds the JNI peer information for the Java interface type. All invoker instances share
		/// it, and java_class_ref and ThresholdType read from it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/renlera/base/amap/mapcore/interfaces/IAMapListener", typeof (IAMapListenerInvoker));

		/// <summary>
		/// This is the interface's class, not the wrapped object's class, so Validate can test
		/// whether any handle implements the interface.
		/// </summary>
		static IntPtr java_class_ref {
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
			// Returns the per-instance class_ref, which is the concrete runtime class of the
			// wrapped object captured in the constructor, unlike the interface class behind
			// java_class_ref.
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// A JNI global reference owned by this invoker. It is created in the constructor, used for
		/// every GetMethodID lookup below, and released in Dispose.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Returns the managed peer for a Java handle, typed as IAMapListener. The transfer value
		/// states whether the caller's reference is handed over.
		/// </summary>
		public static global::Com.Renlera.Base.Amap.Mapcore.Interfaces.IAMapListener GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Mapcore.Interfaces.IAMapListener> (handle, transfer);
		}

		/// <summary>
		/// Runs inside the base-constructor argument, so a handle whose object does not implement
		/// the interface throws InvalidCastException before any peer is bound. The message names
		/// the object's actual Java class.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.renlera.base.amap.mapcore.interfaces.IAMapListener"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Zeroing class_ref after deleting it makes a second Dispose skip the delete, so the
			// same global reference is never freed twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IAMapListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that is valid only within the current JNI
			// frame. It is promoted to a global reference for later method lookups, and the local
			// one is deleted at once to free its slot.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Caches the delegate that Java calls for afterAnimation. It is built on the first request
		/// and then reused, and because the field is static, that one delegate object stays
		/// referenced for as long as the type is loaded.
		/// </summary>
		static Delegate cb_afterAnimation;
#pragma warning disable 0169
		/// <summary>
		/// This is the handler getter named in the Register connector on
		/// IAMapListener.AfterAnimation. It gives the runtime a delegate wrapped by
		/// JNINativeWrapper around n_AfterAnimation.
		/// </summary>
		static Delegate GetAfterAnimationHandler ()
		{
			if (cb_afterAnimation == null)
				cb_afterAnimation = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_AfterAnimation);
			return cb_afterAnimation;
		}

		/// <summary>
		/// Entry point when Java calls afterAnimation on a managed implementation. It finds the
		/// managed object for native__this without taking ownership of that reference, then calls
		/// its AfterAnimation.
		/// </summary>
		static void n_AfterAnimation (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renlera.Base.Amap.Mapcore.Interfaces.IAMapListener __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Mapcore.Interfaces.IAMapListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.AfterAnimation ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Method IDs are cached per invoker, with IntPtr.Zero marking one that has not been looked
		/// up yet. The lookup goes through class_ref, the object's own class, rather than the
		/// interface class.
		/// </summary>
		IntPtr id_afterAnimation;
		public void AfterAnimation ()
		{
			if (id_afterAnimation == IntPtr.Zero)
				id_afterAnimation = JNIEnv.GetMethodID (class_ref, "afterAnimation", "()V");
			// CallVoidMethod dispatches virtually, so the wrapped Java object's own implementation
			// of afterAnimation runs.
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_afterAnimation);
		}

		/// <summary>
		/// The four int-and-GLMapState callbacks below follow the afterAnimation pattern. They
		/// share the _JniMarshal_PPIL_V shape, which takes the JNI env, this, an int and one object
		/// reference, and returns void.
		/// </summary>
		static Delegate cb_afterDrawFrame_ILcom_renlera_base_ae_gmap_GLMapState_;
#pragma warning disable 0169
		static Delegate GetAfterDrawFrame_ILcom_renlera_base_ae_gmap_GLMapState_Handler ()
		{
			if (cb_afterDrawFrame_ILcom_renlera_base_ae_gmap_GLMapState_ == null)
				cb_afterDrawFrame_ILcom_renlera_base_ae_gmap_GLMapState_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIL_V) n_AfterDrawFrame_ILcom_renlera_base_ae_gmap_GLMapState_);
			return cb_afterDrawFrame_ILcom_renlera_base_ae_gmap_GLMapState_;
		}

		static void n_AfterDrawFrame_ILcom_renlera_base_ae_gmap_GLMapState_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
		{
			global::Com.Renlera.Base.Amap.Mapcore.Interfaces.IAMapListener __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Mapcore.Interfaces.IAMapListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// p1 is resolved without taking ownership and is null when Java passes null. It is
			// forwarded as is, even though the interface parameter is not marked nullable.
			global::Com.Renlera.Base.AE.Gmap.GLMapState? p1 = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.GLMapState> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.AfterDrawFrame (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_afterDrawFrame_ILcom_renlera_base_ae_gmap_GLMapState_;
		public unsafe void AfterDrawFrame (int p0, global::Com.Renlera.Base.AE.Gmap.GLMapState p1)
		{
			// The descriptor "(ILcom/renlera/base/ae/gmap/GLMapState;)V" means an int, then a
			// GLMapState, returning void.
			if (id_afterDrawFrame_ILcom_renlera_base_ae_gmap_GLMapState_ == IntPtr.Zero)
				id_afterDrawFrame_ILcom_renlera_base_ae_gmap_GLMapState_ = JNIEnv.GetMethodID (class_ref, "afterDrawFrame", "(ILcom/renlera/base/ae/gmap/GLMapState;)V");
			// The two arguments go into a stack buffer in descriptor order, the int first and then
			// the GLMapState. Swapping them would no longer match the signature used in the
			// GetMethodID lookup.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_afterDrawFrame_ILcom_renlera_base_ae_gmap_GLMapState_, __args);
		}

		static Delegate cb_afterDrawLabel_ILcom_renlera_base_ae_gmap_GLMapState_;
#pragma warning disable 0169
		static Delegate GetAfterDrawLabel_ILcom_renlera_base_ae_gmap_GLMapState_Handler ()
		{
			if (cb_afterDrawLabel_ILcom_renlera_base_ae_gmap_GLMapState_ == null)
				cb_afterDrawLabel_ILcom_renlera_base_ae_gmap_GLMapState_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIL_V) n_AfterDrawLabel_ILcom_renlera_base_ae_gmap_GLMapState_);
			return cb_afterDrawLabel_ILcom_renlera_base_ae_gmap_GLMapState_;
		}

		static void n_AfterDrawLabel_ILcom_renlera_base_ae_gmap_GLMapState_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
		{
			global::Com.Renlera.Base.Amap.Mapcore.Interfaces.IAMapListener __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Mapcore.Interfaces.IAMapListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Renlera.Base.AE.Gmap.GLMapState? p1 = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.GLMapState> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.AfterDrawLabel (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_afterDrawLabel_ILcom_renlera_base_ae_gmap_GLMapState_;
		public unsafe void AfterDrawLabel (int p0, global::Com.Renlera.Base.AE.Gmap.GLMapState p1)
		{
			// This is the same lazy lookup as AfterDrawFrame with an identical descriptor. Only
			// the name afterDrawLabel tells the two methods apart, so each keeps its own cached
			// ID.
			if (id_afterDrawLabel_ILcom_renlera_base_ae_gmap_GLMapState_ == IntPtr.Zero)
				id_afterDrawLabel_ILcom_renlera_base_ae_gmap_GLMapState_ = JNIEnv.GetMethodID (class_ref, "afterDrawLabel", "(ILcom/renlera/base/ae/gmap/GLMapState;)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_afterDrawLabel_ILcom_renlera_base_ae_gmap_GLMapState_, __args);
		}

		static Delegate cb_afterRendererOver_ILcom_renlera_base_ae_gmap_GLMapState_;
#pragma warning disable 0169
		static Delegate GetAfterRendererOver_ILcom_renlera_base_ae_gmap_GLMapState_Handler ()
		{
			if (cb_afterRendererOver_ILcom_renlera_base_ae_gmap_GLMapState_ == null)
				cb_afterRendererOver_ILcom_renlera_base_ae_gmap_GLMapState_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIL_V) n_AfterRendererOver_ILcom_renlera_base_ae_gmap_GLMapState_);
			return cb_afterRendererOver_ILcom_renlera_base_ae_gmap_GLMapState_;
		}

		static void n_AfterRendererOver_ILcom_renlera_base_ae_gmap_GLMapState_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
		{
			global::Com.Renlera.Base.Amap.Mapcore.Interfaces.IAMapListener __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Mapcore.Interfaces.IAMapListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Renlera.Base.AE.Gmap.GLMapState? p1 = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.GLMapState> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.AfterRendererOver (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_afterRendererOver_ILcom_renlera_base_ae_gmap_GLMapState_;
		public unsafe void AfterRendererOver (int p0, global::Com.Renlera.Base.AE.Gmap.GLMapState p1)
		{
			// afterRendererOver shares the same descriptor as well. A method ID found for one name
			// cannot stand in for another, which is why this field is separate.
			if (id_afterRendererOver_ILcom_renlera_base_ae_gmap_GLMapState_ == IntPtr.Zero)
				id_afterRendererOver_ILcom_renlera_base_ae_gmap_GLMapState_ = JNIEnv.GetMethodID (class_ref, "afterRendererOver", "(ILcom/renlera/base/ae/gmap/GLMapState;)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_afterRendererOver_ILcom_renlera_base_ae_gmap_GLMapState_, __args);
		}

		static Delegate cb_beforeDrawLabel_ILcom_renlera_base_ae_gmap_GLMapState_;
#pragma warning disable 0169
		static Delegate GetBeforeDrawLabel_ILcom_renlera_base_ae_gmap_GLMapState_Handler ()
		{
			if (cb_beforeDrawLabel_ILcom_renlera_base_ae_gmap_GLMapState_ == null)
				cb_beforeDrawLabel_ILcom_renlera_base_ae_gmap_GLMapState_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIL_V) n_BeforeDrawLabel_ILcom_renlera_base_ae_gmap_GLMapState_);
			return cb_beforeDrawLabel_ILcom_renlera_base_ae_gmap_GLMapState_;
		}

		static void n_BeforeDrawLabel_ILcom_renlera_base_ae_gmap_GLMapState_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
		{
			// Marshaling here matches the three after-drawing callbacks: the managed peer is found
			// without ownership, p1 may be null, and both values are forwarded unchanged.
			global::Com.Renlera.Base.Amap.Mapcore.Interfaces.IAMapListener __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Mapcore.Interfaces.IAMapListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Renlera.Base.AE.Gmap.GLMapState? p1 = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.GLMapState> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.BeforeDrawLabel (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_beforeDrawLabel_ILcom_renlera_base_ae_gmap_GLMapState_;
		public unsafe void BeforeDrawLabel (int p0, global::Com.Renlera.Base.AE.Gmap.GLMapState p1)
		{
			if (id_beforeDrawLabel_ILcom_renlera_base_ae_gmap_GLMapState_ == IntPtr.Zero)
				id_beforeDrawLabel_ILcom_renlera_base_ae_gmap_GLMapState_ = JNIEnv.GetMethodID (class_ref, "beforeDrawLabel", "(ILcom/renlera/base/ae/gmap/GLMapState;)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_beforeDrawLabel_ILcom_renlera_base_ae_gmap_GLMapState_, __args);
		}

	}

}
