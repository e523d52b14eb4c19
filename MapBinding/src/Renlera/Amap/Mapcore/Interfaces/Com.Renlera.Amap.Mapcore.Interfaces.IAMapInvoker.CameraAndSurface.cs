/*
 * Bridges a Java map interface to .NET in both directions for its camera, tile overlay, clearing,
 * GL surface and frame methods. Each Java method gets four members. A static delegate field and
 * its handler getter wrap a static n_ method that Java invokes, which finds the managed object and
 * forwards the arguments. An instance method ID field and a public method call the Java method
 * through JNIEnv. The method ID is looked up once per instance, and each handler delegate once per
 * process. Object arguments travel as JNI handles, with null mapped to IntPtr.Zero, and returned
 * objects are wrapped by GetObject.
 */
using System;
using Android.Runtime;

namespace Com.Renlera.Amap.Mapcore.Interfaces {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.renlera.amap.mapcore.interfaces']/interface[@name='IAMap']"
	[global::Android.Runtime.Register ("com/renlera/amap/mapcore/interfaces/IAMap", DoNotGenerateAcw=true)]
	internal partial class IAMapInvoker : global::Java.Lang.Object, global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap {

		/// <summary>
		/// Holds the handler delegate for addTileOverlay. It stays null until the getter below
		/// first runs, and later calls reuse the same instance because the field is static and
		/// shared by every invoker.
		/// </summary>
		static Delegate cb_addTileOverlay_Lcom_amap_api_maps_model_TileOverlayOptions_;
#pragma warning disable 0169
		/// <summary>
		/// Creates the delegate lazily by wrapping n_AddTileOverlay in
		/// JNINativeWrapper.CreateDelegate. The cast to _JniMarshal_PPL_L fixes the native shape:
		/// two pointers for the environment and receiver, one object handle in, and one object
		/// handle out. No lock is taken, so two threads arriving together can each build a
		/// delegate, and the later assignment wins.
		/// </summary>
		static Delegate GetAddTileOverlay_Lcom_amap_api_maps_model_TileOverlayOptions_Handler ()
		{
			if (cb_addTileOverlay_Lcom_amap_api_maps_model_TileOverlayOptions_ == null)
				cb_addTileOverlay_Lcom_amap_api_maps_model_TileOverlayOptions_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_AddTileOverlay_Lcom_amap_api_maps_model_TileOverlayOptions_);
			return cb_addTileOverlay_Lcom_amap_api_maps_model_TileOverlayOptions_;
		}

		/// <summary>
		/// Entry point when Java calls addTileOverlay on this object. It turns the raw handles into
		/// managed objects, calls the managed AddTileOverlay, and converts the result back into a
		/// handle that Java can use.
		/// </summary>
		static IntPtr n_AddTileOverlay_Lcom_amap_api_maps_model_TileOverlayOptions_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// DoNotTransfer leaves the JNI references owned by the caller. The wrapper must not
			// release them, because Java still owns the receiver and argument handles for the rest
			// of the call.
			global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Amap.Api.Maps.Model.TileOverlayOptions p0 = global::Java.Lang.Object.GetObject<Com.Amap.Api.Maps.Model.TileOverlayOptions> (native_p0, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle produces a local reference for the returned TileOverlay. That
			// handle is what the native return value carries back to Java.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.AddTileOverlay (p0));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Caches the JNI method ID for this instance. IntPtr.Zero means it has not been looked up
		/// yet, so the first call to AddTileOverlay pays for GetMethodID and later calls reuse the
		/// ID.
		/// </summary>
		IntPtr id_addTileOverlay_Lcom_amap_api_maps_model_TileOverlayOptions_;
		/// <summary>
		/// Managed-to-Java direction: it packs the options handle into a one-slot argument block
		/// and invokes addTileOverlay on the Java object behind Handle.
		/// </summary>
		public unsafe global::Com.Amap.Api.Maps.Model.TileOverlay AddTileOverlay (global::Com.Amap.Api.Maps.Model.TileOverlayOptions p0)
		{
			// The signature string must match the Java method exactly, one object parameter and a
			// TileOverlay return. GetMethodID resolves the name and signature together, so a
			// mismatch here fails the lookup rather than calling some other overload.
			if (id_addTileOverlay_Lcom_amap_api_maps_model_TileOverlayOptions_ == IntPtr.Zero)
				id_addTileOverlay_Lcom_amap_api_maps_model_TileOverlayOptions_ = JNIEnv.GetMethodID (class_ref, "addTileOverlay", "(Lcom/amap/api/maps/model/TileOverlayOptions;)Lcom/amap/api/maps/model/TileOverlay;");
			// The argument block lives on the stack only for this call, so nothing on the heap
			// needs freeing afterwards. Its length must equal the number of parameters in the
			// signature above.
			JValue* __args = stackalloc JValue [1];
			// A null options object is passed as IntPtr.Zero, which Java receives as a null
			// reference.
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : p0.Handle);
			// TransferLocalRef hands the local reference returned by CallObjectMethod to the
			// managed wrapper. The wrapper takes ownership, so the reference is not left for this
			// method to delete.
			global::Com.Amap.Api.Maps.Model.TileOverlay __ret = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.TileOverlay> (JNIEnv.CallObjectMethod  (Handle, id_addTileOverlay_Lcom_amap_api_maps_model_TileOverlayOptions_, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Cached handler for animateCamera, built the same lazy way as the one above. Here the
		/// shape is _JniMarshal_PPL_V because the Java method takes one object and returns void.
		/// </summary>
		static Delegate cb_animateCamera_Lcom_amap_api_maps_CameraUpdate_;
#pragma warning disable 0169
		static Delegate GetAnimateCamera_Lcom_amap_api_maps_CameraUpdate_Handler ()
		{
			if (cb_animateCamera_Lcom_amap_api_maps_CameraUpdate_ == null)
				cb_animateCamera_Lcom_amap_api_maps_CameraUpdate_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_AnimateCamera_Lcom_amap_api_maps_CameraUpdate_);
			return cb_animateCamera_Lcom_amap_api_maps_CameraUpdate_;
		}

		/// <summary>
		/// The void callback has no result to convert back. It only resolves the receiver and the
		/// CameraUpdate, then forwards the call.
		/// </summary>
		static void n_AnimateCamera_Lcom_amap_api_maps_CameraUpdate_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Amap.Api.Maps.CameraUpdate p0 = global::Java.Lang.Object.GetObject<Com.Amap.Api.Maps.CameraUpdate> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.AnimateCamera (p0);
		}
#pragma warning restore 0169

		IntPtr id_animateCamera_Lcom_amap_api_maps_CameraUpdate_;
		/// <summary>
		/// Passes a single CameraUpdate handle and uses CallVoidMethod, since the signature ends in
		/// V.
		/// </summary>
		public unsafe void AnimateCamera (global::Com.Amap.Api.Maps.CameraUpdate p0)
		{
			if (id_animateCamera_Lcom_amap_api_maps_CameraUpdate_ == IntPtr.Zero)
				id_animateCamera_Lcom_amap_api_maps_CameraUpdate_ = JNIEnv.GetMethodID (class_ref, "animateCamera", "(Lcom/amap/api/maps/CameraUpdate;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : p0.Handle);
			JNIEnv.CallVoidMethod (Handle, id_animateCamera_Lcom_amap_api_maps_CameraUpdate_, __args);
		}

		/// <summary>
		/// The handler for the two-argument animation overload uses _JniMarshal_PPLL_V: two
		/// pointers, two object handles, and a void return.
		/// </summary>
		static Delegate cb_animateCameraWithCallback_Lcom_amap_api_maps_CameraUpdate_Lcom_amap_api_maps_AMap_CancelableCallback_;
#pragma warning disable 0169
		static Delegate GetAnimateCameraWithCallback_Lcom_amap_api_maps_CameraUpdate_Lcom_amap_api_maps_AMap_CancelableCallback_Handler ()
		{
			if (cb_animateCameraWithCallback_Lcom_amap_api_maps_CameraUpdate_Lcom_amap_api_maps_AMap_CancelableCallback_ == null)
				cb_animateCameraWithCallback_Lcom_amap_api_maps_CameraUpdate_Lcom_amap_api_maps_AMap_CancelableCallback_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_AnimateCameraWithCallback_Lcom_amap_api_maps_CameraUpdate_Lcom_amap_api_maps_AMap_CancelableCallback_);
			return cb_animateCameraWithCallback_Lcom_amap_api_maps_CameraUpdate_Lcom_amap_api_maps_AMap_CancelableCallback_;
		}

		static void n_AnimateCameraWithCallback_Lcom_amap_api_maps_CameraUpdate_Lcom_amap_api_maps_AMap_CancelableCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Amap.Api.Maps.CameraUpdate p0 = global::Java.Lang.Object.GetObject<Com.Amap.Api.Maps.CameraUpdate> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The callback argument is looked up as the managed ICancelableCallback interface. The
			// managed implementation therefore receives an interface reference even when Java
			// passes its own implementation.
			global::Com.Amap.Api.Maps.AMap.ICancelableCallback p1 = global::Java.Lang.Object.GetObject<Com.Amap.Api.Maps.AMap.ICancelableCallback> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.AnimateCameraWithCallback (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_animateCameraWithCallback_Lcom_amap_api_maps_CameraUpdate_Lcom_amap_api_maps_AMap_CancelableCallback_;
		/// <summary>
		/// The camera update goes into slot 0 and the callback into slot 1. That order is the one
		/// the JNI signature below declares, so swapping them would hand Java the wrong object
		/// types.
		/// </summary>
		public unsafe void AnimateCameraWithCallback (global::Com.Amap.Api.Maps.CameraUpdate p0, global::Com.Amap.Api.Maps.AMap.ICancelableCallback p1)
		{
			if (id_animateCameraWithCallback_Lcom_amap_api_maps_CameraUpdate_Lcom_amap_api_maps_AMap_CancelableCallback_ == IntPtr.Zero)
				id_animateCameraWithCallback_Lcom_amap_api_maps_CameraUpdate_Lcom_amap_api_maps_AMap_CancelableCallback_ = JNIEnv.GetMethodID (class_ref, "animateCameraWithCallback", "(Lcom/amap/api/maps/CameraUpdate;Lcom/amap/api/maps/AMap$CancelableCallback;)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : p0.Handle);
			// ICancelableCallback is an interface, so the value is cast to Java.Lang.Object to
			// reach its Handle. A managed implementation that does not derive from
			// Java.Lang.Object would throw InvalidCastException at this cast.
			__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			JNIEnv.CallVoidMethod (Handle, id_animateCameraWithCallback_Lcom_amap_api_maps_CameraUpdate_Lcom_amap_api_maps_AMap_CancelableCallback_, __args);
		}

		/// <summary>
		/// Worked example of the marshaller naming, traced against the n_ method below: PP are
		/// jnienv and native__this, L is the CameraUpdate handle, J is the long duration, L is the
		/// callback handle, and V is the void return.
		/// </summary>
		static Delegate cb_animateCameraWithDurationAndCallback_Lcom_amap_api_maps_CameraUpdate_JLcom_amap_api_maps_AMap_CancelableCallback_;
#pragma warning disable 0169
		static Delegate GetAnimateCameraWithDurationAndCallback_Lcom_amap_api_maps_CameraUpdate_JLcom_amap_api_maps_AMap_CancelableCallback_Handler ()
		{
			if (cb_animateCameraWithDurationAndCallback_Lcom_amap_api_maps_CameraUpdate_JLcom_amap_api_maps_AMap_CancelableCallback_ == null)
				cb_animateCameraWithDurationAndCallback_Lcom_amap_api_maps_CameraUpdate_JLcom_amap_api_maps_AMap_CancelableCallback_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLJL_V) n_AnimateCameraWithDurationAndCallback_Lcom_amap_api_maps_CameraUpdate_JLcom_amap_api_maps_AMap_CancelableCallback_);
			return cb_animateCameraWithDurationAndCallback_Lcom_amap_api_maps_CameraUpdate_JLcom_amap_api_maps_AMap_CancelableCallback_;
		}

		/// <summary>
		/// The long parameter arrives by value and needs no lookup. Only the two object handles are
		/// resolved through GetObject before forwarding.
		/// </summary>
		static void n_AnimateCameraWithDurationAndCallback_Lcom_amap_api_maps_CameraUpdate_JLcom_amap_api_maps_AMap_CancelableCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, long p1, IntPtr native_p2)
		{
			global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Amap.Api.Maps.CameraUpdate p0 = global::Java.Lang.Object.GetObject<Com.Amap.Api.Maps.CameraUpdate> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Amap.Api.Maps.AMap.ICancelableCallback p2 = global::Java.Lang.Object.GetObject<Com.Amap.Api.Maps.AMap.ICancelableCallback> (native_p2, JniHandleOwnership.DoNotTransfer);
			__this.AnimateCameraWithDurationAndCallback (p0, p1, p2);
		}
#pragma warning restore 0169

		IntPtr id_animateCameraWithDurationAndCallback_Lcom_amap_api_maps_CameraUpdate_JLcom_amap_api_maps_AMap_CancelableCallback_;
		public unsafe void AnimateCameraWithDurationAndCallback (global::Com.Amap.Api.Maps.CameraUpdate p0, long p1, global::Com.Amap.Api.Maps.AMap.ICancelableCallback p2)
		{
			// The J between the two object types in the signature is the JNI code for a Java long.
			// It matches the C# long p1 placed in slot 1.
			if (id_animateCameraWithDurationAndCallback_Lcom_amap_api_maps_CameraUpdate_JLcom_amap_api_maps_AMap_CancelableCallback_ == IntPtr.Zero)
				id_animateCameraWithDurationAndCallback_Lcom_amap_api_maps_CameraUpdate_JLcom_amap_api_maps_AMap_CancelableCallback_ = JNIEnv.GetMethodID (class_ref, "animateCameraWithDurationAndCallback", "(Lcom/amap/api/maps/CameraUpdate;JLcom/amap/api/maps/AMap$CancelableCallback;)V");
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : p0.Handle);
			// JValue keeps the 64-bit value as a long, so the duration reaches Java without
			// narrowing.
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
			JNIEnv.CallVoidMethod (Handle, id_animateCameraWithDurationAndCallback_Lcom_amap_api_maps_CameraUpdate_JLcom_amap_api_maps_AMap_CancelableCallback_, __args);
		}

		/// <summary>
		/// The handler shape _JniMarshal_PPIIIILL_L spells out four ints, two object handles and an
		/// object result, the same as the Java signature (IIIIL...;L...;)L...;.
		/// </summary>
		static Delegate cb_calculateZoomToSpanLevel_IIIILcom_amap_api_maps_model_LatLng_Lcom_amap_api_maps_model_LatLng_;
#pragma warning disable 0169
		static Delegate GetCalculateZoomToSpanLevel_IIIILcom_amap_api_maps_model_LatLng_Lcom_amap_api_maps_model_LatLng_Handler ()
		{
			if (cb_calculateZoomToSpanLevel_IIIILcom_amap_api_maps_model_LatLng_Lcom_amap_api_maps_model_LatLng_ == null)
				cb_calculateZoomToSpanLevel_IIIILcom_amap_api_maps_model_LatLng_Lcom_amap_api_maps_model_LatLng_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIIIILL_L) n_CalculateZoomToSpanLevel_IIIILcom_amap_api_maps_model_LatLng_Lcom_amap_api_maps_model_LatLng_);
			return cb_calculateZoomToSpanLevel_IIIILcom_amap_api_maps_model_LatLng_Lcom_amap_api_maps_model_LatLng_;
		}

		/// <summary>
		/// The four int parameters pass through unchanged. Only the two LatLng handles need
		/// converting into managed wrappers.
		/// </summary>
		static IntPtr n_CalculateZoomToSpanLevel_IIIILcom_amap_api_maps_model_LatLng_Lcom_amap_api_maps_model_LatLng_ (IntPtr jnienv, IntPtr native__this, int p0, int p1, int p2, int p3, IntPtr native_p4, IntPtr native_p5)
		{
			global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Amap.Api.Maps.Model.LatLng p4 = global::Java.Lang.Object.GetObject<Com.Amap.Api.Maps.Model.LatLng> (native_p4, JniHandleOwnership.DoNotTransfer);
			global::Com.Amap.Api.Maps.Model.LatLng p5 = global::Java.Lang.Object.GetObject<Com.Amap.Api.Maps.Model.LatLng> (native_p5, JniHandleOwnership.DoNotTransfer);
			// The Pair produced by the managed implementation is returned to Java as a new local
			// handle.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.CalculateZoomToSpanLevel (p0, p1, p2, p3, p4, p5));
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_calculateZoomToSpanLevel_IIIILcom_amap_api_maps_model_LatLng_Lcom_amap_api_maps_model_LatLng_;
		/// <summary>
		/// The six arguments go into slots 0 to 5 in declaration order: four ints, then two LatLng
		/// handles. Either LatLng may be null, and it is then sent as a null reference.
		/// </summary>
		public unsafe global::Android.Util.Pair CalculateZoomToSpanLevel (int p0, int p1, int p2, int p3, global::Com.Amap.Api.Maps.Model.LatLng p4, global::Com.Amap.Api.Maps.Model.LatLng p5)
		{
			if (id_calculateZoomToSpanLevel_IIIILcom_amap_api_maps_model_LatLng_Lcom_amap_api_maps_model_LatLng_ == IntPtr.Zero)
				id_calculateZoomToSpanLevel_IIIILcom_amap_api_maps_model_LatLng_Lcom_amap_api_maps_model_LatLng_ = JNIEnv.GetMethodID (class_ref, "calculateZoomToSpanLevel", "(IIIILcom/amap/api/maps/model/LatLng;Lcom/amap/api/maps/model/LatLng;)Landroid/util/Pair;");
			JValue* __args = stackalloc JValue [6];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			__args [3] = new JValue (p3);
			__args [4] = new JValue (p4 == null ? IntPtr.Zero : p4.Handle);
			__args [5] = new JValue (p5 == null ? IntPtr.Zero : p5.Handle);
			// The Pair comes back as an android.util.Pair wrapper that owns the returned local
			// reference.
			global::Android.Util.Pair __ret = global::Java.Lang.Object.GetObject<global::Android.Util.Pair> (JNIEnv.CallObjectMethod  (Handle, id_calculateZoomToSpanLevel_IIIILcom_amap_api_maps_model_LatLng_Lcom_amap_api_maps_model_LatLng_, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Handler for canStopMapRender, which takes no arguments and returns a boolean, hence
		/// _JniMarshal_PP_Z.
		/// </summary>
		static Delegate cb_canStopMapRender;
#pragma warning disable 0169
		static Delegate GetCanStopMapRenderHandler ()
		{
			if (cb_canStopMapRender == null)
				cb_canStopMapRender = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_CanStopMapRender);
			return cb_canStopMapRender;
		}

		/// <summary>
		/// A bool maps directly to the native Z return, so the managed result is returned as is.
		/// </summary>
		static bool n_CanStopMapRender (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.CanStopMapRender ();
		}
#pragma warning restore 0169

		IntPtr id_canStopMapRender;
		/// <summary>
		/// There are no arguments, so no argument block is built and the method needs no unsafe
		/// context. CallBooleanMethod is used with only the handle and the method ID.
		/// </summary>
		public bool CanStopMapRender ()
		{
			if (id_canStopMapRender == IntPtr.Zero)
				id_canStopMapRender = JNIEnv.GetMethodID (class_ref, "canStopMapRender", "()Z");
			return JNIEnv.CallBooleanMethod (Handle, id_canStopMapRender);
		}

		/// <summary>
		/// Handler for changeSurface: one GL10 object plus two ints, with a void return (PPLII_V).
		/// </summary>
		static Delegate cb_changeSurface_Ljavax_microedition_khronos_opengles_GL10_II;
#pragma warning disable 0169
		static Delegate GetChangeSurface_Ljavax_microedition_khronos_opengles_GL10_IIHandler ()
		{
			if (cb_changeSurface_Ljavax_microedition_khronos_opengles_GL10_II == null)
				cb_changeSurface_Ljavax_microedition_khronos_opengles_GL10_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLII_V) n_ChangeSurface_Ljavax_microedition_khronos_opengles_GL10_II);
			return cb_changeSurface_Ljavax_microedition_khronos_opengles_GL10_II;
		}

		static void n_ChangeSurface_Ljavax_microedition_khronos_opengles_GL10_II (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2)
		{
			global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The GL10 handle is resolved as the managed IGL10 interface before being forwarded
			// together with the two ints.
			global::Javax.Microedition.Khronos.Opengles.IGL10 p0 = global::Java.Lang.Object.GetObject<Javax.Microedition.Khronos.Opengles.IGL10> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.ChangeSurface (p0, p1, p2);
		}
#pragma warning restore 0169

		IntPtr id_changeSurface_Ljavax_microedition_khronos_opengles_GL10_II;
		/// <summary>
		/// Sends the GL10 handle and both ints to Java in the order the (GL10;II)V signature gives.
		/// </summary>
		public unsafe void ChangeSurface (global::Javax.Microedition.Khronos.Opengles.IGL10 p0, int p1, int p2)
		{
			if (id_changeSurface_Ljavax_microedition_khronos_opengles_GL10_II == IntPtr.Zero)
				id_changeSurface_Ljavax_microedition_khronos_opengles_GL10_II = JNIEnv.GetMethodID (class_ref, "changeSurface", "(Ljavax/microedition/khronos/opengles/GL10;II)V");
			JValue* __args = stackalloc JValue [3];
			// IGL10 is an interface, so the same Java.Lang.Object cast used for callbacks is
			// needed here to get the handle.
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			JNIEnv.CallVoidMethod (Handle, id_changeSurface_Ljavax_microedition_khronos_opengles_GL10_II, __args);
		}

		/// <summary>
		/// Handler for checkMapState, which takes one object argument typed as this library's
		/// IGLMapState interface.
		/// </summary>
		static Delegate cb_checkMapState_Lcom_renlera_amap_api_mapcore_IGLMapState_;
#pragma warning disable 0169
		static Delegate GetCheckMapState_Lcom_renlera_amap_api_mapcore_IGLMapState_Handler ()
		{
			if (cb_checkMapState_Lcom_renlera_amap_api_mapcore_IGLMapState_ == null)
				cb_checkMapState_Lcom_renlera_amap_api_mapcore_IGLMapState_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_CheckMapState_Lcom_renlera_amap_api_mapcore_IGLMapState_);
			return cb_checkMapState_Lcom_renlera_amap_api_mapcore_IGLMapState_;
		}

		static void n_CheckMapState_Lcom_renlera_amap_api_mapcore_IGLMapState_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Renlera.Amap.Api.Mapcore.IGLMapState p0 = global::Java.Lang.Object.GetObject<Com.Renlera.Amap.Api.Mapcore.IGLMapState> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.CheckMapState (p0);
		}
#pragma warning restore 0169

		IntPtr id_checkMapState_Lcom_renlera_amap_api_mapcore_IGLMapState_;
		/// <summary>
		/// Forwards one IGLMapState handle, cast through Java.Lang.Object because the parameter
		/// type is an interface.
		/// </summary>
		public unsafe void CheckMapState (global::Com.Renlera.Amap.Api.Mapcore.IGLMapState p0)
		{
			if (id_checkMapState_Lcom_renlera_amap_api_mapcore_IGLMapState_ == IntPtr.Zero)
				id_checkMapState_Lcom_renlera_amap_api_mapcore_IGLMapState_ = JNIEnv.GetMethodID (class_ref, "checkMapState", "(Lcom/renlera/amap/api/mapcore/IGLMapState;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod (Handle, id_checkMapState_Lcom_renlera_amap_api_mapcore_IGLMapState_, __args);
		}

		/// <summary>
		/// Handler for the no-argument clear. It is kept apart from cb_clear_Z below because each
		/// overload needs its own delegate shape.
		/// </summary>
		static Delegate cb_clear;
#pragma warning disable 0169
		static Delegate GetClearHandler ()
		{
			if (cb_clear == null)
				cb_clear = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Clear);
			return cb_clear;
		}

		static void n_Clear (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Clear ();
		}
#pragma warning restore 0169

		IntPtr id_clear;
		/// <summary>
		/// Resolves clear with the signature ()V. The one-argument overload has its own method ID
		/// field, so the two lookups never overwrite each other.
		/// </summary>
		public void Clear ()
		{
			if (id_clear == IntPtr.Zero)
				id_clear = JNIEnv.GetMethodID (class_ref, "clear", "()V");
			JNIEnv.CallVoidMethod (Handle, id_clear);
		}

		/// <summary>
		/// Handler for clear(boolean), whose shape _JniMarshal_PPZ_V carries the flag as a native
		/// boolean.
		/// </summary>
		static Delegate cb_clear_Z;
#pragma warning disable 0169
		static Delegate GetClear_ZHandler ()
		{
			if (cb_clear_Z == null)
				cb_clear_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_Clear_Z);
			return cb_clear_Z;
		}

		/// <summary>
		/// The bool arrives already converted and is passed straight to the managed Clear(bool)
		/// overload.
		/// </summary>
		static void n_Clear_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Clear (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// The separate ID field for the (Z)V overload matters: reusing id_clear would invoke the
		/// no-argument Java method with a stray argument block.
		/// </summary>
		IntPtr id_clear_Z;
		public unsafe void Clear (bool p0)
		{
			if (id_clear_Z == IntPtr.Zero)
				id_clear_Z = JNIEnv.GetMethodID (class_ref, "clear", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_clear_Z, __args);
		}

		/// <summary>
		/// Handler for createGLOverlay: an int in and a Java long out (PPI_J).
		/// </summary>
		static Delegate cb_createGLOverlay_I;
#pragma warning disable 0169
		static Delegate GetCreateGLOverlay_IHandler ()
		{
			if (cb_createGLOverlay_I == null)
				cb_createGLOverlay_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_J) n_CreateGLOverlay_I);
			return cb_createGLOverlay_I;
		}

		/// <summary>
		/// The long result from the managed implementation is returned directly, with no handle
		/// conversion.
		/// </summary>
		static long n_CreateGLOverlay_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.CreateGLOverlay (p0);
		}
#pragma warning restore 0169

		IntPtr id_createGLOverlay_I;
		/// <summary>
		/// The int goes in slot 0, and CallLongMethod returns the Java long as a C# long.
		/// </summary>
		public unsafe long CreateGLOverlay (int p0)
		{
			if (id_createGLOverlay_I == IntPtr.Zero)
				id_createGLOverlay_I = JNIEnv.GetMethodID (class_ref, "createGLOverlay", "(I)J");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			return JNIEnv.CallLongMethod (Handle, id_createGLOverlay_I, __args);
		}

		/// <summary>
		/// Handler for createSurface: two object handles and a void return, the same PPLL_V shape
		/// as the animation-with-callback handler.
		/// </summary>
		static Delegate cb_createSurface_Ljavax_microedition_khronos_opengles_GL10_Ljavax_microedition_khronos_egl_EGLConfig_;
#pragma warning disable 0169
		static Delegate GetCreateSurface_Ljavax_microedition_khronos_opengles_GL10_Ljavax_microedition_khronos_egl_EGLConfig_Handler ()
		{
			if (cb_createSurface_Ljavax_microedition_khronos_opengles_GL10_Ljavax_microedition_khronos_egl_EGLConfig_ == null)
				cb_createSurface_Ljavax_microedition_khronos_opengles_GL10_Ljavax_microedition_khronos_egl_EGLConfig_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_CreateSurface_Ljavax_microedition_khronos_opengles_GL10_Ljavax_microedition_khronos_egl_EGLConfig_);
			return cb_createSurface_Ljavax_microedition_khronos_opengles_GL10_Ljavax_microedition_khronos_egl_EGLConfig_;
		}

		static void n_CreateSurface_Ljavax_microedition_khronos_opengles_GL10_Ljavax_microedition_khronos_egl_EGLConfig_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Javax.Microedition.Khronos.Opengles.IGL10 p0 = global::Java.Lang.Object.GetObject<Javax.Microedition.Khronos.Opengles.IGL10> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The EGLConfig handle is wrapped as the managed EGLConfig class, while GL10 is
			// resolved as its interface.
			global::Javax.Microedition.Khronos.Egl.EGLConfig p1 = global::Java.Lang.Object.GetObject<Javax.Microedition.Khronos.Egl.EGLConfig> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.CreateSurface (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_createSurface_Ljavax_microedition_khronos_opengles_GL10_Ljavax_microedition_khronos_egl_EGLConfig_;
		/// <summary>
		/// Both arguments go through the Java.Lang.Object cast to get their handles. For EGLConfig
		/// this is a class-to-base conversion, and for IGL10 it is an interface-to-class cast.
		/// </summary>
		public unsafe void CreateSurface (global::Javax.Microedition.Khronos.Opengles.IGL10 p0, global::Javax.Microedition.Khronos.Egl.EGLConfig p1)
		{
			if (id_createSurface_Ljavax_microedition_khronos_opengles_GL10_Ljavax_microedition_khronos_egl_EGLConfig_ == IntPtr.Zero)
				id_createSurface_Ljavax_microedition_khronos_opengles_GL10_Ljavax_microedition_khronos_egl_EGLConfig_ = JNIEnv.GetMethodID (class_ref, "createSurface", "(Ljavax/microedition/khronos/opengles/GL10;Ljavax/microedition/khronos/egl/EGLConfig;)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			JNIEnv.CallVoidMethod (Handle, id_createSurface_Ljavax_microedition_khronos_opengles_GL10_Ljavax_microedition_khronos_egl_EGLConfig_, __args);
		}

		/// <summary>
		/// Handler for the no-argument destroy call.
		/// </summary>
		static Delegate cb_destroy;
#pragma warning disable 0169
		static Delegate GetDestroyHandler ()
		{
			if (cb_destroy == null)
				cb_destroy = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Destroy);
			return cb_destroy;
		}

		static void n_Destroy (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Destroy ();
		}
#pragma warning restore 0169

		IntPtr id_destroy;
		/// <summary>
		/// Calls destroy with no arguments. After this the method ID stays cached on the instance,
		/// so a later call skips the lookup.
		/// </summary>
		public void Destroy ()
		{
			if (id_destroy == IntPtr.Zero)
				id_destroy = JNIEnv.GetMethodID (class_ref, "destroy", "()V");
			JNIEnv.CallVoidMethod (Handle, id_destroy);
		}

		/// <summary>
		/// Handler for destroySurface, which carries one int.
		/// </summary>
		static Delegate cb_destroySurface_I;
#pragma warning disable 0169
		static Delegate GetDestroySurface_IHandler ()
		{
			if (cb_destroySurface_I == null)
				cb_destroySurface_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_DestroySurface_I);
			return cb_destroySurface_I;
		}

		static void n_DestroySurface_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.DestroySurface (p0);
		}
#pragma warning restore 0169

		IntPtr id_destroySurface_I;
		/// <summary>
		/// Passes the int unchanged in a one-slot argument block and calls the void method (I)V.
		/// </summary>
		public unsafe void DestroySurface (int p0)
		{
			if (id_destroySurface_I == IntPtr.Zero)
				id_destroySurface_I = JNIEnv.GetMethodID (class_ref, "destroySurface", "(I)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_destroySurface_I, __args);
		}

		/// <summary>
		/// Handler for drawFrame, which carries one GL10 object.
		/// </summary>
		static Delegate cb_drawFrame_Ljavax_microedition_khronos_opengles_GL10_;
#pragma warning disable 0169
		static Delegate GetDrawFrame_Ljavax_microedition_khronos_opengles_GL10_Handler ()
		{
			if (cb_drawFrame_Ljavax_microedition_khronos_opengles_GL10_ == null)
				cb_drawFrame_Ljavax_microedition_khronos_opengles_GL10_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_DrawFrame_Ljavax_microedition_khronos_opengles_GL10_);
			return cb_drawFrame_Ljavax_microedition_khronos_opengles_GL10_;
		}

		static void n_DrawFrame_Ljavax_microedition_khronos_opengles_GL10_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Javax.Microedition.Khronos.Opengles.IGL10 p0 = global::Java.Lang.Object.GetObject<Javax.Microedition.Khronos.Opengles.IGL10> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.DrawFrame (p0);
		}
#pragma warning restore 0169

		IntPtr id_drawFrame_Ljavax_microedition_khronos_opengles_GL10_;
		/// <summary>
		/// Forwards the GL10 handle, with null sent as a Java null reference.
		/// </summary>
		public unsafe void DrawFrame (global::Javax.Microedition.Khronos.Opengles.IGL10 p0)
		{
			if (id_drawFrame_Ljavax_microedition_khronos_opengles_GL10_ == IntPtr.Zero)
				id_drawFrame_Ljavax_microedition_khronos_opengles_GL10_ = JNIEnv.GetMethodID (class_ref, "drawFrame", "(Ljavax/microedition/khronos/opengles/GL10;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod (Handle, id_drawFrame_Ljavax_microedition_khronos_opengles_GL10_, __args);
		}

		/// <summary>
		/// Handler for getLatLngRect, whose single argument is a Java array of DPoint rather than a
		/// single object.
		/// </summary>
		static Delegate cb_getLatLngRect_arrayLcom_renlera_amap_mapcore_DPoint_;
#pragma warning disable 0169
		static Delegate GetGetLatLngRect_arrayLcom_renlera_amap_mapcore_DPoint_Handler ()
		{
			if (cb_getLatLngRect_arrayLcom_renlera_amap_mapcore_DPoint_ == null)
				cb_getLatLngRect_arrayLcom_renlera_amap_mapcore_DPoint_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_GetLatLngRect_arrayLcom_renlera_amap_mapcore_DPoint_);
			return cb_getLatLngRect_arrayLcom_renlera_amap_mapcore_DPoint_;
		}

		/// <summary>
		/// The array works as an out-parameter. The managed implementation fills a managed copy,
		/// and the values are then written back into the Java array the caller passed.
		/// </summary>
		static void n_GetLatLngRect_arrayLcom_renlera_amap_mapcore_DPoint_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetArray builds a managed DPoint array from the Java array. Changes the
			// implementation makes land in that managed array and not yet in the Java array.
			global::Com.Renlera.Amap.Mapcore.DPoint[] p0 = (global::Com.Renlera.Amap.Mapcore.DPoint[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (global::Com.Renlera.Amap.Mapcore.DPoint));
			// The implementation may write into p0 during this call, and those changes are only
			// visible to the managed array at this point.
			__this.GetLatLngRect (p0);
			// A null Java array yields a null p0, so there is nothing to copy back. Otherwise
			// CopyArray writes every element back so the Java caller sees the results.
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
		}
#pragma warning restore 0169
	}
}
