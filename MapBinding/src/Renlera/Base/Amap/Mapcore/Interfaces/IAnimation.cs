/*
 * Binds a Java animation interface with three methods: one takes a GLAnimation, one takes an
 * animation listener, and startAnimation returns a boolean. IAnimation is internal, so only this
 * assembly sees it. For calls from C#, IAnimationInvoker wraps an existing Java object
 * implementing the interface and resolves method IDs lazily against the object's runtime class,
 * which it holds in class_ref. For calls from Java, the static n_ methods carry each call into a
 * managed implementation. Disposing the invoker releases class_ref.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Renlera.Base.Amap.Mapcore.Interfaces {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.renlera.base.amap.mapcore.interfaces']/interface[@name='IAnimation']"
	[Register ("com/renlera/base/amap/mapcore/interfaces/IAnimation", "", "Com.Renlera.Base.Amap.Mapcore.Interfaces.IAnimationInvoker")]
	internal interface IAnimation : IJavaObject, global::Java.Interop.IJavaPeerable {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore.interfaces']/interface[@name='IAnimation']/method[@name='setAnimation' and count(parameter)=1 and parameter[1][@type='com.renlera.amap.mapcore.animation.GLAnimation']]"
		[Register ("setAnimation", "(Lcom/renlera/amap/mapcore/animation/GLAnimation;)V", "GetSetAnimation_Lcom_renlera_amap_mapcore_animation_GLAnimation_Handler:Com.Renlera.Base.Amap.Mapcore.Interfaces.IAnimationInvoker, MapBinding")]
		void SetAnimation (global::Com.Renlera.Amap.Mapcore.Animation.GLAnimation? p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore.interfaces']/interface[@name='IAnimation']/method[@name='setAnimationListener' and count(parameter)=1 and parameter[1][@type='com.amap.api.maps.model.animation.Animation.AnimationListener']]"
		[Register ("setAnimationListener", "(Lcom/amap/api/maps/model/animation/Animation$AnimationListener;)V", "GetSetAnimationListener_Lcom_amap_api_maps_model_animation_Animation_AnimationListener_Handler:Com.Renlera.Base.Amap.Mapcore.Interfaces.IAnimationInvoker, MapBinding")]
		void SetAnimationListener (global::Com.Amap.Api.Maps.Model.Animation.Animation.IAnimationListener? p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore.interfaces']/interface[@name='IAnimation']/method[@name='startAnimation' and count(parameter)=0]"
		[Register ("startAnimation", "()Z", "GetStartAnimationHandler:Com.Renlera.Base.Amap.Mapcore.Interfaces.IAnimationInvoker, MapBinding")]
		bool StartAnimation ();

	}

	/// <summary>
	/// Registered under the interface's Java name without a Java class of its own, because it only
	/// wraps Java objects that already exist.
	/// </summary>
	[global::Android.Runtime.Register ("com/renlera/base/amap/mapcore/interfaces/IAnimation", DoNotGenerateAcw=true)]
	internal class IAnimationInvoker : global::Java.Lang.Object, IAnimation {
		/// <summary>
		/// Peer members for the interface type, shared by every invoker. java_class_ref and
		/// ThresholdType read from it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/renlera/base/amap/mapcore/interfaces/IAnimation", typeof (IAnimationInvoker));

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
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global reference to the wrapped object's concrete class, owned by this invoker from the
		/// constructor until Dispose. Every method ID below is looked up against it.
		/// </summary>
		IntPtr class_ref;

		public static global::Com.Renlera.Base.Amap.Mapcore.Interfaces.IAnimation GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Mapcore.Interfaces.IAnimation> (handle, transfer);
		}

		/// <summary>
		/// Called in the base-constructor argument, so a handle that does not implement IAnimation
		/// throws InvalidCastException, naming its real Java class, before anything is bound.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.renlera.base.amap.mapcore.interfaces.IAnimation"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Deleting the reference and then zeroing the field means repeated Dispose calls
			// release the global reference only once.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IAnimationInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The class comes back as a local reference. It is promoted to a global one so that
			// later lookups still work, and the local reference is freed straight away.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Cached delegate for Java's setAnimation, built once from the _JniMarshal_PPL_V shape:
		/// the env, this and one object reference, returning void.
		/// </summary>
		static Delegate cb_setAnimation_Lcom_renlera_amap_mapcore_animation_GLAnimation_;
#pragma warning disable 0169
		static Delegate GetSetAnimation_Lcom_renlera_amap_mapcore_animation_GLAnimation_Handler ()
		{
			if (cb_setAnimation_Lcom_renlera_amap_mapcore_animation_GLAnimation_ == null)
				cb_setAnimation_Lcom_renlera_amap_mapcore_animation_GLAnimation_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetAnimation_Lcom_renlera_amap_mapcore_animation_GLAnimation_);
			return cb_setAnimation_Lcom_renlera_amap_mapcore_animation_GLAnimation_;
		}

		static void n_SetAnimation_Lcom_renlera_amap_mapcore_animation_GLAnimation_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Renlera.Base.Amap.Mapcore.Interfaces.IAnimation __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Mapcore.Interfaces.IAnimation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// p0 is resolved without taking ownership and is null when Java passes null.
			global::Com.Renlera.Amap.Mapcore.Animation.GLAnimation? p0 = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Animation.GLAnimation> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetAnimation (p0);
		}
#pragma warning restore 0169

		IntPtr id_setAnimation_Lcom_renlera_amap_mapcore_animation_GLAnimation_;
		public unsafe void SetAnimation (global::Com.Renlera.Amap.Mapcore.Animation.GLAnimation? p0)
		{
			if (id_setAnimation_Lcom_renlera_amap_mapcore_animation_GLAnimation_ == IntPtr.Zero)
				id_setAnimation_Lcom_renlera_amap_mapcore_animation_GLAnimation_ = JNIEnv.GetMethodID (class_ref, "setAnimation", "(Lcom/renlera/amap/mapcore/animation/GLAnimation;)V");
			// A one-slot argument buffer on the stack holds the GLAnimation for the
			// single-parameter descriptor.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setAnimation_Lcom_renlera_amap_mapcore_animation_GLAnimation_, __args);
		}

		static Delegate cb_setAnimationListener_Lcom_amap_api_maps_model_animation_Animation_AnimationListener_;
#pragma warning disable 0169
		static Delegate GetSetAnimationListener_Lcom_amap_api_maps_model_animation_Animation_AnimationListener_Handler ()
		{
			if (cb_setAnimationListener_Lcom_amap_api_maps_model_animation_Animation_AnimationListener_ == null)
				cb_setAnimationListener_Lcom_amap_api_maps_model_animation_Animation_AnimationListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetAnimationListener_Lcom_amap_api_maps_model_animation_Animation_AnimationListener_);
			return cb_setAnimationListener_Lcom_amap_api_maps_model_animation_Animation_AnimationListener_;
		}

		static void n_SetAnimationListener_Lcom_amap_api_maps_model_animation_Animation_AnimationListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Renlera.Base.Amap.Mapcore.Interfaces.IAnimation __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Mapcore.Interfaces.IAnimation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The listener is resolved as the bound Animation.IAnimationListener type, and a null
			// Java reference gives null.
			global::Com.Amap.Api.Maps.Model.Animation.Animation.IAnimationListener? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.Animation.Animation.IAnimationListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetAnimationListener (p0);
		}
#pragma warning restore 0169

		IntPtr id_setAnimationListener_Lcom_amap_api_maps_model_animation_Animation_AnimationListener_;
		public unsafe void SetAnimationListener (global::Com.Amap.Api.Maps.Model.Animation.Animation.IAnimationListener? p0)
		{
			if (id_setAnimationListener_Lcom_amap_api_maps_model_animation_Animation_AnimationListener_ == IntPtr.Zero)
				id_setAnimationListener_Lcom_amap_api_maps_model_animation_Animation_AnimationListener_ = JNIEnv.GetMethodID (class_ref, "setAnimationListener", "(Lcom/amap/api/maps/model/animation/Animation$AnimationListener;)V");
			JValue* __args = stackalloc JValue [1];
			// Null becomes IntPtr.Zero, which Java sees as null. Otherwise the listener's Handle
			// is read through a cast to Java.Lang.Object, so a listener that is not such an object
			// makes the cast throw InvalidCastException.
			__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setAnimationListener_Lcom_amap_api_maps_model_animation_Animation_AnimationListener_, __args);
		}

		/// <summary>
		/// Unlike the other two methods, startAnimation returns a value. Its _JniMarshal_PP_Z shape
		/// takes the env and this and returns a JNI boolean.
		/// </summary>
		static Delegate cb_startAnimation;
#pragma warning disable 0169
		static Delegate GetStartAnimationHandler ()
		{
			if (cb_startAnimation == null)
				cb_startAnimation = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_StartAnimation);
			return cb_startAnimation;
		}

		static bool n_StartAnimation (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renlera.Base.Amap.Mapcore.Interfaces.IAnimation __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Mapcore.Interfaces.IAnimation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The managed implementation's result is handed straight back to the Java caller.
			return __this.StartAnimation ();
		}
#pragma warning restore 0169

		IntPtr id_startAnimation;
		public bool StartAnimation ()
		{
			if (id_startAnimation == IntPtr.Zero)
				id_startAnimation = JNIEnv.GetMethodID (class_ref, "startAnimation", "()Z");
			// CallBooleanMethod runs the wrapped object's startAnimation by virtual dispatch and
			// converts the JNI boolean result to bool.
			return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_startAnimation);
		}

	}

}
