/*
 * Bridges one group of IAMap operations between managed code and a Java object, in both
 * directions. For each Java method, an outgoing wrapper looks up the JNI method ID on first use
 * and caches it. It then packs the arguments into a stack-allocated JValue block and invokes the
 * method on base.Handle. Each method also has an incoming path: a static delegate field, filled
 * lazily by a Get…Handler method, wraps an n_ method that Java calls. The n_ method finds the
 * managed IAMap for the Java receiver and calls the matching interface member. Arrays are copied
 * across and then copied back, so writes made by the callee reach the caller.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Renlera.Amap.Mapcore.Interfaces;

internal partial class IAMapInvoker : global::Java.Lang.Object, global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap {

	/// <summary>
	/// Stays Zero until the first GetLatLngRect call, then holds the looked-up method ID for this
	/// invoker instance so later calls skip GetMethodID. Concurrent first calls may each look it
	/// up; both store the same value, so the race is harmless.
	/// </summary>
	IntPtr id_getLatLngRect_arrayLcom_renlera_amap_mapcore_DPoint_;
	/// <summary>
	/// Works as an output buffer: the caller supplies and sizes p0, and any element the Java method
	/// writes is visible in p0 after the call returns.
	/// </summary>
	public unsafe void GetLatLngRect (global::Com.Renlera.Amap.Mapcore.DPoint[] p0)
	{
		if (id_getLatLngRect_arrayLcom_renlera_amap_mapcore_DPoint_ == IntPtr.Zero)
			id_getLatLngRect_arrayLcom_renlera_amap_mapcore_DPoint_ = JNIEnv.GetMethodID (class_ref, "getLatLngRect", "([Lcom/renlera/amap/mapcore/DPoint;)V");
		// NewArray builds a separate Java array from the managed elements, so nothing Java writes
		// reaches p0 until the copy-back below.
		var native_p0 = JNIEnv.NewArray (p0);
		JValue* __args = stackalloc JValue [1];
		__args [0] = new JValue (native_p0);
		JNIEnv.CallVoidMethod (base.Handle, id_getLatLngRect_arrayLcom_renlera_amap_mapcore_DPoint_, __args);
		// The copy-back and release run only when a managed array exists; the local reference is
		// deleted after the copy because CopyArray reads from it.
		if (p0 != null) {
			JNIEnv.CopyArray (native_p0, p0);
			JNIEnv.DeleteLocalRef (native_p0);
		}
	}

	/// <summary>
	/// Holds the delegate that Java invokes for getMapPrintScreen. It is built once and then
	/// reused, and the static field keeps it reachable for as long as the type is loaded.
	/// </summary>
	static Delegate? cb_getMapPrintScreen_Lcom_amap_api_maps_AMap_onMapPrintScreenListener_;
#pragma warning disable 0169
	/// <summary>
	/// Creation is guarded by a null check rather than a lock, so two threads may each build a
	/// delegate and the later store wins. Both delegates wrap the same n_ method, so either one
	/// behaves the same.
	/// </summary>
	static Delegate GetGetMapPrintScreen_Lcom_amap_api_maps_AMap_onMapPrintScreenListener_Handler ()
	{
		if (cb_getMapPrintScreen_Lcom_amap_api_maps_AMap_onMapPrintScreenListener_ == null)
			cb_getMapPrintScreen_Lcom_amap_api_maps_AMap_onMapPrintScreenListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_GetMapPrintScreen_Lcom_amap_api_maps_AMap_onMapPrintScreenListener_);
		return cb_getMapPrintScreen_Lcom_amap_api_maps_AMap_onMapPrintScreenListener_;
	}

	/// <summary>
	/// Called from Java with borrowed references: native__this is the Java receiver and native_p0
	/// is the listener. Because both use DoNotTransfer, this method must not release them.
	/// </summary>
	static void n_GetMapPrintScreen_Lcom_amap_api_maps_AMap_onMapPrintScreenListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
	{
		// GetObject returns the managed object standing for the Java receiver; the ! only asserts
		// that it is non-null.
		global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		// A null Java listener arrives as a null p0 and is passed on as null; the ! on the next
		// line suppresses the nullable warning without checking.
		global::Com.Amap.Api.Maps.AMap.IOnMapPrintScreenListener? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.AMap.IOnMapPrintScreenListener> (native_p0, JniHandleOwnership.DoNotTransfer);
		__this.GetMapPrintScreen (p0!);
	}
#pragma warning restore 0169

	IntPtr id_getMapPrintScreen_Lcom_amap_api_maps_AMap_onMapPrintScreenListener_;
	/// <summary>
	/// A null listener is sent to Java as IntPtr.Zero, a Java null. For a non-null listener, the
	/// cast reads the handle, so an implementation that is not a Java.Lang.Object throws
	/// InvalidCastException at that point.
	/// </summary>
	public unsafe void GetMapPrintScreen (global::Com.Amap.Api.Maps.AMap.IOnMapPrintScreenListener? p0)
	{
		if (id_getMapPrintScreen_Lcom_amap_api_maps_AMap_onMapPrintScreenListener_ == IntPtr.Zero)
			id_getMapPrintScreen_Lcom_amap_api_maps_AMap_onMapPrintScreenListener_ = JNIEnv.GetMethodID (class_ref, "getMapPrintScreen", "(Lcom/amap/api/maps/AMap$onMapPrintScreenListener;)V");
		// The argument block lives on this method's stack and exists only for the duration of the
		// call; Java receives the listener handle, not the block.
		JValue* __args = stackalloc JValue [1];
		__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
		JNIEnv.CallVoidMethod (base.Handle, id_getMapPrintScreen_Lcom_amap_api_maps_AMap_onMapPrintScreenListener_, __args);
	}

	static Delegate? cb_getMapScreenShot_Lcom_amap_api_maps_AMap_OnMapScreenShotListener_;
#pragma warning disable 0169
	static Delegate GetGetMapScreenShot_Lcom_amap_api_maps_AMap_OnMapScreenShotListener_Handler ()
	{
		if (cb_getMapScreenShot_Lcom_amap_api_maps_AMap_OnMapScreenShotListener_ == null)
			cb_getMapScreenShot_Lcom_amap_api_maps_AMap_OnMapScreenShotListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_GetMapScreenShot_Lcom_amap_api_maps_AMap_OnMapScreenShotListener_);
		return cb_getMapScreenShot_Lcom_amap_api_maps_AMap_OnMapScreenShotListener_;
	}

	/// <summary>
	/// Same incoming shape as the print-screen handler, with the receiver and the screenshot
	/// listener resolved as borrowed references before dispatch.
	/// </summary>
	static void n_GetMapScreenShot_Lcom_amap_api_maps_AMap_OnMapScreenShotListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
	{
		global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		global::Com.Amap.Api.Maps.AMap.IOnMapScreenShotListener? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.AMap.IOnMapScreenShotListener> (native_p0, JniHandleOwnership.DoNotTransfer);
		__this.GetMapScreenShot (p0!);
	}
#pragma warning restore 0169

	/// <summary>
	/// The descriptor passed to GetMethodID must match the Java method's parameter type exactly; a
	/// mismatch makes the lookup fail on the first call.
	/// </summary>
	IntPtr id_getMapScreenShot_Lcom_amap_api_maps_AMap_OnMapScreenShotListener_;
	/// <summary>
	/// Only the method name, descriptor and listener type differ from GetMapPrintScreen; the null
	/// and cast rules are the same.
	/// </summary>
	public unsafe void GetMapScreenShot (global::Com.Amap.Api.Maps.AMap.IOnMapScreenShotListener? p0)
	{
		if (id_getMapScreenShot_Lcom_amap_api_maps_AMap_OnMapScreenShotListener_ == IntPtr.Zero)
			id_getMapScreenShot_Lcom_amap_api_maps_AMap_OnMapScreenShotListener_ = JNIEnv.GetMethodID (class_ref, "getMapScreenShot", "(Lcom/amap/api/maps/AMap$OnMapScreenShotListener;)V");
		JValue* __args = stackalloc JValue [1];
		__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
		JNIEnv.CallVoidMethod (base.Handle, id_getMapScreenShot_Lcom_amap_api_maps_AMap_OnMapScreenShotListener_, __args);
	}

	static Delegate? cb_getProjectionMatrix;
#pragma warning disable 0169
	static Delegate GetGetProjectionMatrixHandler ()
	{
		if (cb_getProjectionMatrix == null)
			cb_getProjectionMatrix = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetProjectionMatrix);
		return cb_getProjectionMatrix;
	}

	/// <summary>
	/// Builds a new Java float array from the managed result and returns its handle to Java as the
	/// method's return value.
	/// </summary>
	static IntPtr n_GetProjectionMatrix (IntPtr jnienv, IntPtr native__this)
	{
		global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		return JNIEnv.NewArray (__this.GetProjectionMatrix ());
	}
#pragma warning restore 0169

	IntPtr id_getProjectionMatrix;
	/// <summary>
	/// The descriptor ()[F declares no arguments and a float-array result, which is why
	/// CallObjectMethod is used and the result is then converted.
	/// </summary>
	public float[] GetProjectionMatrix ()
	{
		if (id_getProjectionMatrix == IntPtr.Zero)
			id_getProjectionMatrix = JNIEnv.GetMethodID (class_ref, "getProjectionMatrix", "()[F");
		// CallObjectMethod yields a local reference. GetArray with TransferLocalRef copies the
		// elements into a new float[] and takes ownership of that reference, so it is released.
		// The returned array is a copy, and writing to it does not change the Java side.
		return (float[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod (base.Handle, id_getProjectionMatrix), JniHandleOwnership.TransferLocalRef, typeof (float))!;
	}

	static Delegate? cb_getViewMatrix;
#pragma warning disable 0169
	static Delegate GetGetViewMatrixHandler ()
	{
		if (cb_getViewMatrix == null)
			cb_getViewMatrix = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetViewMatrix);
		return cb_getViewMatrix;
	}

	/// <summary>
	/// Returns a fresh Java array each time, so Java never shares storage with the managed float[].
	/// </summary>
	static IntPtr n_GetViewMatrix (IntPtr jnienv, IntPtr native__this)
	{
		global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		return JNIEnv.NewArray (__this.GetViewMatrix ());
	}
#pragma warning restore 0169

	IntPtr id_getViewMatrix;
	/// <summary>
	/// Follows the same steps as GetProjectionMatrix. Each call crosses JNI and allocates a new
	/// float[], so repeated reads each pay for a copy.
	/// </summary>
	public float[] GetViewMatrix ()
	{
		if (id_getViewMatrix == IntPtr.Zero)
			id_getViewMatrix = JNIEnv.GetMethodID (class_ref, "getViewMatrix", "()[F");
		return (float[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod (base.Handle, id_getViewMatrix), JniHandleOwnership.TransferLocalRef, typeof (float))!;
	}

	static Delegate? cb_getZoomToSpanLevel_Lcom_amap_api_maps_model_LatLng_Lcom_amap_api_maps_model_LatLng_;
#pragma warning disable 0169
	static Delegate GetGetZoomToSpanLevel_Lcom_amap_api_maps_model_LatLng_Lcom_amap_api_maps_model_LatLng_Handler ()
	{
		if (cb_getZoomToSpanLevel_Lcom_amap_api_maps_model_LatLng_Lcom_amap_api_maps_model_LatLng_ == null)
			cb_getZoomToSpanLevel_Lcom_amap_api_maps_model_LatLng_Lcom_amap_api_maps_model_LatLng_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_F) n_GetZoomToSpanLevel_Lcom_amap_api_maps_model_LatLng_Lcom_amap_api_maps_model_LatLng_);
		return cb_getZoomToSpanLevel_Lcom_amap_api_maps_model_LatLng_Lcom_amap_api_maps_model_LatLng_;
	}

	/// <summary>
	/// Both LatLng values are borrowed Java references wrapped as managed objects. The float result
	/// needs no conversion and is returned to Java as is.
	/// </summary>
	static float n_GetZoomToSpanLevel_Lcom_amap_api_maps_model_LatLng_Lcom_amap_api_maps_model_LatLng_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
	{
		global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		global::Com.Amap.Api.Maps.Model.LatLng? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.LatLng> (native_p0, JniHandleOwnership.DoNotTransfer);
		global::Com.Amap.Api.Maps.Model.LatLng? p1 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.LatLng> (native_p1, JniHandleOwnership.DoNotTransfer);
		float __ret = __this.GetZoomToSpanLevel (p0!, p1!);
		return __ret;
	}
#pragma warning restore 0169

	IntPtr id_getZoomToSpanLevel_Lcom_amap_api_maps_model_LatLng_Lcom_amap_api_maps_model_LatLng_;
	/// <summary>
	/// Handle is read directly on LatLng, without the Java.Lang.Object cast the listener wrappers
	/// use. A null point is sent as a Java null.
	/// </summary>
	public unsafe float GetZoomToSpanLevel (global::Com.Amap.Api.Maps.Model.LatLng? p0, global::Com.Amap.Api.Maps.Model.LatLng? p1)
	{
		if (id_getZoomToSpanLevel_Lcom_amap_api_maps_model_LatLng_Lcom_amap_api_maps_model_LatLng_ == IntPtr.Zero)
			id_getZoomToSpanLevel_Lcom_amap_api_maps_model_LatLng_Lcom_amap_api_maps_model_LatLng_ = JNIEnv.GetMethodID (class_ref, "getZoomToSpanLevel", "(Lcom/amap/api/maps/model/LatLng;Lcom/amap/api/maps/model/LatLng;)F");
		// The two slots follow the descriptor's order, p0 then p1; swapping the assignments would
		// swap the points Java receives.
		JValue* __args = stackalloc JValue [2];
		__args [0] = new JValue (p0 == null ? IntPtr.Zero : p0.Handle);
		__args [1] = new JValue (p1 == null ? IntPtr.Zero : p1.Handle);
		// CallFloatMethod matches the F return in the descriptor; calling a different Call…Method
		// variant would read the result as the wrong type.
		var __rsval = JNIEnv.CallFloatMethod (base.Handle, id_getZoomToSpanLevel_Lcom_amap_api_maps_model_LatLng_Lcom_amap_api_maps_model_LatLng_, __args);
		return __rsval;
	}

	static Delegate? cb_loadWorldVectorMap_Z;
#pragma warning disable 0169
	static Delegate GetLoadWorldVectorMap_ZHandler ()
	{
		if (cb_loadWorldVectorMap_Z == null)
			cb_loadWorldVectorMap_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_LoadWorldVectorMap_Z);
		return cb_loadWorldVectorMap_Z;
	}

	/// <summary>
	/// The flag arrives already converted to bool, so only the receiver needs resolving before
	/// dispatch.
	/// </summary>
	static void n_LoadWorldVectorMap_Z (IntPtr jnienv, IntPtr native__this, bool p0)
	{
		global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		__this.LoadWorldVectorMap (p0);
	}
#pragma warning restore 0169

	IntPtr id_loadWorldVectorMap_Z;
	public unsafe void LoadWorldVectorMap (bool p0)
	{
		if (id_loadWorldVectorMap_Z == IntPtr.Zero)
			id_loadWorldVectorMap_Z = JNIEnv.GetMethodID (class_ref, "loadWorldVectorMap", "(Z)V");
		JValue* __args = stackalloc JValue [1];
		// JValue(bool) stores the flag in the JNI boolean slot that the (Z)V descriptor expects.
		__args [0] = new JValue (p0);
		JNIEnv.CallVoidMethod (base.Handle, id_loadWorldVectorMap_Z, __args);
	}

	static Delegate? cb_moveCamera_Lcom_amap_api_maps_CameraUpdate_;
#pragma warning disable 0169
	static Delegate GetMoveCamera_Lcom_amap_api_maps_CameraUpdate_Handler ()
	{
		if (cb_moveCamera_Lcom_amap_api_maps_CameraUpdate_ == null)
			cb_moveCamera_Lcom_amap_api_maps_CameraUpdate_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_MoveCamera_Lcom_amap_api_maps_CameraUpdate_);
		return cb_moveCamera_Lcom_amap_api_maps_CameraUpdate_;
	}

	/// <summary>
	/// The CameraUpdate is resolved as a borrowed reference; a null Java value arrives as null.
	/// </summary>
	static void n_MoveCamera_Lcom_amap_api_maps_CameraUpdate_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
	{
		global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		global::Com.Amap.Api.Maps.CameraUpdate? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.CameraUpdate> (native_p0, JniHandleOwnership.DoNotTransfer);
		__this.MoveCamera (p0!);
	}
#pragma warning restore 0169

	IntPtr id_moveCamera_Lcom_amap_api_maps_CameraUpdate_;
	public unsafe void MoveCamera (global::Com.Amap.Api.Maps.CameraUpdate? p0)
	{
		if (id_moveCamera_Lcom_amap_api_maps_CameraUpdate_ == IntPtr.Zero)
			id_moveCamera_Lcom_amap_api_maps_CameraUpdate_ = JNIEnv.GetMethodID (class_ref, "moveCamera", "(Lcom/amap/api/maps/CameraUpdate;)V");
		JValue* __args = stackalloc JValue [1];
		// CameraUpdate exposes Handle directly, so no cast is needed. A null update reaches Java
		// as a null argument.
		__args [0] = new JValue (p0 == null ? IntPtr.Zero : p0.Handle);
		JNIEnv.CallVoidMethod (base.Handle, id_moveCamera_Lcom_amap_api_maps_CameraUpdate_, __args);
	}

	static Delegate? cb_onActivityPause;
#pragma warning disable 0169
	static Delegate GetOnActivityPauseHandler ()
	{
		if (cb_onActivityPause == null)
			cb_onActivityPause = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnActivityPause);
		return cb_onActivityPause;
	}

	/// <summary>
	/// No arguments beyond the receiver, so dispatch is a single call on the resolved interface.
	/// </summary>
	static void n_OnActivityPause (IntPtr jnienv, IntPtr native__this)
	{
		global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		__this.OnActivityPause ();
	}
#pragma warning restore 0169

	IntPtr id_onActivityPause;
	/// <summary>
	/// With no arguments, the CallVoidMethod overload without an argument block is used and nothing
	/// is stack-allocated.
	/// </summary>
	public void OnActivityPause ()
	{
		if (id_onActivityPause == IntPtr.Zero)
			id_onActivityPause = JNIEnv.GetMethodID (class_ref, "onActivityPause", "()V");
		JNIEnv.CallVoidMethod (base.Handle, id_onActivityPause);
	}

	static Delegate? cb_onActivityResume;
#pragma warning disable 0169
	static Delegate GetOnActivityResumeHandler ()
	{
		if (cb_onActivityResume == null)
			cb_onActivityResume = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnActivityResume);
		return cb_onActivityResume;
	}

	static void n_OnActivityResume (IntPtr jnienv, IntPtr native__this)
	{
		global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		__this.OnActivityResume ();
	}
#pragma warning restore 0169

	IntPtr id_onActivityResume;
	/// <summary>
	/// Same no-argument pattern as OnActivityPause, keyed to the onActivityResume name.
	/// </summary>
	public void OnActivityResume ()
	{
		if (id_onActivityResume == IntPtr.Zero)
			id_onActivityResume = JNIEnv.GetMethodID (class_ref, "onActivityResume", "()V");
		JNIEnv.CallVoidMethod (base.Handle, id_onActivityResume);
	}

	static Delegate? cb_onChangeFinish;
#pragma warning disable 0169
	static Delegate GetOnChangeFinishHandler ()
	{
		if (cb_onChangeFinish == null)
			cb_onChangeFinish = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnChangeFinish);
		return cb_onChangeFinish;
	}

	static void n_OnChangeFinish (IntPtr jnienv, IntPtr native__this)
	{
		global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		__this.OnChangeFinish ();
	}
#pragma warning restore 0169

	IntPtr id_onChangeFinish;
	/// <summary>
	/// No-argument void call; its method ID is cached separately from the other ()V methods because
	/// each name resolves to its own ID.
	/// </summary>
	public void OnChangeFinish ()
	{
		if (id_onChangeFinish == IntPtr.Zero)
			id_onChangeFinish = JNIEnv.GetMethodID (class_ref, "onChangeFinish", "()V");
		JNIEnv.CallVoidMethod (base.Handle, id_onChangeFinish);
	}

	static Delegate? cb_onFling;
#pragma warning disable 0169
	static Delegate GetOnFlingHandler ()
	{
		if (cb_onFling == null)
			cb_onFling = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnFling);
		return cb_onFling;
	}

	static void n_OnFling (IntPtr jnienv, IntPtr native__this)
	{
		global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		__this.OnFling ();
	}
#pragma warning restore 0169

	IntPtr id_onFling;
	/// <summary>
	/// Same no-argument pattern, for onFling.
	/// </summary>
	public void OnFling ()
	{
		if (id_onFling == IntPtr.Zero)
			id_onFling = JNIEnv.GetMethodID (class_ref, "onFling", "()V");
		JNIEnv.CallVoidMethod (base.Handle, id_onFling);
	}

	static Delegate? cb_onIndoorBuildingActivity_IarrayB;
#pragma warning disable 0169
	static Delegate GetOnIndoorBuildingActivity_IarrayBHandler ()
	{
		if (cb_onIndoorBuildingActivity_IarrayB == null)
			cb_onIndoorBuildingActivity_IarrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIL_V) n_OnIndoorBuildingActivity_IarrayB);
		return cb_onIndoorBuildingActivity_IarrayB;
	}

	/// <summary>
	/// This is the reverse of the outgoing array handling. GetArray copies the Java byte array into
	/// a managed byte[], and the managed implementation may change it. The copy-back below then
	/// writes those bytes into the same Java array, so the Java caller sees the changes.
	/// DoNotTransfer leaves ownership of the array reference with Java.
	/// </summary>
	static void n_OnIndoorBuildingActivity_IarrayB (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
	{
		global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		byte[]? p1 = (byte[]?) JNIEnv.GetArray (native_p1, JniHandleOwnership.DoNotTransfer, typeof (byte));
		__this.OnIndoorBuildingActivity (p0, p1!);
		// A null Java array yields a null p1, and in that case nothing is written back.
		if (p1 != null)
			JNIEnv.CopyArray (p1, native_p1);
	}
#pragma warning restore 0169

	IntPtr id_onIndoorBuildingActivity_IarrayB;
	/// <summary>
	/// p0 travels as a plain int, and p1 goes out as a new Java byte array that is copied back
	/// afterwards. For example, a 4-byte array returns holding whatever 4 bytes Java left in it.
	/// </summary>
	public unsafe void OnIndoorBuildingActivity (int p0, byte[] p1)
	{
		if (id_onIndoorBuildingActivity_IarrayB == IntPtr.Zero)
			id_onIndoorBuildingActivity_IarrayB = JNIEnv.GetMethodID (class_ref, "onIndoorBuildingActivity", "(I[B)V");
		var native_p1 = JNIEnv.NewArray (p1);
		JValue* __args = stackalloc JValue [2];
		__args [0] = new JValue (p0);
		__args [1] = new JValue (native_p1);
		JNIEnv.CallVoidMethod (base.Handle, id_onIndoorBuildingActivity_IarrayB, __args);
		// The copy-back and release are skipped for a null p1, matching the GetLatLngRect
		// handling.
		if (p1 != null) {
			JNIEnv.CopyArray (native_p1, p1);
			JNIEnv.DeleteLocalRef (native_p1);
		}
	}

	static Delegate? cb_onTouchEvent_Landroid_view_MotionEvent_;
#pragma warning disable 0169
	static Delegate GetOnTouchEvent_Landroid_view_MotionEvent_Handler ()
	{
		if (cb_onTouchEvent_Landroid_view_MotionEvent_ == null)
			cb_onTouchEvent_Landroid_view_MotionEvent_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_OnTouchEvent_Landroid_view_MotionEvent_);
		return cb_onTouchEvent_Landroid_view_MotionEvent_;
	}

	/// <summary>
	/// The managed handler's bool becomes the return value Java receives.
	/// </summary>
	static bool n_OnTouchEvent_Landroid_view_MotionEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
	{
		global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		global::Android.Views.MotionEvent? p0 = global::Java.Lang.Object.GetObject<global::Android.Views.MotionEvent> (native_p0, JniHandleOwnership.DoNotTransfer);
		bool __ret = __this.OnTouchEvent (p0!);
		return __ret;
	}
#pragma warning restore 0169

	IntPtr id_onTouchEvent_Landroid_view_MotionEvent_;
	/// <summary>
	/// The Z in the descriptor fixes a boolean result, so CallBooleanMethod is used and its value
	/// is returned unchanged.
	/// </summary>
	public unsafe bool OnTouchEvent (global::Android.Views.MotionEvent? p0)
	{
		if (id_onTouchEvent_Landroid_view_MotionEvent_ == IntPtr.Zero)
			id_onTouchEvent_Landroid_view_MotionEvent_ = JNIEnv.GetMethodID (class_ref, "onTouchEvent", "(Landroid/view/MotionEvent;)Z");
		JValue* __args = stackalloc JValue [1];
		// MotionEvent is cast to Java.Lang.Object only to read its handle; a null event is sent as
		// a Java null.
		__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
		var __rsval = JNIEnv.CallBooleanMethod (base.Handle, id_onTouchEvent_Landroid_view_MotionEvent_, __args);
		return __rsval;
	}

	static Delegate? cb_queueEvent_Ljava_lang_Runnable_;
#pragma warning disable 0169
	static Delegate GetQueueEvent_Ljava_lang_Runnable_Handler ()
	{
		if (cb_queueEvent_Ljava_lang_Runnable_ == null)
			cb_queueEvent_Ljava_lang_Runnable_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_QueueEvent_Ljava_lang_Runnable_);
		return cb_queueEvent_Ljava_lang_Runnable_;
	}

	/// <summary>
	/// The Runnable is wrapped as a managed IRunnable and passed on; whether and when it runs is up
	/// to the managed implementation.
	/// </summary>
	static void n_QueueEvent_Ljava_lang_Runnable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
	{
		global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		global::Java.Lang.IRunnable? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.IRunnable> (native_p0, JniHandleOwnership.DoNotTransfer);
		__this.QueueEvent (p0!);
	}
#pragma warning restore 0169

	IntPtr id_queueEvent_Ljava_lang_Runnable_;
	/// <summary>
	/// Only the Runnable's handle crosses to Java. The managed IRunnable must be a Java.Lang.Object
	/// for the cast to succeed.
	/// </summary>
	public unsafe void QueueEvent (global::Java.Lang.IRunnable? p0)
	{
		if (id_queueEvent_Ljava_lang_Runnable_ == IntPtr.Zero)
			id_queueEvent_Ljava_lang_Runnable_ = JNIEnv.GetMethodID (class_ref, "queueEvent", "(Ljava/lang/Runnable;)V");
		JValue* __args = stackalloc JValue [1];
		__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
		JNIEnv.CallVoidMethod (base.Handle, id_queueEvent_Ljava_lang_Runnable_, __args);
	}

	static Delegate? cb_reloadMap;
#pragma warning disable 0169
	static Delegate GetReloadMapHandler ()
	{
		if (cb_reloadMap == null)
			cb_reloadMap = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_ReloadMap);
		return cb_reloadMap;
	}

	/// <summary>
	/// No-argument dispatch to ReloadMap on the resolved receiver.
	/// </summary>
	static void n_ReloadMap (IntPtr jnienv, IntPtr native__this)
	{
		global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		__this.ReloadMap ();
	}
#pragma warning restore 0169

	IntPtr id_reloadMap;
	/// <summary>
	/// Plain no-argument call, with the method ID cached on first use like the others.
	/// </summary>
	public void ReloadMap ()
	{
		if (id_reloadMap == IntPtr.Zero)
			id_reloadMap = JNIEnv.GetMethodID (class_ref, "reloadMap", "()V");
		JNIEnv.CallVoidMethod (base.Handle, id_reloadMap);
	}

	static Delegate? cb_removeOnCameraChangeListener_Lcom_amap_api_maps_AMap_OnCameraChangeListener_;
#pragma warning disable 0169
	static Delegate GetRemoveOnCameraChangeListener_Lcom_amap_api_maps_AMap_OnCameraChangeListener_Handler ()
	{
		if (cb_removeOnCameraChangeListener_Lcom_amap_api_maps_AMap_OnCameraChangeListener_ == null)
			cb_removeOnCameraChangeListener_Lcom_amap_api_maps_AMap_OnCameraChangeListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_RemoveOnCameraChangeListener_Lcom_amap_api_maps_AMap_OnCameraChangeListener_);
		return cb_removeOnCameraChangeListener_Lcom_amap_api_maps_AMap_OnCameraChangeListener_;
	}

	/// <summary>
	/// The listener to remove is resolved from a borrowed Java reference and passed on, null
	/// included.
	/// </summary>
	static void n_RemoveOnCameraChangeListener_Lcom_amap_api_maps_AMap_OnCameraChangeListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
	{
		global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		global::Com.Amap.Api.Maps.AMap.IOnCameraChangeListener? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.AMap.IOnCameraChangeListener> (native_p0, JniHandleOwnership.DoNotTransfer);
		__this.RemoveOnCameraChangeListener (p0!);
	}
#pragma warning restore 0169

	IntPtr id_removeOnCameraChangeListener_Lcom_amap_api_maps_AMap_OnCameraChangeListener_;
	/// <summary>
	/// The listener is sent as its existing Java handle rather than a copy, so Java receives the
	/// same object reference the managed listener wraps.
	/// </summary>
	public unsafe void RemoveOnCameraChangeListener (global::Com.Amap.Api.Maps.AMap.IOnCameraChangeListener? p0)
	{
		if (id_removeOnCameraChangeListener_Lcom_amap_api_maps_AMap_OnCameraChangeListener_ == IntPtr.Zero)
			id_removeOnCameraChangeListener_Lcom_amap_api_maps_AMap_OnCameraChangeListener_ = JNIEnv.GetMethodID (class_ref, "removeOnCameraChangeListener", "(Lcom/amap/api/maps/AMap$OnCameraChangeListener;)V");
		JValue* __args = stackalloc JValue [1];
		__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
		JNIEnv.CallVoidMethod (base.Handle, id_removeOnCameraChangeListener_Lcom_amap_api_maps_AMap_OnCameraChangeListener_, __args);
	}

	static Delegate? cb_removeOnIndoorBuildingActiveListener_Lcom_amap_api_maps_AMap_OnIndoorBuildingActiveListener_;
#pragma warning disable 0169
	static Delegate GetRemoveOnIndoorBuildingActiveListener_Lcom_amap_api_maps_AMap_OnIndoorBuildingActiveListener_Handler ()
	{
		if (cb_removeOnIndoorBuildingActiveListener_Lcom_amap_api_maps_AMap_OnIndoorBuildingActiveListener_ == null)
			cb_removeOnIndoorBuildingActiveListener_Lcom_amap_api_maps_AMap_OnIndoorBuildingActiveListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_RemoveOnIndoorBuildingActiveListener_Lcom_amap_api_maps_AMap_OnIndoorBuildingActiveListener_);
		return cb_removeOnIndoorBuildingActiveListener_Lcom_amap_api_maps_AMap_OnIndoorBuildingActiveListener_;
	}

	/// <summary>
	/// Same resolve-and-dispatch shape as the camera-change removal, for the indoor-building
	/// listener type.
	/// </summary>
	static void n_RemoveOnIndoorBuildingActiveListener_Lcom_amap_api_maps_AMap_OnIndoorBuildingActiveListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
	{
		global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		global::Com.Amap.Api.Maps.AMap.IOnIndoorBuildingActiveListener? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.AMap.IOnIndoorBuildingActiveListener> (native_p0, JniHandleOwnership.DoNotTransfer);
		__this.RemoveOnIndoorBuildingActiveListener (p0!);
	}
#pragma warning restore 0169

	IntPtr id_removeOnIndoorBuildingActiveListener_Lcom_amap_api_maps_AMap_OnIndoorBuildingActiveListener_;
	/// <summary>
	/// A null listener reaches Java as a null argument; a non-null one must be a Java.Lang.Object
	/// for the cast to succeed.
	/// </summary>
	public unsafe void RemoveOnIndoorBuildingActiveListener (global::Com.Amap.Api.Maps.AMap.IOnIndoorBuildingActiveListener? p0)
	{
		if (id_removeOnIndoorBuildingActiveListener_Lcom_amap_api_maps_AMap_OnIndoorBuildingActiveListener_ == IntPtr.Zero)
			id_removeOnIndoorBuildingActiveListener_Lcom_amap_api_maps_AMap_OnIndoorBuildingActiveListener_ = JNIEnv.GetMethodID (class_ref, "removeOnIndoorBuildingActiveListener", "(Lcom/amap/api/maps/AMap$OnIndoorBuildingActiveListener;)V");
		JValue* __args = stackalloc JValue [1];
		__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
		JNIEnv.CallVoidMethod (base.Handle, id_removeOnIndoorBuildingActiveListener_Lcom_amap_api_maps_AMap_OnIndoorBuildingActiveListener_, __args);
	}

	static Delegate? cb_removeOnInfoWindowClickListener_Lcom_amap_api_maps_AMap_OnInfoWindowClickListener_;
#pragma warning disable 0169
	static Delegate GetRemoveOnInfoWindowClickListener_Lcom_amap_api_maps_AMap_OnInfoWindowClickListener_Handler ()
	{
		if (cb_removeOnInfoWindowClickListener_Lcom_amap_api_maps_AMap_OnInfoWindowClickListener_ == null)
			cb_removeOnInfoWindowClickListener_Lcom_amap_api_maps_AMap_OnInfoWindowClickListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_RemoveOnInfoWindowClickListener_Lcom_amap_api_maps_AMap_OnInfoWindowClickListener_);
		return cb_removeOnInfoWindowClickListener_Lcom_amap_api_maps_AMap_OnInfoWindowClickListener_;
	}

	/// <summary>
	/// Resolves the info-window listener from a borrowed reference before dispatch.
	/// </summary>
	static void n_RemoveOnInfoWindowClickListener_Lcom_amap_api_maps_AMap_OnInfoWindowClickListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
	{
		global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		global::Com.Amap.Api.Maps.AMap.IOnInfoWindowClickListener? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.AMap.IOnInfoWindowClickListener> (native_p0, JniHandleOwnership.DoNotTransfer);
		__this.RemoveOnInfoWindowClickListener (p0!);
	}
#pragma warning restore 0169

	IntPtr id_removeOnInfoWindowClickListener_Lcom_amap_api_maps_AMap_OnInfoWindowClickListener_;
	/// <summary>
	/// Same shape as the other removal wrappers; only the method name, descriptor and listener type
	/// differ.
	/// </summary>
	public unsafe void RemoveOnInfoWindowClickListener (global::Com.Amap.Api.Maps.AMap.IOnInfoWindowClickListener? p0)
	{
		if (id_removeOnInfoWindowClickListener_Lcom_amap_api_maps_AMap_OnInfoWindowClickListener_ == IntPtr.Zero)
			id_removeOnInfoWindowClickListener_Lcom_amap_api_maps_AMap_OnInfoWindowClickListener_ = JNIEnv.GetMethodID (class_ref, "removeOnInfoWindowClickListener", "(Lcom/amap/api/maps/AMap$OnInfoWindowClickListener;)V");
		JValue* __args = stackalloc JValue [1];
		__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
		JNIEnv.CallVoidMethod (base.Handle, id_removeOnInfoWindowClickListener_Lcom_amap_api_maps_AMap_OnInfoWindowClickListener_, __args);
	}

}
