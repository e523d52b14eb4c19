/*
 * Forwards render settings and map operations to the Java object behind an invoker, and lets Java
 * call the same operations on a managed implementation. Each operation has three parts. A static
 * getter creates and caches a marshalling delegate. A static n_ method, reached from Java through
 * that delegate, resolves the managed peer and forwards the call. A public method calls into Java,
 * looking up its JNI method ID on class_ref on first use and caching it for later calls. Byte
 * arrays are copied across in both directions around each call.
 */
using System;
using Android.Runtime;

namespace Com.Renlera.Amap.Mapcore.Interfaces {
	internal partial class IAMapInvoker {
		/// <summary>
		/// Shared peer metadata for the Java interface, tied to this invoker type; it is static, so
		/// every instance uses the same entry.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/renlera/amap/mapcore/interfaces/IAMap", typeof (IAMapInvoker));

		static Delegate GetSetOnPolylineClickListener_Lcom_amap_api_maps_AMap_OnPolylineClickListener_Handler ()
		{
			// The delegate is created on the first request only; every later registration gets the
			// same cached instance, so the n_ method is wrapped once for the whole type.
			if (cb_setOnPolylineClickListener_Lcom_amap_api_maps_AMap_OnPolylineClickListener_ == null)
				cb_setOnPolylineClickListener_Lcom_amap_api_maps_AMap_OnPolylineClickListener_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_SetOnPolylineClickListener_Lcom_amap_api_maps_AMap_OnPolylineClickListener_));
			return cb_setOnPolylineClickListener_Lcom_amap_api_maps_AMap_OnPolylineClickListener_;
		}

		static void n_SetOnPolylineClickListener_Lcom_amap_api_maps_AMap_OnPolylineClickListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// DoNotTransfer leaves the JNI references owned by the Java caller, so the managed
			// wrappers obtained here do not delete them.
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The listener handle is mapped to its managed wrapper; a zero handle from Java yields
			// null, which is forwarded as is.
			var p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.AMap.IOnPolylineClickListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetOnPolylineClickListener (p0);
		}

		public unsafe void SetOnPolylineClickListener (global::Com.Amap.Api.Maps.AMap.IOnPolylineClickListener p0)
		{
			// A zero ID means the method has not been looked up yet; the lookup runs against
			// class_ref with the exact JNI signature, and a mismatch between name and signature
			// would make it fail.
			if (id_setOnPolylineClickListener_Lcom_amap_api_maps_AMap_OnPolylineClickListener_ == IntPtr.Zero)
				id_setOnPolylineClickListener_Lcom_amap_api_maps_AMap_OnPolylineClickListener_ = JNIEnv.GetMethodID (class_ref, "setOnPolylineClickListener", "(Lcom/amap/api/maps/AMap$OnPolylineClickListener;)V");
			// One stack slot, matching the single parameter in the signature; the buffer lives
			// only for this call.
			JValue* __args = stackalloc JValue [1];
			// A null listener is sent to Java as a null reference rather than causing a managed
			// exception here.
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod (Handle, id_setOnPolylineClickListener_Lcom_amap_api_maps_AMap_OnPolylineClickListener_, __args);
		}

		static Delegate GetSetRenderFps_IHandler ()
		{
			if (cb_setRenderFps_I == null)
				cb_setRenderFps_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_V (n_SetRenderFps_I));
			return cb_setRenderFps_I;
		}

		static void n_SetRenderFps_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetRenderFps (p0);
		}

		public unsafe void SetRenderFps (int p0)
		{
			if (id_setRenderFps_I == IntPtr.Zero)
				id_setRenderFps_I = JNIEnv.GetMethodID (class_ref, "setRenderFps", "(I)V");
			JValue* __args = stackalloc JValue [1];
			// The int is passed unchanged, with no range check on this side, so zero or negative
			// values reach Java as given.
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_setRenderFps_I, __args);
		}

		static Delegate GetSetRoadArrowEnable_ZHandler ()
		{
			if (cb_setRoadArrowEnable_Z == null)
				cb_setRoadArrowEnable_Z = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPZ_V (n_SetRoadArrowEnable_Z));
			return cb_setRoadArrowEnable_Z;
		}

		static void n_SetRoadArrowEnable_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetRoadArrowEnable (p0);
		}

		public unsafe void SetRoadArrowEnable (bool p0)
		{
			if (id_setRoadArrowEnable_Z == IntPtr.Zero)
				id_setRoadArrowEnable_Z = JNIEnv.GetMethodID (class_ref, "setRoadArrowEnable", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			// The bool is converted to a JNI boolean inside the JValue; nothing else is done to it
			// before the call.
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_setRoadArrowEnable_Z, __args);
		}

		static Delegate GetSetRunLowFrame_ZHandler ()
		{
			if (cb_setRunLowFrame_Z == null)
				cb_setRunLowFrame_Z = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPZ_V (n_SetRunLowFrame_Z));
			return cb_setRunLowFrame_Z;
		}

		static void n_SetRunLowFrame_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetRunLowFrame (p0);
		}

		public unsafe void SetRunLowFrame (bool p0)
		{
			if (id_setRunLowFrame_Z == IntPtr.Zero)
				id_setRunLowFrame_Z = JNIEnv.GetMethodID (class_ref, "setRunLowFrame", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_setRunLowFrame_Z, __args);
		}

		static Delegate GetSetTrafficStyleWithTextureData_arrayBHandler ()
		{
			if (cb_setTrafficStyleWithTextureData_arrayB == null)
				cb_setTrafficStyleWithTextureData_arrayB = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_SetTrafficStyleWithTextureData_arrayB));
			return cb_setTrafficStyleWithTextureData_arrayB;
		}

		static void n_SetTrafficStyleWithTextureData_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Builds a new managed byte array holding a copy of the Java array, and the
			// implementation works on that copy.
			var p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
			__this.SetTrafficStyleWithTextureData (p0);
			// Writes any changes the managed implementation made to its copy back into the Java
			// array, so the Java caller sees them. This is skipped when Java passed null.
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
		}

		public unsafe void SetTrafficStyleWithTextureData (byte[] p0)
		{
			if (id_setTrafficStyleWithTextureData_arrayB == IntPtr.Zero)
				id_setTrafficStyleWithTextureData_arrayB = JNIEnv.GetMethodID (class_ref, "setTrafficStyleWithTextureData", "([B)V");
			// Creates a Java array holding a copy of the managed bytes, since Java cannot read the
			// managed array directly.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			JNIEnv.CallVoidMethod (Handle, id_setTrafficStyleWithTextureData_arrayB, __args);
			// After the call, Java-side changes are copied back into the caller's array and the
			// local reference is freed. Both steps run only when a non-null array was passed.
			if (p0 != null) {
				JNIEnv.CopyArray (native_p0, p0);
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate GetSetVisibilityEx_IHandler ()
		{
			if (cb_setVisibilityEx_I == null)
				cb_setVisibilityEx_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_V (n_SetVisibilityEx_I));
			return cb_setVisibilityEx_I;
		}

		static void n_SetVisibilityEx_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetVisibilityEx (p0);
		}

		public unsafe void SetVisibilityEx (int p0)
		{
			if (id_setVisibilityEx_I == IntPtr.Zero)
				id_setVisibilityEx_I = JNIEnv.GetMethodID (class_ref, "setVisibilityEx", "(I)V");
			JValue* __args = stackalloc JValue [1];
			// As with the other int setters, the value is forwarded without validation.
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_setVisibilityEx_I, __args);
		}

		static Delegate GetSetZOrderOnTop_ZHandler ()
		{
			if (cb_setZOrderOnTop_Z == null)
				cb_setZOrderOnTop_Z = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPZ_V (n_SetZOrderOnTop_Z));
			return cb_setZOrderOnTop_Z;
		}

		static void n_SetZOrderOnTop_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetZOrderOnTop (p0);
		}

		public unsafe void SetZOrderOnTop (bool p0)
		{
			if (id_setZOrderOnTop_Z == IntPtr.Zero)
				id_setZOrderOnTop_Z = JNIEnv.GetMethodID (class_ref, "setZOrderOnTop", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_setZOrderOnTop_Z, __args);
		}

		static Delegate GetSetZoomScaleParam_FHandler ()
		{
			if (cb_setZoomScaleParam_F == null)
				cb_setZoomScaleParam_F = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPF_V (n_SetZoomScaleParam_F));
			return cb_setZoomScaleParam_F;
		}

		static void n_SetZoomScaleParam_F (IntPtr jnienv, IntPtr native__this, float p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetZoomScaleParam (p0);
		}

		public unsafe void SetZoomScaleParam (float p0)
		{
			if (id_setZoomScaleParam_F == IntPtr.Zero)
				id_setZoomScaleParam_F = JNIEnv.GetMethodID (class_ref, "setZoomScaleParam", "(F)V");
			JValue* __args = stackalloc JValue [1];
			// The float is forwarded unchanged; no clamping or range check happens before Java
			// receives it.
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_setZoomScaleParam_F, __args);
		}

		static Delegate GetStopAnimationHandler ()
		{
			if (cb_stopAnimation == null)
				cb_stopAnimation = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_StopAnimation));
			return cb_stopAnimation;
		}

		static void n_StopAnimation (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.StopAnimation ();
		}

		public void StopAnimation ()
		{
			if (id_stopAnimation == IntPtr.Zero)
				id_stopAnimation = JNIEnv.GetMethodID (class_ref, "stopAnimation", "()V");
			// The method takes no arguments, so no JValue buffer is built and the argument-less
			// call overload is used.
			JNIEnv.CallVoidMethod (Handle, id_stopAnimation);
		}
	}
}
