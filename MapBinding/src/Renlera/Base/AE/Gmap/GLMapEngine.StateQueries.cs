/*
 * Exposes a group of Java map-engine methods to managed code and lets managed subclasses override
 * the virtual ones so that Java calls reach them. Each managed method packs its arguments into a
 * stack-allocated JNI argument block, invokes the Java method through _members using a
 * name-and-signature key, and turns the returned primitive or reference back into a managed value.
 * In the other direction, each static Get...Handler builds a delegate around its n_ method on
 * first use and caches it. That n_ method finds the managed peer of the incoming Java object,
 * calls the virtual method, and marshals any array or object result back into a JNI reference. The
 * static native-prefixed methods have no handler and call the Java static method directly.
 */
using System;
using System.Text;
using Android.Runtime;
using Com.Renlera.Base.AE.Gmap.Gesture;
using Com.Renlera.Amap.Api.Mapcore;
using Com.Renlera.Base.AE.Gmap.Gloverlay;
using Com.Renlera.Base.Amap.Mapcore;
using Android.Graphics;
using static Com.Renlera.Base.Amap.Mapcore.Maploader.NetworkState;

namespace Com.Renlera.Base.AE.Gmap
{
	/// <summary>
	/// c# wrapper for jni method
	/// </summary>
	public partial class GLMapEngine
	{
		/// <summary>
		/// Binds to the Java instance method named first in the attribute. The third argument names
		/// the connector that supplies the delegate Java uses when a managed override exists. The
		/// signature text must match the Java side exactly, because the same text also forms the
		/// lookup key passed to _members below.
		/// </summary>
		[Register ("getEngineIDWithGestureInfo", "(Lcom/renlera/base/ae/gmap/gesture/EAMapPlatformGestureInfo;)I", "GetGetEngineIDWithGestureInfo_Lcom_renlera_base_ae_gmap_gesture_EAMapPlatformGestureInfo_Handler")]
		public virtual unsafe int GetEngineIDWithGestureInfo (global::Com.Renlera.Base.AE.Gmap.Gesture.EAMapPlatformGestureInfo p0) {
			try {
				// The argument block lives on the stack only for this call, so nothing needs
				// freeing. Its length must equal the number of parameters in the JNI signature.
				Java.Interop.JniArgumentValue* __args = stackalloc Java.Interop.JniArgumentValue [1];
				// A null p0 is sent as a zero handle, which Java sees as null. Otherwise the
				// peer's existing Handle is passed without creating a new reference.
				__args [0] = new Java.Interop.JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);  
				// The virtual invoke dispatches through Java's method lookup, so a Java subclass
				// override runs. The key is the method name and the JNI signature joined by a dot.
				int __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("getEngineIDWithGestureInfo.(Lcom/renlera/base/ae/gmap/gesture/EAMapPlatformGestureInfo;)I", this, __args);
				return __rm;
			} finally {
				// Keeps p0 reachable until the Java call returns. Without this, the collector
				// could finalize the peer while Java is still reading through its handle.
				global::System.GC.KeepAlive (p0);
			}
		}

		#pragma warning disable 0169
		/// <summary>
		/// Connector named in the Register attribute of GetEngineIDWithType. The first call wraps
		/// n_GetEngineIDWithType_I in a delegate and stores it in cb_getEngineIDWithType_I, and
		/// later calls return the stored delegate.
		/// </summary>
		static Delegate GetGetEngineIDWithType_IHandler ()
		{
			if (cb_getEngineIDWithType_I == null)
				cb_getEngineIDWithType_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_I) n_GetEngineIDWithType_I);
			return cb_getEngineIDWithType_I;
		}

		/// <summary>
		/// Entry point Java calls when it invokes getEngineIDWithType on an object that has a
		/// managed peer. It forwards p0 unchanged to the virtual method, so a managed override
		/// answers the Java call.
		/// </summary>
		static int n_GetEngineIDWithType_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			// DoNotTransfer leaves the incoming reference owned by the JNI caller. Taking
			// ownership here would release a reference Java still needs for the rest of this call.
			global::Com.Renlera.Base.AE.Gmap.GLMapEngine __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.GetEngineIDWithType (p0);
		}
		#pragma warning restore 0169

		/// <summary>
		/// In "(I)I", the parameter and the result are both JNI ints, which map to C# int with no
		/// conversion.
		/// </summary>
		[Register ("getEngineIDWithType", "(I)I", "GetGetEngineIDWithType_IHandler")]
		public virtual unsafe int GetEngineIDWithType (int p0)
		{
			try {
				Java.Interop.JniArgumentValue* __args = stackalloc Java.Interop.JniArgumentValue [1];
				__args [0] = new Java.Interop.JniArgumentValue (p0);
				// p0 is passed through as given; nothing on the managed side checks its range.
				int __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("getEngineIDWithType.(I)I", this, __args);
				return __rm;
			} finally {
			}
		}

		#pragma warning disable 0169
		/// <summary>
		/// The first call stores the delegate in cb_getGlOverlayMgrPtr_I, and later calls reuse it.
		/// </summary>
		static Delegate GetGetGlOverlayMgrPtr_IHandler ()
		{
			if (cb_getGlOverlayMgrPtr_I == null)
				cb_getGlOverlayMgrPtr_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_J) n_GetGlOverlayMgrPtr_I);
			return cb_getGlOverlayMgrPtr_I;
		}

		/// <summary>
		/// Returns the managed method's long straight to Java, since a JNI long and a C# long are
		/// both 64 bits.
		/// </summary>
		static long n_GetGlOverlayMgrPtr_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Renlera.Base.AE.Gmap.GLMapEngine __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.GetGlOverlayMgrPtr (p0);
		}
		#pragma warning restore 0169

		/// <summary>
		/// J in "(I)J" is the JNI code for a 64-bit long, so InvokeVirtualInt64Method is the
		/// matching call and the value comes back unchanged.
		/// </summary>
		[Register ("getGlOverlayMgrPtr", "(I)J", "GetGetGlOverlayMgrPtr_IHandler")]
		public virtual unsafe long GetGlOverlayMgrPtr (int p0)
		{
			try {
				Java.Interop.JniArgumentValue* __args = stackalloc Java.Interop.JniArgumentValue [1];
				__args [0] = new Java.Interop.JniArgumentValue (p0);
				long __rm = _members.InstanceMethods.InvokeVirtualInt64Method ("getGlOverlayMgrPtr.(I)J", this, __args);
				return __rm;
			} finally {
			}
		}

		#pragma warning disable 0169
		/// <summary>
		/// Creates the boolean-returning delegate once and caches it in
		/// cb_getIsProcessBuildingMark_I.
		/// </summary>
		static Delegate GetGetIsProcessBuildingMark_IHandler ()
		{
			if (cb_getIsProcessBuildingMark_I == null)
				cb_getIsProcessBuildingMark_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_Z) n_GetIsProcessBuildingMark_I);
			return cb_getIsProcessBuildingMark_I;
		}

		/// <summary>
		/// The bool returned by the managed method is converted to a JNI boolean on the way back to
		/// Java.
		/// </summary>
		static bool n_GetIsProcessBuildingMark_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Renlera.Base.AE.Gmap.GLMapEngine __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.GetIsProcessBuildingMark (p0);
		}
		#pragma warning restore 0169

		/// <summary>
		/// Z is the JNI boolean code; the Java result is converted to a C# bool.
		/// </summary>
		[Register ("getIsProcessBuildingMark", "(I)Z", "GetGetIsProcessBuildingMark_IHandler")]
		public virtual unsafe bool GetIsProcessBuildingMark (int p0)
		{
			try {
				Java.Interop.JniArgumentValue* __args = stackalloc Java.Interop.JniArgumentValue [1];
				__args [0] = new Java.Interop.JniArgumentValue (p0);
				bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("getIsProcessBuildingMark.(I)Z", this, __args);
				return __rm;
			} finally {
			}
		}

		#pragma warning disable 0169
		/// <summary>
		/// Connector for GetLabelBuffer. The L in the marshal type marks an object reference
		/// result, which here is the Java byte array.
		/// </summary>
		static Delegate GetGetLabelBuffer_IIIIHandler ()
		{
			if (cb_getLabelBuffer_IIII == null)
				cb_getLabelBuffer_IIII = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIIII_L) n_GetLabelBuffer_IIII);
			return cb_getLabelBuffer_IIII;
		}

		/// <summary>
		/// Java receives an array, so the managed byte[] must be turned into a Java array before it
		/// can be returned.
		/// </summary>
		static IntPtr n_GetLabelBuffer_IIII (IntPtr jnienv, IntPtr native__this, int p0, int p1, int p2, int p3)
		{
			global::Com.Renlera.Base.AE.Gmap.GLMapEngine __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// NewArray creates a Java byte array from the managed result and returns a local
			// reference to it, which the Java caller takes over.
			return JNIEnv.NewArray (__this.GetLabelBuffer (p0, p1, p2, p3));
		}
		#pragma warning restore 0169

		[Register ("getLabelBuffer", "(IIII)[B", "GetGetLabelBuffer_IIIIHandler")]
		public virtual unsafe byte[] GetLabelBuffer (int p0, int p1, int p2, int p3)
		{
			try {
				Java.Interop.JniArgumentValue* __args = stackalloc Java.Interop.JniArgumentValue [4];
				__args [0] = new Java.Interop.JniArgumentValue (p0);
				__args [1] = new Java.Interop.JniArgumentValue (p1);
				__args [2] = new Java.Interop.JniArgumentValue (p2);
				__args [3] = new Java.Interop.JniArgumentValue (p3);
				// [B is a Java byte array, so the object-returning invoke is used and the array
				// arrives as a reference.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getLabelBuffer.(IIII)[B", this, __args);
				// GetArray builds a managed byte[] from the Java array. TransferLocalRef then
				// releases the local reference, so the caller has no JNI handle to manage.
				return (byte[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
			}
		}

		#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for the int-and-long, boolean-returning shape named by
		/// _JniMarshal_PPIJ_Z.
		/// </summary>
		static Delegate GetGetMapDataTaskIsCancel_IJHandler ()
		{
			if (cb_getMapDataTaskIsCancel_IJ == null)
				cb_getMapDataTaskIsCancel_IJ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIJ_Z) n_GetMapDataTaskIsCancel_IJ);
			return cb_getMapDataTaskIsCancel_IJ;
		}

		/// <summary>
		/// p1 arrives as a 64-bit long and is forwarded with p0 to the virtual method unchanged.
		/// </summary>
		static bool n_GetMapDataTaskIsCancel_IJ (IntPtr jnienv, IntPtr native__this, int p0, long p1)
		{
			global::Com.Renlera.Base.AE.Gmap.GLMapEngine __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.GetMapDataTaskIsCancel (p0, p1);
		}
		#pragma warning restore 0169

		/// <summary>
		/// "(IJ)Z" takes an int and a long and returns a boolean.
		/// </summary>
		[Register ("getMapDataTaskIsCancel", "(IJ)Z", "GetGetMapDataTaskIsCancel_IJHandler")]
		public virtual unsafe bool GetMapDataTaskIsCancel (int p0, long p1)
		{
			try {
				Java.Interop.JniArgumentValue* __args = stackalloc Java.Interop.JniArgumentValue [2];
				__args [0] = new Java.Interop.JniArgumentValue (p0);
				// The long goes into the second slot, matching J as the second code in the
				// signature.
				__args [1] = new Java.Interop.JniArgumentValue (p1);
				bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("getMapDataTaskIsCancel.(IJ)Z", this, __args);
				return __rm;
			} finally {
			}
		}

		#pragma warning disable 0169
		/// <summary>
		/// The delegate takes an int and a bool and returns an object reference for the int array.
		/// </summary>
		static Delegate GetGetMapModeState_IZHandler ()
		{
			if (cb_getMapModeState_IZ == null)
				cb_getMapModeState_IZ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIZ_L) n_GetMapModeState_IZ);
			return cb_getMapModeState_IZ;
		}

		static IntPtr n_GetMapModeState_IZ (IntPtr jnienv, IntPtr native__this, int p0, bool p1)
		{
			global::Com.Renlera.Base.AE.Gmap.GLMapEngine __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed int[] becomes a new Java int array whose local reference is returned to
			// Java.
			return JNIEnv.NewArray (__this.GetMapModeState (p0, p1));
		}
		#pragma warning restore 0169

		/// <summary>
		/// "(IZ)[I" takes an int and a boolean and returns a Java int array.
		/// </summary>
		[Register ("getMapModeState", "(IZ)[I", "GetGetMapModeState_IZHandler")]
		public virtual unsafe int[] GetMapModeState (int p0, bool p1)
		{
			try {
				Java.Interop.JniArgumentValue* __args = stackalloc Java.Interop.JniArgumentValue [2];
				__args [0] = new Java.Interop.JniArgumentValue (p0);
				// The bool p1 is stored as a JNI boolean in the second slot.
				__args [1] = new Java.Interop.JniArgumentValue (p1);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getMapModeState.(IZ)[I", this, __args);
				// GetArray with typeof(int) builds a managed int[] from the Java array and
				// releases the local reference.
				return (int[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (int));
			} finally {
			}
		}

		#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for the object-returning getMapState call.
		/// </summary>
		static Delegate GetGetMapState_IHandler ()
		{
			if (cb_getMapState_I == null)
				cb_getMapState_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_GetMapState_I);
			return cb_getMapState_I;
		}

		static IntPtr n_GetMapState_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Renlera.Base.AE.Gmap.GLMapEngine __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle gives Java a local reference to the Java object behind the returned
			// GLMapState wrapper.
			return JNIEnv.ToLocalJniHandle (__this.GetMapState (p0));
		}
		#pragma warning restore 0169

		/// <summary>
		/// The result type is a Java class, so the return is a reference that must be wrapped
		/// rather than a primitive.
		/// </summary>
		[Register ("getMapState", "(I)Lcom/renlera/base/ae/gmap/GLMapState;", "GetGetMapState_IHandler")]
		public virtual unsafe global::Com.Renlera.Base.AE.Gmap.GLMapState GetMapState (int p0)
		{
			try {
				Java.Interop.JniArgumentValue* __args = stackalloc Java.Interop.JniArgumentValue [1];
				__args [0] = new Java.Interop.JniArgumentValue (p0);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getMapState.(I)Lcom/renlera/base/ae/gmap/GLMapState;", this, __args);
				// GetObject wraps the returned reference as a GLMapState, taking over the local
				// reference through TransferLocalRef. A null Java result gives null.
				return global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.GLMapState> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for the long-returning getMapStateInstance call.
		/// </summary>
		static Delegate GetGetMapStateInstance_IHandler ()
		{
			if (cb_getMapStateInstance_I == null)
				cb_getMapStateInstance_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_J) n_GetMapStateInstance_I);
			return cb_getMapStateInstance_I;
		}

		/// <summary>
		/// Forwards p0 and returns the managed method's long to Java as a JNI long.
		/// </summary>
		static long n_GetMapStateInstance_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Renlera.Base.AE.Gmap.GLMapEngine __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.GetMapStateInstance (p0);
		}
		#pragma warning restore 0169

		/// <summary>
		/// Like GetGlOverlayMgrPtr, this returns a 64-bit value through the Int64 invoke.
		/// </summary>
		[Register ("getMapStateInstance", "(I)J", "GetGetMapStateInstance_IHandler")]
		public virtual unsafe long GetMapStateInstance (int p0)
		{
			try {
				Java.Interop.JniArgumentValue* __args = stackalloc Java.Interop.JniArgumentValue [1];
				__args [0] = new Java.Interop.JniArgumentValue (p0);
				long __rm = _members.InstanceMethods.InvokeVirtualInt64Method ("getMapStateInstance.(I)J", this, __args);
				return __rm;
			} finally {
			}
		}

		#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for getNativeMapController, with the same int-to-long shape as the
		/// two methods above.
		/// </summary>
		static Delegate GetGetNativeMapController_IHandler ()
		{
			if (cb_getNativeMapController_I == null)
				cb_getNativeMapController_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_J) n_GetNativeMapController_I);
			return cb_getNativeMapController_I;
		}

		/// <summary>
		/// Returns the override's long result to Java without conversion.
		/// </summary>
		static long n_GetNativeMapController_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Renlera.Base.AE.Gmap.GLMapEngine __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.GetNativeMapController (p0);
		}
		#pragma warning restore 0169

		/// <summary>
		/// "(I)J" again: one int in and a 64-bit long out.
		/// </summary>
		[Register ("getNativeMapController", "(I)J", "GetGetNativeMapController_IHandler")]
		public virtual unsafe long GetNativeMapController (int p0)
		{
			try {
				Java.Interop.JniArgumentValue* __args = stackalloc Java.Interop.JniArgumentValue [1];
				__args [0] = new Java.Interop.JniArgumentValue (p0);
				long __rm = _members.InstanceMethods.InvokeVirtualInt64Method ("getNativeMapController.(I)J", this, __args);
				return __rm;
			} finally {
			}
		}

		#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate whose object result carries an IGLMapState back to Java.
		/// </summary>
		static Delegate GetGetNewMapState_IHandler ()
		{
			if (cb_getNewMapState_I == null)
				cb_getNewMapState_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_GetNewMapState_I);
			return cb_getNewMapState_I;
		}

		static IntPtr n_GetNewMapState_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Renlera.Base.AE.Gmap.GLMapEngine __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The returned interface value is turned into a local reference to its Java object for
			// the Java caller.
			return JNIEnv.ToLocalJniHandle (__this.GetNewMapState (p0));
		}
		#pragma warning restore 0169

		/// <summary>
		/// The declared Java result is the interface type, so any Java implementation of it may be
		/// returned.
		/// </summary>
		[Register ("getNewMapState", "(I)Lcom/renlera/amap/api/mapcore/IGLMapState;", "GetGetNewMapState_IHandler")]
		public virtual unsafe global::Com.Renlera.Amap.Api.Mapcore.IGLMapState GetNewMapState (int p0)
		{
			try {
				Java.Interop.JniArgumentValue* __args = stackalloc Java.Interop.JniArgumentValue [1];
				__args [0] = new Java.Interop.JniArgumentValue (p0);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getNewMapState.(I)Lcom/renlera/amap/api/mapcore/IGLMapState;", this, __args);
				// Requesting the interface type makes GetObject return a wrapper that implements
				// IGLMapState for whatever Java object came back.
				return global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Api.Mapcore.IGLMapState> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate that returns the overlay bundle reference to Java.
		/// </summary>
		static Delegate GetGetOverlayBundle_IHandler ()
		{
			if (cb_getOverlayBundle_I == null)
				cb_getOverlayBundle_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_GetOverlayBundle_I);
			return cb_getOverlayBundle_I;
		}

		static IntPtr n_GetOverlayBundle_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Renlera.Base.AE.Gmap.GLMapEngine __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the managed GLOverlayBundle back to a local JNI reference before returning
			// it.
			return JNIEnv.ToLocalJniHandle (__this.GetOverlayBundle (p0));
		}
		#pragma warning restore 0169

		/// <summary>
		/// Returns an object reference for the GLOverlayBundle class in the gloverlay package.
		/// </summary>
		[Register ("getOverlayBundle", "(I)Lcom/renlera/base/ae/gmap/gloverlay/GLOverlayBundle;", "GetGetOverlayBundle_IHandler")]
		public virtual unsafe global::Com.Renlera.Base.AE.Gmap.Gloverlay.GLOverlayBundle GetOverlayBundle (int p0)
		{
			try {
				Java.Interop.JniArgumentValue* __args = stackalloc Java.Interop.JniArgumentValue [1];
				__args [0] = new Java.Interop.JniArgumentValue (p0);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getOverlayBundle.(I)Lcom/renlera/base/ae/gmap/gloverlay/GLOverlayBundle;", this, __args);
				// The wrapper takes ownership of the returned local reference, and a null result
				// stays null.
				return global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.Gloverlay.GLOverlayBundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for the five-int, object-returning shape named by
		/// _JniMarshal_PPIIIII_L.
		/// </summary>
		static Delegate GetGetScreenShot_IIIIIHandler ()
		{
			if (cb_getScreenShot_IIIII == null)
				cb_getScreenShot_IIIII = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIIIII_L) n_GetScreenShot_IIIII);
			return cb_getScreenShot_IIIII;
		}

		static IntPtr n_GetScreenShot_IIIII (IntPtr jnienv, IntPtr native__this, int p0, int p1, int p2, int p3, int p4)
		{
			global::Com.Renlera.Base.AE.Gmap.GLMapEngine __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Bitmap from the managed method is returned to Java as a local reference to its
			// underlying Java object.
			return JNIEnv.ToLocalJniHandle (__this.GetScreenShot (p0, p1, p2, p3, p4));
		}
		#pragma warning restore 0169

		/// <summary>
		/// "(IIIII)" passes five ints, and the result is an Android Bitmap.
		/// </summary>
		[Register ("getScreenShot", "(IIIII)Landroid/graphics/Bitmap;", "GetGetScreenShot_IIIIIHandler")]
		public virtual unsafe global::Android.Graphics.Bitmap GetScreenShot (int p0, int p1, int p2, int p3, int p4)
		{
			try {
				// Five slots, filled in order p0 through p4 to match the signature.
				Java.Interop.JniArgumentValue* __args = stackalloc Java.Interop.JniArgumentValue [5];
				__args [0] = new Java.Interop.JniArgumentValue (p0);
				__args [1] = new Java.Interop.JniArgumentValue (p1);
				__args [2] = new Java.Interop.JniArgumentValue (p2);
				__args [3] = new Java.Interop.JniArgumentValue (p3);
				__args [4] = new Java.Interop.JniArgumentValue (p4);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getScreenShot.(IIIII)Landroid/graphics/Bitmap;", this, __args);
				// Wraps the returned reference as an Android Bitmap peer that owns the local
				// reference.
				return global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for the two-int, boolean-returning shape.
		/// </summary>
		static Delegate GetGetSrvViewStateBoolValue_IIHandler ()
		{
			if (cb_getSrvViewStateBoolValue_II == null)
				cb_getSrvViewStateBoolValue_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPII_Z) n_GetSrvViewStateBoolValue_II);
			return cb_getSrvViewStateBoolValue_II;
		}

		/// <summary>
		/// Both ints are forwarded unchanged, and the bool result goes back to Java.
		/// </summary>
		static bool n_GetSrvViewStateBoolValue_II (IntPtr jnienv, IntPtr native__this, int p0, int p1)
		{
			global::Com.Renlera.Base.AE.Gmap.GLMapEngine __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.GetSrvViewStateBoolValue (p0, p1);
		}
		#pragma warning restore 0169

		/// <summary>
		/// "(II)Z" takes two ints and returns a boolean.
		/// </summary>
		[Register ("getSrvViewStateBoolValue", "(II)Z", "GetGetSrvViewStateBoolValue_IIHandler")]
		public virtual unsafe bool GetSrvViewStateBoolValue (int p0, int p1)
		{
			try {
				Java.Interop.JniArgumentValue* __args = stackalloc Java.Interop.JniArgumentValue [2];
				__args [0] = new Java.Interop.JniArgumentValue (p0);
				__args [1] = new Java.Interop.JniArgumentValue (p1);
				bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("getSrvViewStateBoolValue.(II)Z", this, __args);
				return __rm;
			} finally {
			}
		}

		#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for the string-taking, void-returning initMapOpenLayer callback.
		/// </summary>
		static Delegate GetInitMapOpenLayer_Ljava_lang_String_Handler ()
		{
			if (cb_initMapOpenLayer_Ljava_lang_String_ == null)
				cb_initMapOpenLayer_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_InitMapOpenLayer_Ljava_lang_String_);
			return cb_initMapOpenLayer_Ljava_lang_String_;
		}

		/// <summary>
		/// The string arrives as a raw JNI reference and must be read into a managed string before
		/// the managed method can use it.
		/// </summary>
		static void n_InitMapOpenLayer_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Renlera.Base.AE.Gmap.GLMapEngine __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetString reads the Java string into a managed string. DoNotTransfer leaves the
			// caller's reference alone.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.InitMapOpenLayer (p0);
		}
		#pragma warning restore 0169

		/// <summary>
		/// Void method with one Java String parameter.
		/// </summary>
		[Register ("initMapOpenLayer", "(Ljava/lang/String;)V", "GetInitMapOpenLayer_Ljava_lang_String_Handler")]
		public virtual unsafe void InitMapOpenLayer (string p0)
		{
			// The Java string is created before the try, so the finally block can always delete
			// it.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				Java.Interop.JniArgumentValue* __args = stackalloc Java.Interop.JniArgumentValue [1];
				__args [0] = new Java.Interop.JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("initMapOpenLayer.(Ljava/lang/String;)V", this, __args);
			} finally {
				// Deletes the local reference even if the Java call throws. Otherwise each call
				// would leave one extra reference behind until the surrounding JNI frame ends.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for the int-taking, void-returning shape.
		/// </summary>
		static Delegate GetInitNativeTexture_IHandler ()
		{
			if (cb_initNativeTexture_I == null)
				cb_initNativeTexture_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_InitNativeTexture_I);
			return cb_initNativeTexture_I;
		}

		/// <summary>
		/// Nothing is returned to Java; the call only forwards p0.
		/// </summary>
		static void n_InitNativeTexture_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Renlera.Base.AE.Gmap.GLMapEngine __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.InitNativeTexture (p0);
		}
		#pragma warning restore 0169

		/// <summary>
		/// "(I)V" takes one int and returns nothing.
		/// </summary>
		[Register ("initNativeTexture", "(I)V", "GetInitNativeTexture_IHandler")]
		public virtual unsafe void InitNativeTexture (int p0)
		{
			try {
				Java.Interop.JniArgumentValue* __args = stackalloc Java.Interop.JniArgumentValue [1];
				__args [0] = new Java.Interop.JniArgumentValue (p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("initNativeTexture.(I)V", this, __args);
			} finally {
			}
		}

		#pragma warning disable 0169
		/// <summary>
		/// _JniMarshal_PP_V carries only the environment and this pointers and returns nothing.
		/// </summary>
		static Delegate GetInterruptAnimationHandler ()
		{
			if (cb_interruptAnimation == null)
				cb_interruptAnimation = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_InterruptAnimation);
			return cb_interruptAnimation;
		}

		/// <summary>
		/// Forwards the Java call with no arguments to the virtual InterruptAnimation.
		/// </summary>
		static void n_InterruptAnimation (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renlera.Base.AE.Gmap.GLMapEngine __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.InterruptAnimation ();
		}
		#pragma warning restore 0169

		/// <summary>
		/// "()V" takes no parameters and returns nothing.
		/// </summary>
		[Register ("interruptAnimation", "()V", "GetInterruptAnimationHandler")]
		public virtual unsafe void InterruptAnimation ()
		{
			try {
				// With no parameters, null is passed in place of an argument block.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("interruptAnimation.()V", this, null);
			} finally {
			}
		}

		#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for isEngineCreated, which takes an int and returns a boolean.
		/// </summary>
		static Delegate GetIsEngineCreated_IHandler ()
		{
			if (cb_isEngineCreated_I == null)
				cb_isEngineCreated_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_Z) n_IsEngineCreated_I);
			return cb_isEngineCreated_I;
		}

		/// <summary>
		/// Returns the override's bool to Java as a JNI boolean.
		/// </summary>
		static bool n_IsEngineCreated_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Renlera.Base.AE.Gmap.GLMapEngine __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsEngineCreated (p0);
		}
		#pragma warning restore 0169

		/// <summary>
		/// Same "(I)Z" shape as GetIsProcessBuildingMark.
		/// </summary>
		[Register ("isEngineCreated", "(I)Z", "GetIsEngineCreated_IHandler")]
		public virtual unsafe bool IsEngineCreated (int p0)
		{
			try {
				Java.Interop.JniArgumentValue* __args = stackalloc Java.Interop.JniArgumentValue [1];
				__args [0] = new Java.Interop.JniArgumentValue (p0);
				bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("isEngineCreated.(I)Z", this, __args);
				return __rm;
			} finally {
			}
		}

		#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for isInMapAction.
		/// </summary>
		static Delegate GetIsInMapAction_IHandler ()
		{
			if (cb_isInMapAction_I == null)
				cb_isInMapAction_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_Z) n_IsInMapAction_I);
			return cb_isInMapAction_I;
		}

		/// <summary>
		/// Forwards p0 to the virtual IsInMapAction and returns its result to Java.
		/// </summary>
		static bool n_IsInMapAction_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Renlera.Base.AE.Gmap.GLMapEngine __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsInMapAction (p0);
		}
		#pragma warning restore 0169

		/// <summary>
		/// One int in, one boolean out.
		/// </summary>
		[Register ("isInMapAction", "(I)Z", "GetIsInMapAction_IHandler")]
		public virtual unsafe bool IsInMapAction (int p0)
		{
			try {
				Java.Interop.JniArgumentValue* __args = stackalloc Java.Interop.JniArgumentValue [1];
				__args [0] = new Java.Interop.JniArgumentValue (p0);
				bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("isInMapAction.(I)Z", this, __args);
				return __rm;
			} finally {
			}
		}

		#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for isInMapAnimation.
		/// </summary>
		static Delegate GetIsInMapAnimation_IHandler ()
		{
			if (cb_isInMapAnimation_I == null)
				cb_isInMapAnimation_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_Z) n_IsInMapAnimation_I);
			return cb_isInMapAnimation_I;
		}

		/// <summary>
		/// Forwards p0 to the virtual IsInMapAnimation and returns its bool to Java.
		/// </summary>
		static bool n_IsInMapAnimation_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Renlera.Base.AE.Gmap.GLMapEngine __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsInMapAnimation (p0);
		}
		#pragma warning restore 0169

		/// <summary>
		/// One int in, one boolean out, like IsInMapAction.
		/// </summary>
		[Register ("isInMapAnimation", "(I)Z", "GetIsInMapAnimation_IHandler")]
		public virtual unsafe bool IsInMapAnimation (int p0)
		{
			try {
				Java.Interop.JniArgumentValue* __args = stackalloc Java.Interop.JniArgumentValue [1];
				__args [0] = new Java.Interop.JniArgumentValue (p0);
				bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("isInMapAnimation.(I)Z", this, __args);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// The empty connector means no handler is registered, so this static method cannot be
		/// overridden from Java. It is protected, so only this class and its subclasses can call
		/// it.
		/// </summary>
		[Register ("nativeAddNativeOverlay", "(IJII)Ljava/lang/String;", "")]
		protected unsafe static string NativeAddNativeOverlay (int p0, long p1, int p2, int p3)
		{
			try {
				Java.Interop.JniArgumentValue* __args = stackalloc Java.Interop.JniArgumentValue [4];
				__args [0] = new Java.Interop.JniArgumentValue (p0);
				__args [1] = new Java.Interop.JniArgumentValue (p1);
				__args [2] = new Java.Interop.JniArgumentValue (p2);
				__args [3] = new Java.Interop.JniArgumentValue (p3);
				// Static call through StaticMethods, so no instance reference is passed.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("nativeAddNativeOverlay.(IJII)Ljava/lang/String;", __args);
				// GetString converts the returned Java string and releases its local reference. A
				// null Java string gives null.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Static call that takes an int, a long and an int and returns a 64-bit long.
		/// </summary>
		[Register ("nativeCreateOverlay", "(IJI)J", "")]
		protected unsafe static long NativeCreateOverlay (int p0, long p1, int p2)
		{
			try {
				Java.Interop.JniArgumentValue* __args = stackalloc Java.Interop.JniArgumentValue [3];
				__args [0] = new Java.Interop.JniArgumentValue (p0);
				__args [1] = new Java.Interop.JniArgumentValue (p1);
				__args [2] = new Java.Interop.JniArgumentValue (p2);
				// The Int64 static invoke matches the J result code in "(IJI)J".
				long __rm = _members.StaticMethods.InvokeInt64Method ("nativeCreateOverlay.(IJI)J", __args);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Static void call that takes an int and a long.
		/// </summary>
		[Register ("nativeDestroyOverlay", "(IJ)V", "")]
		protected unsafe static void NativeDestroyOverlay (int p0, long p1)
		{
			try {
				Java.Interop.JniArgumentValue* __args = stackalloc Java.Interop.JniArgumentValue [2];
				__args [0] = new Java.Interop.JniArgumentValue (p0);
				__args [1] = new Java.Interop.JniArgumentValue (p1);
				_members.StaticMethods.InvokeVoidMethod ("nativeDestroyOverlay.(IJ)V", __args);
			} finally {
			}
		}

		/// <summary>
		/// Public static method, so callers need no engine instance; it takes one int and returns a
		/// Java string.
		/// </summary>
		[Register ("nativeGetMapEngineVersion", "(I)Ljava/lang/String;", "")]
		public unsafe static string NativeGetMapEngineVersion (int p0)
		{
			try {
				Java.Interop.JniArgumentValue* __args = stackalloc Java.Interop.JniArgumentValue [1];
				__args [0] = new Java.Interop.JniArgumentValue (p0);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("nativeGetMapEngineVersion.(I)Ljava/lang/String;", __args);
				// The returned Java string is converted to a managed string, and its local
				// reference is released through TransferLocalRef.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

	}
}
