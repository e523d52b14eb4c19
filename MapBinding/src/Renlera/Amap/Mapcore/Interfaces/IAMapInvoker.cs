/*
 * Connects the managed IAMap interface to a Java object over JNI, in both directions. Each public
 * method is called from C#. It looks up its Java method ID on first use and keeps it in a static
 * field. It packs its arguments into a stack-allocated JValue array and calls the Java method on
 * Handle. It then wraps the returned local reference in a managed object that takes ownership of
 * it. Each Get…Handler method builds a delegate around the matching static n_ method on first
 * request and keeps it in a static cb_ field, which gives Java a route into managed code. The n_
 * methods turn raw JNI handles back into managed objects without taking ownership, call the
 * same-named IAMap member, and return any result to Java as a new local reference. The static id_
 * and cb_ fields, and the class_ref that every lookup uses, are shared by all instances.
 */
using System;
using Android.Runtime;

namespace Com.Renlera.Amap.Mapcore.Interfaces
{
	internal partial class IAMapInvoker
	{
		/// <summary>
		/// Java reaches this method through its registered delegate. jnienv is the calling thread's
		/// JNI environment, native__this is the Java object the call was made on, and native_p0 is
		/// the options argument. The returned IntPtr is the value Java receives as the GL3DModel.
		/// </summary>
		static IntPtr n_AddGLModel_Lcom_amap_api_maps_model_GL3DModelOptions_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// DoNotTransfer is used because the JNI caller owns the references it passes in for
			// the length of the call. Taking ownership here would have the wrapper release a
			// reference it never owned. The trailing ! only silences the nullable warning and does
			// no runtime check.
			global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The parameter is resolved the same way as the instance. Although the local is
			// declared nullable, nothing here checks it before it is handed on.
			global::Com.Amap.Api.Maps.Model.GL3DModelOptions? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.GL3DModelOptions> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			// Dispatch goes through the IAMap interface, so the managed implementation behind
			// native__this does the work.
			global::Com.Amap.Api.Maps.Model.GL3DModel __ret = __this.AddGLModel (p0);
			// ToLocalJniHandle gives Java its own new local reference to the result. JNI releases
			// local references when the native call returns, so the managed __ret keeps its own
			// reference independently.
			return JNIEnv.ToLocalJniHandle (__ret);
		}

		/// <summary>
		/// This is the managed-to-Java direction of the call that n_AddGLModel receives.
		/// </summary>
		public unsafe global::Com.Amap.Api.Maps.Model.GL3DModel AddGLModel (global::Com.Amap.Api.Maps.Model.GL3DModelOptions? p0)
		{
			// IntPtr.Zero means the ID has not been looked up yet, so the JNI lookup runs only on
			// the first call and later calls reuse the stored ID. The signature string must match
			// the Java method exactly: one GL3DModelOptions parameter and a GL3DModel return. A
			// mismatch surfaces when this line first runs, not earlier.
			if (id_addGLModel_Lcom_amap_api_maps_model_GL3DModelOptions_ == IntPtr.Zero)
				id_addGLModel_Lcom_amap_api_maps_model_GL3DModelOptions_ = JNIEnv.GetMethodID (class_ref, "addGLModel", "(Lcom/amap/api/maps/model/GL3DModelOptions;)Lcom/amap/api/maps/model/GL3DModel;");
			// There is one slot per Java parameter. Stack memory lasts until this method returns,
			// which covers the synchronous call below. This allocation is why the method is marked
			// unsafe.
			JValue* __args = stackalloc JValue [1];
			// A null argument becomes IntPtr.Zero, which Java receives as null. Otherwise the
			// existing wrapper's Handle is passed as is. No new reference is created here, so
			// nothing has to be deleted after the call.
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// TransferLocalRef hands the local reference returned by CallObjectMethod to the new
			// wrapper. The wrapper then manages its release, so no explicit DeleteLocalRef is
			// needed on this path.
			global::Com.Amap.Api.Maps.Model.GL3DModel __ret = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.GL3DModel> (JNIEnv.CallObjectMethod (Handle, id_addGLModel_Lcom_amap_api_maps_model_GL3DModelOptions_, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// The delegate is created once and then kept in a static field. That keeps it reachable
		/// for the garbage collector and returns the same instance on every request.
		/// </summary>
		static Delegate GetAddGroundOverlay_Lcom_amap_api_maps_model_GroundOverlayOptions_Handler ()
		{
			// The Func cast fixes the delegate's shape: three IntPtr inputs (environment, target
			// object, options) and an IntPtr result. It must match the parameter list of the n_
			// method it wraps.
			if (cb_addGroundOverlay_Lcom_amap_api_maps_model_GroundOverlayOptions_ == null)
				cb_addGroundOverlay_Lcom_amap_api_maps_model_GroundOverlayOptions_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_AddGroundOverlay_Lcom_amap_api_maps_model_GroundOverlayOptions_);
			return cb_addGroundOverlay_Lcom_amap_api_maps_model_GroundOverlayOptions_;
		}

		/// <summary>
		/// This mirrors n_AddGLModel: resolve the target and the argument without taking ownership,
		/// call AddGroundOverlay, and return a fresh local reference.
		/// </summary>
		static IntPtr n_AddGroundOverlay_Lcom_amap_api_maps_model_GroundOverlayOptions_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Amap.Api.Maps.Model.GroundOverlayOptions? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.GroundOverlayOptions> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Amap.Api.Maps.Model.GroundOverlay __ret = __this.AddGroundOverlay (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}

		public unsafe global::Com.Amap.Api.Maps.Model.GroundOverlay AddGroundOverlay (global::Com.Amap.Api.Maps.Model.GroundOverlayOptions? p0)
		{
			// Example of how to read the signature: inside the parentheses,
			// "Lcom/amap/api/maps/model/GroundOverlayOptions;" is one class-typed parameter, with
			// slashes standing for dots. The text after ")" is the return type, GroundOverlay.
			if (id_addGroundOverlay_Lcom_amap_api_maps_model_GroundOverlayOptions_ == IntPtr.Zero)
				id_addGroundOverlay_Lcom_amap_api_maps_model_GroundOverlayOptions_ = JNIEnv.GetMethodID (class_ref, "addGroundOverlay", "(Lcom/amap/api/maps/model/GroundOverlayOptions;)Lcom/amap/api/maps/model/GroundOverlay;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// The returned wrapper owns the Java reference from this point. Callers get a managed
			// GroundOverlay and no raw handle.
			global::Com.Amap.Api.Maps.Model.GroundOverlay __ret = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.GroundOverlay> (JNIEnv.CallObjectMethod (Handle, id_addGroundOverlay_Lcom_amap_api_maps_model_GroundOverlayOptions_, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		static Delegate GetAddHeatMapGridLayer_Lcom_amap_api_maps_model_HeatMapGridLayerOptions_Handler ()
		{
			// The cached field starts as null. The cast picks the three-handle, one-result shape
			// that matches n_AddHeatMapGridLayer.
			if (cb_addHeatMapGridLayer_Lcom_amap_api_maps_model_HeatMapGridLayerOptions_ == null)
				cb_addHeatMapGridLayer_Lcom_amap_api_maps_model_HeatMapGridLayerOptions_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_AddHeatMapGridLayer_Lcom_amap_api_maps_model_HeatMapGridLayerOptions_);
			return cb_addHeatMapGridLayer_Lcom_amap_api_maps_model_HeatMapGridLayerOptions_;
		}

		static IntPtr n_AddHeatMapGridLayer_Lcom_amap_api_maps_model_HeatMapGridLayerOptions_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Here p0 is declared non-nullable, while the ground-overlay version declares it
			// nullable. Because of the ! operator, both compile to the same runtime behaviour, and
			// the annotation matters only to the compiler.
			global::Com.Amap.Api.Maps.Model.HeatMapGridLayerOptions p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.HeatMapGridLayerOptions> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Amap.Api.Maps.Model.HeatMapGridLayer __ret = __this.AddHeatMapGridLayer (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}

		/// <summary>
		/// The parameter is typed non-nullable, but the packing line below still maps null to
		/// IntPtr.Zero. A null that reaches this method at runtime is therefore passed on to Java
		/// as null instead of failing here.
		/// </summary>
		public unsafe global::Com.Amap.Api.Maps.Model.HeatMapGridLayer AddHeatMapGridLayer (global::Com.Amap.Api.Maps.Model.HeatMapGridLayerOptions p0)
		{
			if (id_addHeatMapGridLayer_Lcom_amap_api_maps_model_HeatMapGridLayerOptions_ == IntPtr.Zero)
				id_addHeatMapGridLayer_Lcom_amap_api_maps_model_HeatMapGridLayerOptions_ = JNIEnv.GetMethodID (class_ref, "addHeatMapGridLayer", "(Lcom/amap/api/maps/model/HeatMapGridLayerOptions;)Lcom/amap/api/maps/model/HeatMapGridLayer;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// The result wrapper is typed by the generic argument. The Java method must really
			// return a HeatMapLayer-compatible grid layer object as its signature states.
			global::Com.Amap.Api.Maps.Model.HeatMapGridLayer __ret = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.HeatMapGridLayer> (JNIEnv.CallObjectMethod (Handle, id_addHeatMapGridLayer_Lcom_amap_api_maps_model_HeatMapGridLayerOptions_, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		static Delegate GetAddHeatMapLayer_Lcom_amap_api_maps_model_HeatMapLayerOptions_Handler ()
		{
			if (cb_addHeatMapLayer_Lcom_amap_api_maps_model_HeatMapLayerOptions_ == null)
				cb_addHeatMapLayer_Lcom_amap_api_maps_model_HeatMapLayerOptions_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_AddHeatMapLayer_Lcom_amap_api_maps_model_HeatMapLayerOptions_);
			return cb_addHeatMapLayer_Lcom_amap_api_maps_model_HeatMapLayerOptions_;
		}

		static IntPtr n_AddHeatMapLayer_Lcom_amap_api_maps_model_HeatMapLayerOptions_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The options handle stays owned by the JNI caller. The wrapper created here only
			// borrows it while AddHeatMapLayer runs.
			global::Com.Amap.Api.Maps.Model.HeatMapLayerOptions p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.HeatMapLayerOptions> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Amap.Api.Maps.Model.HeatMapLayer __ret = __this.AddHeatMapLayer (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}

		public unsafe global::Com.Amap.Api.Maps.Model.HeatMapLayer AddHeatMapLayer (global::Com.Amap.Api.Maps.Model.HeatMapLayerOptions p0)
		{
			// The lookup uses class_ref, so the method is resolved against that Java class and
			// then invoked on whatever object Handle refers to.
			if (id_addHeatMapLayer_Lcom_amap_api_maps_model_HeatMapLayerOptions_ == IntPtr.Zero)
				id_addHeatMapLayer_Lcom_amap_api_maps_model_HeatMapLayerOptions_ = JNIEnv.GetMethodID (class_ref, "addHeatMapLayer", "(Lcom/amap/api/maps/model/HeatMapLayerOptions;)Lcom/amap/api/maps/model/HeatMapLayer;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			global::Com.Amap.Api.Maps.Model.HeatMapLayer __ret = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.HeatMapLayer> (JNIEnv.CallObjectMethod (Handle, id_addHeatMapLayer_Lcom_amap_api_maps_model_HeatMapLayerOptions_, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		static Delegate GetAddMVTTileOverlay_Lcom_amap_api_maps_model_MVTTileOverlayOptions_Handler ()
		{
			// This follows the same create-once pattern, keyed on the MVT tile overlay callback
			// field.
			if (cb_addMVTTileOverlay_Lcom_amap_api_maps_model_MVTTileOverlayOptions_ == null)
				cb_addMVTTileOverlay_Lcom_amap_api_maps_model_MVTTileOverlayOptions_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_AddMVTTileOverlay_Lcom_amap_api_maps_model_MVTTileOverlayOptions_);
			return cb_addMVTTileOverlay_Lcom_amap_api_maps_model_MVTTileOverlayOptions_;
		}

		static IntPtr n_AddMVTTileOverlay_Lcom_amap_api_maps_model_MVTTileOverlayOptions_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Amap.Api.Maps.Model.MVTTileOverlayOptions p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.MVTTileOverlayOptions> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			// The managed implementation's return value may be any MVTTileOverlay wrapper.
			// ToLocalJniHandle on the next line turns it into the handle Java expects.
			global::Com.Amap.Api.Maps.Model.MVTTileOverlay __ret = __this.AddMVTTileOverlay (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}

		/// <summary>
		/// This has the same steps as the other single-argument Add methods. Only the method ID
		/// field, the signature string and the result type differ.
		/// </summary>
		public unsafe global::Com.Amap.Api.Maps.Model.MVTTileOverlay AddMVTTileOverlay (global::Com.Amap.Api.Maps.Model.MVTTileOverlayOptions p0)
		{
			if (id_addMVTTileOverlay_Lcom_amap_api_maps_model_MVTTileOverlayOptions_ == IntPtr.Zero)
				id_addMVTTileOverlay_Lcom_amap_api_maps_model_MVTTileOverlayOptions_ = JNIEnv.GetMethodID (class_ref, "addMVTTileOverlay", "(Lcom/amap/api/maps/model/MVTTileOverlayOptions;)Lcom/amap/api/maps/model/MVTTileOverlay;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			global::Com.Amap.Api.Maps.Model.MVTTileOverlay __ret = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.MVTTileOverlay> (JNIEnv.CallObjectMethod (Handle, id_addMVTTileOverlay_Lcom_amap_api_maps_model_MVTTileOverlayOptions_, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		static Delegate GetAddMarker_Lcom_amap_api_maps_model_MarkerOptions_Handler ()
		{
			// The same Func shape as the other option-taking calls is used here, because addMarker
			// takes one object and returns one object.
			if (cb_addMarker_Lcom_amap_api_maps_model_MarkerOptions_ == null)
				cb_addMarker_Lcom_amap_api_maps_model_MarkerOptions_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_AddMarker_Lcom_amap_api_maps_model_MarkerOptions_);
			return cb_addMarker_Lcom_amap_api_maps_model_MarkerOptions_;
		}

		static IntPtr n_AddMarker_Lcom_amap_api_maps_model_MarkerOptions_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// MarkerOptions arrives as a borrowed handle. The managed wrapper is valid for the
			// call, but ownership stays with the JNI caller.
			global::Com.Amap.Api.Maps.Model.MarkerOptions p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.MarkerOptions> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Amap.Api.Maps.Model.Marker __ret = __this.AddMarker (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}

		/// <summary>
		/// This adds a single marker. AddMarkers below is the batch form, which takes a list and a
		/// flag.
		/// </summary>
		public unsafe global::Com.Amap.Api.Maps.Model.Marker AddMarker (global::Com.Amap.Api.Maps.Model.MarkerOptions p0)
		{
			if (id_addMarker_Lcom_amap_api_maps_model_MarkerOptions_ == IntPtr.Zero)
				id_addMarker_Lcom_amap_api_maps_model_MarkerOptions_ = JNIEnv.GetMethodID (class_ref, "addMarker", "(Lcom/amap/api/maps/model/MarkerOptions;)Lcom/amap/api/maps/model/Marker;");
			JValue* __args = stackalloc JValue [1];
			// The options handle is borrowed from the existing wrapper, so the caller's
			// MarkerOptions object must stay alive until the call returns. Holding it in p0 is
			// enough for that.
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			global::Com.Amap.Api.Maps.Model.Marker __ret = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.Marker> (JNIEnv.CallObjectMethod (Handle, id_addMarker_Lcom_amap_api_maps_model_MarkerOptions_, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		static Delegate GetAddMarkers_Ljava_util_ArrayList_ZHandler ()
		{
			// The extra bool in the Func matches the JNI boolean (the Z in the name and signature)
			// that Java passes after the list handle.
			if (cb_addMarkers_Ljava_util_ArrayList_Z == null)
				cb_addMarkers_Ljava_util_ArrayList_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool, IntPtr>) n_AddMarkers_Ljava_util_ArrayList_Z);
			return cb_addMarkers_Ljava_util_ArrayList_Z;
		}

		/// <summary>
		/// The boolean arrives as a plain value and needs no conversion. Only the list handle has
		/// to be wrapped.
		/// </summary>
		static IntPtr n_AddMarkers_Ljava_util_ArrayList_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
		{
			global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The Java ArrayList is wrapped as a managed IList of MarkerOptions without taking
			// ownership of the incoming handle.
			global::System.Collections.Generic.IList<global::Com.Amap.Api.Maps.Model.MarkerOptions>? p0 = global::Android.Runtime.JavaList<global::Com.Amap.Api.Maps.Model.MarkerOptions>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer)!;
			global::System.Collections.Generic.IList<global::Com.Amap.Api.Maps.Model.Marker> __ret = __this.AddMarkers (p0, p1);
			// The managed result list is converted back into a Java list handle. Java receives it
			// as the ArrayList return value declared in the signature.
			return JavaList<global::Com.Amap.Api.Maps.Model.Marker>.ToLocalJniHandle (__ret);
		}

		/// <summary>
		/// p1 is passed straight through to the Java side, and its meaning is decided there.
		/// </summary>
		public unsafe global::System.Collections.Generic.IList<global::Com.Amap.Api.Maps.Model.Marker> AddMarkers (global::System.Collections.Generic.IList<global::Com.Amap.Api.Maps.Model.MarkerOptions>? p0, bool p1)
		{
			if (id_addMarkers_Ljava_util_ArrayList_Z == IntPtr.Zero)
				id_addMarkers_Ljava_util_ArrayList_Z = JNIEnv.GetMethodID (class_ref, "addMarkers", "(Ljava/util/ArrayList;Z)Ljava/util/ArrayList;");
			// A managed IList has no Handle to borrow, unlike the single-object methods. So a
			// local reference for the Java side is produced here, and this method owns it.
			var native_p0 = global::Android.Runtime.JavaList<global::Com.Amap.Api.Maps.Model.MarkerOptions>.ToLocalJniHandle (p0);
			JValue* __args = stackalloc JValue [2];
			// Slot order must follow "(Ljava/util/ArrayList;Z)": the list handle goes first and
			// the boolean second. Swapping them would pass values of the wrong JNI type.
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (p1);
			// The returned ArrayList reference is transferred to the managed list wrapper, just as
			// the single-object results are transferred to their wrappers.
			global::System.Collections.Generic.IList<global::Com.Amap.Api.Maps.Model.Marker> __ret = global::Android.Runtime.JavaList<global::Com.Amap.Api.Maps.Model.Marker>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_addMarkers_Ljava_util_ArrayList_Z, __args), JniHandleOwnership.TransferLocalRef);
			// This releases the reference created for the argument list, after the call has used
			// it. Without this, every call would leave one more live local reference until the
			// native frame ends, and JNI local reference tables are bounded. Deleting it does not
			// affect __ret, which holds the separate result reference.
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		static Delegate GetAddMultiPointOverlay_Lcom_amap_api_maps_model_MultiPointOverlayOptions_Handler ()
		{
			// This creates and caches the delegate for the multi-point overlay callback on first
			// request.
			if (cb_addMultiPointOverlay_Lcom_amap_api_maps_model_MultiPointOverlayOptions_ == null)
				cb_addMultiPointOverlay_Lcom_amap_api_maps_model_MultiPointOverlayOptions_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_AddMultiPointOverlay_Lcom_amap_api_maps_model_MultiPointOverlayOptions_);
			return cb_addMultiPointOverlay_Lcom_amap_api_maps_model_MultiPointOverlayOptions_;
		}

		static IntPtr n_AddMultiPointOverlay_Lcom_amap_api_maps_model_MultiPointOverlayOptions_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Amap.Api.Maps.Model.MultiPointOverlayOptions? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.MultiPointOverlayOptions> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Amap.Api.Maps.Model.MultiPointOverlay __ret = __this.AddMultiPointOverlay (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}

		/// <summary>
		/// A null p0 is accepted and sent to Java as null, as in the other nullable Add methods.
		/// </summary>
		public unsafe global::Com.Amap.Api.Maps.Model.MultiPointOverlay AddMultiPointOverlay (global::Com.Amap.Api.Maps.Model.MultiPointOverlayOptions? p0)
		{
			if (id_addMultiPointOverlay_Lcom_amap_api_maps_model_MultiPointOverlayOptions_ == IntPtr.Zero)
				id_addMultiPointOverlay_Lcom_amap_api_maps_model_MultiPointOverlayOptions_ = JNIEnv.GetMethodID (class_ref, "addMultiPointOverlay", "(Lcom/amap/api/maps/model/MultiPointOverlayOptions;)Lcom/amap/api/maps/model/MultiPointOverlay;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			global::Com.Amap.Api.Maps.Model.MultiPointOverlay __ret = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.MultiPointOverlay> (JNIEnv.CallObjectMethod (Handle, id_addMultiPointOverlay_Lcom_amap_api_maps_model_MultiPointOverlayOptions_, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		static Delegate GetAddNaviRouteOverlayHandler ()
		{
			// The Func has only two IntPtr inputs, the environment and the target, because
			// addNaviRouteOverlay takes no arguments.
			if (cb_addNaviRouteOverlay == null)
				cb_addNaviRouteOverlay = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_AddNaviRouteOverlay);
			return cb_addNaviRouteOverlay;
		}

		static IntPtr n_AddNaviRouteOverlay (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The result goes straight into ToLocalJniHandle without a temporary. The ownership
			// rules are the same as in the other n_ methods.
			return JNIEnv.ToLocalJniHandle (__this.AddNaviRouteOverlay ());
		}

		/// <summary>
		/// With no parameters there is no JValue array. This is why the method is not marked unsafe
		/// and uses the CallObjectMethod overload without an argument pointer.
		/// </summary>
		public global::Com.Amap.Api.Maps.Model.RouteOverlay AddNaviRouteOverlay ()
		{
			if (id_addNaviRouteOverlay == IntPtr.Zero)
				id_addNaviRouteOverlay = JNIEnv.GetMethodID (class_ref, "addNaviRouteOverlay", "()Lcom/amap/api/maps/model/RouteOverlay;");
			// The returned reference is transferred to the RouteOverlay wrapper. The ! only
			// asserts non-null for the compiler.
			return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.RouteOverlay> (JNIEnv.CallObjectMethod (Handle, id_addNaviRouteOverlay), JniHandleOwnership.TransferLocalRef)!;
		}

		static Delegate GetAddNavigateArrow_Lcom_amap_api_maps_model_NavigateArrowOptions_Handler ()
		{
			// The shape is the same as for the other one-object calls: target and options in, one
			// handle out.
			if (cb_addNavigateArrow_Lcom_amap_api_maps_model_NavigateArrowOptions_ == null)
				cb_addNavigateArrow_Lcom_amap_api_maps_model_NavigateArrowOptions_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_AddNavigateArrow_Lcom_amap_api_maps_model_NavigateArrowOptions_);
			return cb_addNavigateArrow_Lcom_amap_api_maps_model_NavigateArrowOptions_;
		}

		static IntPtr n_AddNavigateArrow_Lcom_amap_api_maps_model_NavigateArrowOptions_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The callback side declares the options as non-nullable, while the public
			// AddNavigateArrow below accepts a nullable argument. Neither side checks for null.
			global::Com.Amap.Api.Maps.Model.NavigateArrowOptions p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.NavigateArrowOptions> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Amap.Api.Maps.Model.NavigateArrow __ret = __this.AddNavigateArrow (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}

		public unsafe global::Com.Amap.Api.Maps.Model.NavigateArrow AddNavigateArrow (global::Com.Amap.Api.Maps.Model.NavigateArrowOptions? p0)
		{
			// The signature requires a NavigateArrowOptions argument and a NavigateArrow return
			// type. It must stay in step with the Java method of that name.
			if (id_addNavigateArrow_Lcom_amap_api_maps_model_NavigateArrowOptions_ == IntPtr.Zero)
				id_addNavigateArrow_Lcom_amap_api_maps_model_NavigateArrowOptions_ = JNIEnv.GetMethodID (class_ref, "addNavigateArrow", "(Lcom/amap/api/maps/model/NavigateArrowOptions;)Lcom/amap/api/maps/model/NavigateArrow;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			global::Com.Amap.Api.Maps.Model.NavigateArrow __ret = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.NavigateArrow> (JNIEnv.CallObjectMethod (Handle, id_addNavigateArrow_Lcom_amap_api_maps_model_NavigateArrowOptions_, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		static Delegate GetAddOnCameraChangeListener_Lcom_amap_api_maps_AMap_OnCameraChangeListener_Handler ()
		{
			// An Action is used instead of a Func because the Java method returns void, shown by
			// the trailing V in its signature. The n_ method therefore has no handle to return.
			if (cb_addOnCameraChangeListener_Lcom_amap_api_maps_AMap_OnCameraChangeListener_ == null)
				cb_addOnCameraChangeListener_Lcom_amap_api_maps_AMap_OnCameraChangeListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AddOnCameraChangeListener_Lcom_amap_api_maps_AMap_OnCameraChangeListener_);
			return cb_addOnCameraChangeListener_Lcom_amap_api_maps_AMap_OnCameraChangeListener_;
		}

		/// <summary>
		/// There is no result, so control returns to Java as soon as the managed
		/// AddOnCameraChangeListener finishes.
		/// </summary>
		static void n_AddOnCameraChangeListener_Lcom_amap_api_maps_AMap_OnCameraChangeListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The argument is an interface type. GetObject resolves the Java listener object into
			// the managed IOnCameraChangeListener view of it.
			global::Com.Amap.Api.Maps.AMap.IOnCameraChangeListener? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.AMap.IOnCameraChangeListener> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.AddOnCameraChangeListener (p0);
		}

		/// <summary>
		/// This registers a listener on the Java object. Passing null sends Java null, and the Java
		/// method decides how null or repeated registrations are handled.
		/// </summary>
		public unsafe void AddOnCameraChangeListener (global::Com.Amap.Api.Maps.AMap.IOnCameraChangeListener? p0)
		{
			if (id_addOnCameraChangeListener_Lcom_amap_api_maps_AMap_OnCameraChangeListener_ == IntPtr.Zero)
				id_addOnCameraChangeListener_Lcom_amap_api_maps_AMap_OnCameraChangeListener_ = JNIEnv.GetMethodID (class_ref, "addOnCameraChangeListener", "(Lcom/amap/api/maps/AMap$OnCameraChangeListener;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// CallVoidMethod is used because there is no return value. So there is nothing to wrap
			// and no reference ownership to transfer.
			JNIEnv.CallVoidMethod (Handle, id_addOnCameraChangeListener_Lcom_amap_api_maps_AMap_OnCameraChangeListener_, __args);
		}

		static Delegate GetAddOnIndoorBuildingActiveListener_Lcom_amap_api_maps_AMap_OnIndoorBuildingActiveListener_Handler ()
		{
			// This follows the same void-callback pattern as the camera listener: three handles in
			// and nothing back.
			if (cb_addOnIndoorBuildingActiveListener_Lcom_amap_api_maps_AMap_OnIndoorBuildingActiveListener_ == null)
				cb_addOnIndoorBuildingActiveListener_Lcom_amap_api_maps_AMap_OnIndoorBuildingActiveListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AddOnIndoorBuildingActiveListener_Lcom_amap_api_maps_AMap_OnIndoorBuildingActiveListener_);
			return cb_addOnIndoorBuildingActiveListener_Lcom_amap_api_maps_AMap_OnIndoorBuildingActiveListener_;
		}

		static void n_AddOnIndoorBuildingActiveListener_Lcom_amap_api_maps_AMap_OnIndoorBuildingActiveListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The indoor-building listener is resolved from its handle without taking ownership,
			// then passed to the managed implementation.
			global::Com.Amap.Api.Maps.AMap.IOnIndoorBuildingActiveListener? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.AMap.IOnIndoorBuildingActiveListener> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.AddOnIndoorBuildingActiveListener (p0);
		}

		public unsafe void AddOnIndoorBuildingActiveListener (global::Com.Amap.Api.Maps.AMap.IOnIndoorBuildingActiveListener? p0)
		{
			// The nested-type "$" form applies here too: OnIndoorBuildingActiveListener inside
			// AMap.
			if (id_addOnIndoorBuildingActiveListener_Lcom_amap_api_maps_AMap_OnIndoorBuildingActiveListener_ == IntPtr.Zero)
				id_addOnIndoorBuildingActiveListener_Lcom_amap_api_maps_AMap_OnIndoorBuildingActiveListener_ = JNIEnv.GetMethodID (class_ref, "addOnIndoorBuildingActiveListener", "(Lcom/amap/api/maps/AMap$OnIndoorBuildingActiveListener;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// The listener's existing Handle is passed, so the managed listener object must stay
			// reachable while Java may call it back.
			JNIEnv.CallVoidMethod (Handle, id_addOnIndoorBuildingActiveListener_Lcom_amap_api_maps_AMap_OnIndoorBuildingActiveListener_, __args);
		}

		static Delegate GetAddOnInfoWindowClickListener_Lcom_amap_api_maps_AMap_OnInfoWindowClickListener_Handler ()
		{
			// The delegate for the info-window click listener callback is created on first request
			// and kept in its cb_ field.
			if (cb_addOnInfoWindowClickListener_Lcom_amap_api_maps_AMap_OnInfoWindowClickListener_ == null)
				cb_addOnInfoWindowClickListener_Lcom_amap_api_maps_AMap_OnInfoWindowClickListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AddOnInfoWindowClickListener_Lcom_amap_api_maps_AMap_OnInfoWindowClickListener_);
			return cb_addOnInfoWindowClickListener_Lcom_amap_api_maps_AMap_OnInfoWindowClickListener_;
		}

		/// <summary>
		/// This is called from Java with the target object and the listener handle. Like the other
		/// listener callbacks, it returns nothing to Java.
		/// </summary>
		static void n_AddOnInfoWindowClickListener_Lcom_amap_api_maps_AMap_OnInfoWindowClickListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Amap.Api.Maps.AMap.IOnInfoWindowClickListener? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.AMap.IOnInfoWindowClickListener> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			// The call is forwarded to the managed implementation's AddOnInfoWindowClickListener
			// with the borrowed listener wrapper.
			__this.AddOnInfoWindowClickListener (p0);
		}
	}
}
