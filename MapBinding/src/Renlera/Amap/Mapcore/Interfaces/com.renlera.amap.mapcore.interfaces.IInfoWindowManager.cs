/*
 * Exposes a Java info-window manager interface to C# and carries calls across JNI in both
 * directions. The interface declares eight void methods for the info window's animations, back
 * colour, back enable flag and back scale, plus starting the animation. Each method's Register
 * attribute ties it to a Java method name, a JNI signature and a handler getter on
 * IInfoWindowManagerInvoker. The invoker wraps a Java object that implements the interface. Its
 * public methods look up and cache a method ID against the object's runtime class, pack the
 * arguments into JValues and call into Java. In the other direction, each static handler getter
 * builds and caches one delegate to an n_ method, which resolves the managed peer and forwards the
 * arguments to the interface method.
 */
using System;

using Android.Runtime;

namespace Com.Renlera.Amap.Mapcore.Interfaces {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.renlera.amap.mapcore.interfaces']/interface[@name='IInfoWindowManager']"
	[Register ("com/renlera/amap/mapcore/interfaces/IInfoWindowManager", DoNotGenerateAcw=true)]
	public partial interface IInfoWindowManager : IJavaObject, global::Java.Interop.IJavaPeerable {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.amap.mapcore.interfaces']/interface[@name='IInfoWindowManager']/method[@name='setInfoWindowAnimation' and count(parameter)=2 and parameter[1][@type='com.amap.api.maps.model.animation.Animation'] and parameter[2][@type='com.amap.api.maps.model.animation.Animation.AnimationListener']]"
		[Register ("setInfoWindowAnimation", "(Lcom/amap/api/maps/model/animation/Animation;Lcom/amap/api/maps/model/animation/Animation$AnimationListener;)V", "GetSetInfoWindowAnimation_Lcom_amap_api_maps_model_animation_Animation_Lcom_amap_api_maps_model_animation_Animation_AnimationListener_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IInfoWindowManagerInvoker, MapBinding")]
		void SetInfoWindowAnimation (global::Com.Amap.Api.Maps.Model.Animation.Animation? p0, global::Com.Amap.Api.Maps.Model.Animation.Animation.IAnimationListener? p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.amap.mapcore.interfaces']/interface[@name='IInfoWindowManager']/method[@name='setInfoWindowAppearAnimation' and count(parameter)=1 and parameter[1][@type='com.amap.api.maps.model.animation.Animation']]"
		[Register ("setInfoWindowAppearAnimation", "(Lcom/amap/api/maps/model/animation/Animation;)V", "GetSetInfoWindowAppearAnimation_Lcom_amap_api_maps_model_animation_Animation_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IInfoWindowManagerInvoker, MapBinding")]
		void SetInfoWindowAppearAnimation (global::Com.Amap.Api.Maps.Model.Animation.Animation? p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.amap.mapcore.interfaces']/interface[@name='IInfoWindowManager']/method[@name='setInfoWindowBackColor' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setInfoWindowBackColor", "(I)V", "GetSetInfoWindowBackColor_IHandler:Com.Renlera.Amap.Mapcore.Interfaces.IInfoWindowManagerInvoker, MapBinding")]
		void SetInfoWindowBackColor (int p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.amap.mapcore.interfaces']/interface[@name='IInfoWindowManager']/method[@name='setInfoWindowBackEnable' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setInfoWindowBackEnable", "(Z)V", "GetSetInfoWindowBackEnable_ZHandler:Com.Renlera.Amap.Mapcore.Interfaces.IInfoWindowManagerInvoker, MapBinding")]
		void SetInfoWindowBackEnable (bool p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.amap.mapcore.interfaces']/interface[@name='IInfoWindowManager']/method[@name='setInfoWindowBackScale' and count(parameter)=2 and parameter[1][@type='float'] and parameter[2][@type='float']]"
		[Register ("setInfoWindowBackScale", "(FF)V", "GetSetInfoWindowBackScale_FFHandler:Com.Renlera.Amap.Mapcore.Interfaces.IInfoWindowManagerInvoker, MapBinding")]
		void SetInfoWindowBackScale (float p0, float p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.amap.mapcore.interfaces']/interface[@name='IInfoWindowManager']/method[@name='setInfoWindowDisappearAnimation' and count(parameter)=1 and parameter[1][@type='com.amap.api.maps.model.animation.Animation']]"
		[Register ("setInfoWindowDisappearAnimation", "(Lcom/amap/api/maps/model/animation/Animation;)V", "GetSetInfoWindowDisappearAnimation_Lcom_amap_api_maps_model_animation_Animation_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IInfoWindowManagerInvoker, MapBinding")]
		void SetInfoWindowDisappearAnimation (global::Com.Amap.Api.Maps.Model.Animation.Animation? p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.amap.mapcore.interfaces']/interface[@name='IInfoWindowManager']/method[@name='setInfoWindowMovingAnimation' and count(parameter)=1 and parameter[1][@type='com.amap.api.maps.model.animation.Animation']]"
		[Register ("setInfoWindowMovingAnimation", "(Lcom/amap/api/maps/model/animation/Animation;)V", "GetSetInfoWindowMovingAnimation_Lcom_amap_api_maps_model_animation_Animation_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IInfoWindowManagerInvoker, MapBinding")]
		void SetInfoWindowMovingAnimation (global::Com.Amap.Api.Maps.Model.Animation.Animation? p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.amap.mapcore.interfaces']/interface[@name='IInfoWindowManager']/method[@name='startAnimation' and count(parameter)=0]"
		[Register ("startAnimation", "()V", "GetStartAnimationHandler:Com.Renlera.Amap.Mapcore.Interfaces.IInfoWindowManagerInvoker, MapBinding")]
		void StartAnimation ();

	}

	/// <summary>
	/// Managed proxy for a Java object that is known only as this interface. It is built from a raw
	/// JNI handle, which Validate checks first. It holds a global reference to the object's
	/// concrete class, and every public method resolves its Java method against that class on first
	/// use.
	/// </summary>
	[global::Android.Runtime.Register ("com/renlera/amap/mapcore/interfaces/IInfoWindowManager", DoNotGenerateAcw=true)]
	internal class IInfoWindowManagerInvoker : global::Java.Lang.Object, IInfoWindowManager {

		/// <summary>
		/// Global reference to the wrapped object's runtime class. The constructor sets it and
		/// Dispose releases it. It is IntPtr.Zero after disposal, and every method ID lookup below
		/// goes through it.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Handle of the interface class itself, taken from _members rather than from any instance.
		/// Validate uses it for the instance-of check, so it names the interface, not the concrete
		/// class held in class_ref.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Returns the managed peer for a handle, typed as the interface. transfer says whether the
		/// caller's JNI reference is taken over (TransferLocalRef, TransferGlobalRef) or left with
		/// the caller (DoNotTransfer).
		/// </summary>
		public static new IInfoWindowManager? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IInfoWindowManager> (handle, transfer);
		}

		/// <summary>
		/// Runs before the base constructor sees the handle. A Java object that does not implement
		/// the interface is rejected with an InvalidCastException that names its actual class, and
		/// no peer is created for it.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.renlera.amap.mapcore.interfaces.IInfoWindowManager"));
			return handle;
		}

		/// <summary>
		/// Deletes the class global reference and zeroes the field, so a second Dispose skips the
		/// delete instead of freeing the same reference twice. The base cleanup runs afterwards in
		/// either case.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Shared per-type JNI metadata keyed on the interface's JNI name. JniPeerMembers,
		/// ThresholdType and java_class_ref all read from this one static instance.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/renlera/amap/mapcore/interfaces/IInfoWindowManager", typeof (IInfoWindowManagerInvoker));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports the concrete class from class_ref to the base type, not the interface class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return this.class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Validate is evaluated as the base constructor argument, so the type check happens before
		/// the handle is adopted under the given ownership.
		/// </summary>
		public IInfoWindowManagerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference. It is promoted to a global one so that it
			// outlives the current JNI frame, and the local is deleted right away so it does not
			// hold a local reference slot.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Cached delegate for Java-to-managed calls of setInfoWindowAnimation. Because it is
		/// static, one delegate serves every instance and stays referenced for the life of the
		/// type.
		/// </summary>
		static Delegate? cb_setInfoWindowAnimation_Lcom_amap_api_maps_model_animation_Animation_Lcom_amap_api_maps_model_animation_Animation_AnimationListener_;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute of SetInfoWindowAnimation on the interface. It builds
		/// the delegate on the first request and returns the same one afterwards. The
		/// _JniMarshal_PPLL_V cast matches the n_ method's four IntPtr parameters and its void
		/// return.
		/// </summary>
		static Delegate GetSetInfoWindowAnimation_Lcom_amap_api_maps_model_animation_Animation_Lcom_amap_api_maps_model_animation_Animation_AnimationListener_Handler ()
		{
			if (cb_setInfoWindowAnimation_Lcom_amap_api_maps_model_animation_Animation_Lcom_amap_api_maps_model_animation_Animation_AnimationListener_ == null)
				cb_setInfoWindowAnimation_Lcom_amap_api_maps_model_animation_Animation_Lcom_amap_api_maps_model_animation_Animation_AnimationListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_SetInfoWindowAnimation_Lcom_amap_api_maps_model_animation_Animation_Lcom_amap_api_maps_model_animation_Animation_AnimationListener_);
			return cb_setInfoWindowAnimation_Lcom_amap_api_maps_model_animation_Animation_Lcom_amap_api_maps_model_animation_Animation_AnimationListener_;
		}

		/// <summary>
		/// Entry point for Java calling into a managed implementation. Each raw handle is wrapped
		/// with DoNotTransfer because the references stay with the JNI caller, and a zero p0 or p1
		/// handle reaches the managed method as null. __this is resolved through the interface, so
		/// the call lands on whichever managed type implements it.
		/// </summary>
		static void n_SetInfoWindowAnimation_Lcom_amap_api_maps_model_animation_Animation_Lcom_amap_api_maps_model_animation_Animation_AnimationListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			IInfoWindowManager __this = global::Java.Lang.Object.GetObject<IInfoWindowManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Amap.Api.Maps.Model.Animation.Animation? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.Animation.Animation> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Amap.Api.Maps.Model.Animation.Animation.IAnimationListener? p1 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.Animation.Animation.IAnimationListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.SetInfoWindowAnimation (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for this invoker instance; zero means the ID has not been looked up yet.
		/// </summary>
		IntPtr id_setInfoWindowAnimation_Lcom_amap_api_maps_model_animation_Animation_Lcom_amap_api_maps_model_animation_Animation_AnimationListener_;
		public unsafe void SetInfoWindowAnimation (global::Com.Amap.Api.Maps.Model.Animation.Animation? p0, global::Com.Amap.Api.Maps.Model.Animation.Animation.IAnimationListener? p1)
		{
			// Looked up against class_ref, the object's own class, only on the first call; later
			// calls on the same invoker reuse the ID. The name and signature strings must match
			// the Java method exactly for the lookup to succeed.
			if (id_setInfoWindowAnimation_Lcom_amap_api_maps_model_animation_Animation_Lcom_amap_api_maps_model_animation_Animation_AnimationListener_ == IntPtr.Zero)
				id_setInfoWindowAnimation_Lcom_amap_api_maps_model_animation_Animation_Lcom_amap_api_maps_model_animation_Animation_AnimationListener_ = JNIEnv.GetMethodID (class_ref, "setInfoWindowAnimation", "(Lcom/amap/api/maps/model/animation/Animation;Lcom/amap/api/maps/model/animation/Animation$AnimationListener;)V");
			// The arguments live in a stack buffer that disappears when the method returns. That
			// is enough because Java reads them only during the synchronous call below.
			JValue* __args = stackalloc JValue [2];
			// A null managed argument becomes a zero handle, which Java sees as null. Otherwise
			// the existing peer's handle is passed without making a new reference, so ownership
			// stays with p0 and p1.
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			// The call goes through the instance handle, so Java dispatches to the object's own
			// implementation of the method.
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_setInfoWindowAnimation_Lcom_amap_api_maps_model_animation_Animation_Lcom_amap_api_maps_model_animation_Animation_AnimationListener_, __args);
		}

		static Delegate? cb_setInfoWindowAppearAnimation_Lcom_amap_api_maps_model_animation_Animation_;
#pragma warning disable 0169
		static Delegate GetSetInfoWindowAppearAnimation_Lcom_amap_api_maps_model_animation_Animation_Handler ()
		{
			if (cb_setInfoWindowAppearAnimation_Lcom_amap_api_maps_model_animation_Animation_ == null)
				cb_setInfoWindowAppearAnimation_Lcom_amap_api_maps_model_animation_Animation_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetInfoWindowAppearAnimation_Lcom_amap_api_maps_model_animation_Animation_);
			return cb_setInfoWindowAppearAnimation_Lcom_amap_api_maps_model_animation_Animation_;
		}

		static void n_SetInfoWindowAppearAnimation_Lcom_amap_api_maps_model_animation_Animation_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			IInfoWindowManager __this = global::Java.Lang.Object.GetObject<IInfoWindowManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Amap.Api.Maps.Model.Animation.Animation? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.Animation.Animation> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetInfoWindowAppearAnimation (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for setInfoWindowAppearAnimation, filled on the first call just like the
		/// others.
		/// </summary>
		IntPtr id_setInfoWindowAppearAnimation_Lcom_amap_api_maps_model_animation_Animation_;
		public unsafe void SetInfoWindowAppearAnimation (global::Com.Amap.Api.Maps.Model.Animation.Animation? p0)
		{
			if (id_setInfoWindowAppearAnimation_Lcom_amap_api_maps_model_animation_Animation_ == IntPtr.Zero)
				id_setInfoWindowAppearAnimation_Lcom_amap_api_maps_model_animation_Animation_ = JNIEnv.GetMethodID (class_ref, "setInfoWindowAppearAnimation", "(Lcom/amap/api/maps/model/animation/Animation;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_setInfoWindowAppearAnimation_Lcom_amap_api_maps_model_animation_Animation_, __args);
		}

		/// <summary>
		/// Delegate cache for setInfoWindowBackColor. The getter below creates it at most once
		/// while the field stays non-null.
		/// </summary>
		static Delegate? cb_setInfoWindowBackColor_I;
#pragma warning disable 0169
		static Delegate GetSetInfoWindowBackColor_IHandler ()
		{
			if (cb_setInfoWindowBackColor_I == null)
				cb_setInfoWindowBackColor_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetInfoWindowBackColor_I);
			return cb_setInfoWindowBackColor_I;
		}

		/// <summary>
		/// The int arrives by value, so only the receiver needs resolving before the call is
		/// forwarded.
		/// </summary>
		static void n_SetInfoWindowBackColor_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			IInfoWindowManager __this = global::Java.Lang.Object.GetObject<IInfoWindowManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetInfoWindowBackColor (p0);
		}
#pragma warning restore 0169

		IntPtr id_setInfoWindowBackColor_I;
		public unsafe void SetInfoWindowBackColor (int p0)
		{
			if (id_setInfoWindowBackColor_I == IntPtr.Zero)
				id_setInfoWindowBackColor_I = JNIEnv.GetMethodID (class_ref, "setInfoWindowBackColor", "(I)V");
			JValue* __args = stackalloc JValue [1];
			// The int is stored directly in the JValue, so any int value, negative ones included,
			// reaches Java's int parameter of (I)V unchanged.
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_setInfoWindowBackColor_I, __args);
		}

		static Delegate? cb_setInfoWindowBackEnable_Z;
#pragma warning disable 0169
		static Delegate GetSetInfoWindowBackEnable_ZHandler ()
		{
			if (cb_setInfoWindowBackEnable_Z == null)
				cb_setInfoWindowBackEnable_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetInfoWindowBackEnable_Z);
			return cb_setInfoWindowBackEnable_Z;
		}

		/// <summary>
		/// The flag is declared bool here, so no handle wrapping is needed; as in the other
		/// handlers, only __this is looked up.
		/// </summary>
		static void n_SetInfoWindowBackEnable_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			IInfoWindowManager __this = global::Java.Lang.Object.GetObject<IInfoWindowManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetInfoWindowBackEnable (p0);
		}
#pragma warning restore 0169

		IntPtr id_setInfoWindowBackEnable_Z;
		public unsafe void SetInfoWindowBackEnable (bool p0)
		{
			if (id_setInfoWindowBackEnable_Z == IntPtr.Zero)
				id_setInfoWindowBackEnable_Z = JNIEnv.GetMethodID (class_ref, "setInfoWindowBackEnable", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			// new JValue(bool) carries the flag as the JNI boolean that the Z in (Z)V expects.
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_setInfoWindowBackEnable_Z, __args);
		}

		static Delegate? cb_setInfoWindowBackScale_FF;
#pragma warning disable 0169
		static Delegate GetSetInfoWindowBackScale_FFHandler ()
		{
			if (cb_setInfoWindowBackScale_FF == null)
				cb_setInfoWindowBackScale_FF = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPFF_V) n_SetInfoWindowBackScale_FF);
			return cb_setInfoWindowBackScale_FF;
		}

		/// <summary>
		/// The two floats are forwarded in the order Java passed them: p0 first, then p1.
		/// </summary>
		static void n_SetInfoWindowBackScale_FF (IntPtr jnienv, IntPtr native__this, float p0, float p1)
		{
			IInfoWindowManager __this = global::Java.Lang.Object.GetObject<IInfoWindowManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetInfoWindowBackScale (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_setInfoWindowBackScale_FF;
		public unsafe void SetInfoWindowBackScale (float p0, float p1)
		{
			if (id_setInfoWindowBackScale_FF == IntPtr.Zero)
				id_setInfoWindowBackScale_FF = JNIEnv.GetMethodID (class_ref, "setInfoWindowBackScale", "(FF)V");
			// Slot order matters: p0 goes into slot 0 and p1 into slot 1 to match (FF)V, and
			// swapping them would silently swap the two values Java receives.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_setInfoWindowBackScale_FF, __args);
		}

		/// <summary>
		/// The Appear, Disappear and Moving handlers all use the _JniMarshal_PPL_V shape because
		/// each one takes a single object argument after env and receiver.
		/// </summary>
		static Delegate? cb_setInfoWindowDisappearAnimation_Lcom_amap_api_maps_model_animation_Animation_;
#pragma warning disable 0169
		static Delegate GetSetInfoWindowDisappearAnimation_Lcom_amap_api_maps_model_animation_Animation_Handler ()
		{
			if (cb_setInfoWindowDisappearAnimation_Lcom_amap_api_maps_model_animation_Animation_ == null)
				cb_setInfoWindowDisappearAnimation_Lcom_amap_api_maps_model_animation_Animation_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetInfoWindowDisappearAnimation_Lcom_amap_api_maps_model_animation_Animation_);
			return cb_setInfoWindowDisappearAnimation_Lcom_amap_api_maps_model_animation_Animation_;
		}

		static void n_SetInfoWindowDisappearAnimation_Lcom_amap_api_maps_model_animation_Animation_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			IInfoWindowManager __this = global::Java.Lang.Object.GetObject<IInfoWindowManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Amap.Api.Maps.Model.Animation.Animation? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.Animation.Animation> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetInfoWindowDisappearAnimation (p0);
		}
#pragma warning restore 0169

		IntPtr id_setInfoWindowDisappearAnimation_Lcom_amap_api_maps_model_animation_Animation_;
		public unsafe void SetInfoWindowDisappearAnimation (global::Com.Amap.Api.Maps.Model.Animation.Animation? p0)
		{
			if (id_setInfoWindowDisappearAnimation_Lcom_amap_api_maps_model_animation_Animation_ == IntPtr.Zero)
				id_setInfoWindowDisappearAnimation_Lcom_amap_api_maps_model_animation_Animation_ = JNIEnv.GetMethodID (class_ref, "setInfoWindowDisappearAnimation", "(Lcom/amap/api/maps/model/animation/Animation;)V");
			JValue* __args = stackalloc JValue [1];
			// A null animation is passed as a zero handle, just as in
			// SetInfoWindowAppearAnimation.
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_setInfoWindowDisappearAnimation_Lcom_amap_api_maps_model_animation_Animation_, __args);
		}

		/// <summary>
		/// Delegate cache for setInfoWindowMovingAnimation, following the same create-once pattern.
		/// </summary>
		static Delegate? cb_setInfoWindowMovingAnimation_Lcom_amap_api_maps_model_animation_Animation_;
#pragma warning disable 0169
		static Delegate GetSetInfoWindowMovingAnimation_Lcom_amap_api_maps_model_animation_Animation_Handler ()
		{
			if (cb_setInfoWindowMovingAnimation_Lcom_amap_api_maps_model_animation_Animation_ == null)
				cb_setInfoWindowMovingAnimation_Lcom_amap_api_maps_model_animation_Animation_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetInfoWindowMovingAnimation_Lcom_amap_api_maps_model_animation_Animation_);
			return cb_setInfoWindowMovingAnimation_Lcom_amap_api_maps_model_animation_Animation_;
		}

		static void n_SetInfoWindowMovingAnimation_Lcom_amap_api_maps_model_animation_Animation_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			IInfoWindowManager __this = global::Java.Lang.Object.GetObject<IInfoWindowManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Amap.Api.Maps.Model.Animation.Animation? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.Animation.Animation> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetInfoWindowMovingAnimation (p0);
		}
#pragma warning restore 0169

		IntPtr id_setInfoWindowMovingAnimation_Lcom_amap_api_maps_model_animation_Animation_;
		public unsafe void SetInfoWindowMovingAnimation (global::Com.Amap.Api.Maps.Model.Animation.Animation? p0)
		{
			if (id_setInfoWindowMovingAnimation_Lcom_amap_api_maps_model_animation_Animation_ == IntPtr.Zero)
				id_setInfoWindowMovingAnimation_Lcom_amap_api_maps_model_animation_Animation_ = JNIEnv.GetMethodID (class_ref, "setInfoWindowMovingAnimation", "(Lcom/amap/api/maps/model/animation/Animation;)V");
			JValue* __args = stackalloc JValue [1];
			// As in the other object setters, the peer's existing handle is borrowed for the call
			// rather than duplicated.
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_setInfoWindowMovingAnimation_Lcom_amap_api_maps_model_animation_Animation_, __args);
		}

		static Delegate? cb_startAnimation;
#pragma warning disable 0169
		/// <summary>
		/// Getter for the no-argument startAnimation callback. _JniMarshal_PP_V matches
		/// n_StartAnimation, which takes only the env and receiver pointers.
		/// </summary>
		static Delegate GetStartAnimationHandler ()
		{
			if (cb_startAnimation == null)
				cb_startAnimation = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_StartAnimation);
			return cb_startAnimation;
		}

		/// <summary>
		/// There are no arguments beyond env and receiver, so only the receiver is resolved before
		/// the call is forwarded.
		/// </summary>
		static void n_StartAnimation (IntPtr jnienv, IntPtr native__this)
		{
			IInfoWindowManager __this = global::Java.Lang.Object.GetObject<IInfoWindowManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.StartAnimation ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for startAnimation, looked up with the signature ()V.
		/// </summary>
		IntPtr id_startAnimation;
		public unsafe void StartAnimation ()
		{
			if (id_startAnimation == IntPtr.Zero)
				id_startAnimation = JNIEnv.GetMethodID (class_ref, "startAnimation", "()V");
			// With no arguments to pass, the overload without a JValue buffer is used, so nothing
			// is stack-allocated here.
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_startAnimation);
		}

	}
}
