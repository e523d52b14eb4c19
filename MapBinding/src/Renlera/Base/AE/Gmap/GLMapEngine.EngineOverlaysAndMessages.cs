/*
 * Bridges the map engine's Java methods for camera messages, overlays, textures, animations,
 * engine lifecycle and tile requests into .NET through JNI. Most Java methods here get three
 * members: a static Get...Handler that builds and caches a delegate in a static cb_ field, a
 * static n_ callback that Java reaches through that delegate, and a public virtual method that C#
 * code calls. Calls from C# go out through the shared _members table, keyed by the Java method
 * name and JNI descriptor. Calls from Java come in through n_, which finds the managed peer of the
 * Java object and forwards to the virtual method, so a C# subclass override is reached from both
 * directions. The Register attribute on each virtual method ties it to its Java name, descriptor
 * and handler.
 */
using System;
using Android.Content.Res;
using Android.Runtime;
using Android.Util;
using Com.Renlera.Base.Amap.Mapcore;
using static Com.Renlera.Base.Amap.Mapcore.Maploader.NetworkState;
using Java.Interop;
using Java.Lang;

namespace Com.Renlera.Base.AE.Gmap {
	public partial class GLMapEngine : IAMapEngineCallback, INetworkChangeListener {

		/// <summary>
		/// Builds the Java-to-.NET delegate on the first request and returns the cached one after
		/// that, so repeated native registrations reuse one delegate instance.
		/// </summary>
		static Delegate GetAddMessage_Lcom_renlera_amap_mapcore_AbstractCameraUpdateMessage_ZHandler ()
		{
			// _JniMarshal_PPLZ_V mirrors the JNI shape of the call: two pointers for the
			// environment and the receiver, then an object reference, a boolean, and a void
			// return. JNINativeWrapper.CreateDelegate wraps n_ so it can be called at the JNI
			// boundary.
			if (cb_addMessage_Lcom_renlera_amap_mapcore_AbstractCameraUpdateMessage_Z == null)
				cb_addMessage_Lcom_renlera_amap_mapcore_AbstractCameraUpdateMessage_Z = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLZ_V (n_AddMessage_Lcom_renlera_amap_mapcore_AbstractCameraUpdateMessage_Z));
			return cb_addMessage_Lcom_renlera_amap_mapcore_AbstractCameraUpdateMessage_Z;
		}

		/// <summary>
		/// Entry point Java uses when the engine's addMessage is dispatched to a .NET peer; the raw
		/// handles are turned into managed objects before the virtual method runs.
		/// </summary>
		static void n_AddMessage_Lcom_renlera_amap_mapcore_AbstractCameraUpdateMessage_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
		{
			// DoNotTransfer means the references are borrowed from the current JNI frame.
			// GetObject must not delete them, and it returns the managed peer that already stands
			// for this Java object.
			var __this = Java.Lang.Object.GetObject<GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A zero native_p0 yields a null p0, which AddMessage receives as it is.
			var p0 = Java.Lang.Object.GetObject<Com.Renlera.Amap.Mapcore.AbstractCameraUpdateMessage> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.AddMessage (p0, p1);
		}

		[Register ("addMessage", "(Lcom/renlera/amap/mapcore/AbstractCameraUpdateMessage;Z)V", "GetAddMessage_Lcom_renlera_amap_mapcore_AbstractCameraUpdateMessage_ZHandler")]
		public virtual unsafe void AddMessage (Com.Renlera.Amap.Mapcore.AbstractCameraUpdateMessage p0, bool p1)
		{
			try {
				// stackalloc keeps the argument block on the stack for this one call only. That is
				// why the method is unsafe, and the pointer must not outlive the frame.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null message goes to Java as a null reference (IntPtr.Zero) instead of
				// throwing here.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : p0.Handle);
				__args [1] = new JniArgumentValue (p1);
				// The lookup key is the Java method name, a dot, then the JNI descriptor. It has
				// to match the Java declaration exactly or the method cannot be resolved.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("addMessage.(Lcom/renlera/amap/mapcore/AbstractCameraUpdateMessage;Z)V", this, __args);
			} finally {
				// KeepAlive keeps p0 reachable until the Java call returns. Without it the GC
				// could finalize the peer and release the handle taken from p0.Handle while Java
				// still uses it.
				GC.KeepAlive (p0);
			}
		}

		static Delegate GetAddNativeOverlay_IIIHandler ()
		{
			if (cb_addNativeOverlay_III == null)
				cb_addNativeOverlay_III = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPIII_L (n_AddNativeOverlay_III));
			return cb_addNativeOverlay_III;
		}

		/// <summary>
		/// The three ints pass straight through with no conversion, because JNI int and C# int are
		/// both 32-bit signed.
		/// </summary>
		static IntPtr n_AddNativeOverlay_III (IntPtr jnienv, IntPtr native__this, int p0, int p1, int p2)
		{
			var __this = Java.Lang.Object.GetObject<GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed string result becomes a new Java string local reference, which is
			// returned to the Java caller. A null result gives a null reference.
			return JNIEnv.NewString (__this.AddNativeOverlay (p0, p1, p2));
		}

		[Register ("addNativeOverlay", "(III)Ljava/lang/String;", "GetAddNativeOverlay_IIIHandler")]
		public virtual unsafe string AddNativeOverlay (int p0, int p1, int p2)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (p0);
			__args [1] = new JniArgumentValue (p1);
			__args [2] = new JniArgumentValue (p2);
			// The three ints travel in descriptor order (III). Swapping two of them would reach
			// Java swapped, with no error raised.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("addNativeOverlay.(III)Ljava/lang/String;", this, __args);
			// TransferLocalRef hands ownership of the returned local reference to GetString, which
			// releases it after converting. A null Java string comes back as a null C# string.
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Handles the Bitmap overload of addOverlayTexture. Its separate cb_ field and delegate
		/// type exist because the descriptor differs from the GLTextureProperty overload below.
		/// </summary>
		static Delegate GetAddOverlayTexture_ILandroid_graphics_Bitmap_IIHandler ()
		{
			if (cb_addOverlayTexture_ILandroid_graphics_Bitmap_II == null)
				cb_addOverlayTexture_ILandroid_graphics_Bitmap_II = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPILII_V (n_AddOverlayTexture_ILandroid_graphics_Bitmap_II));
			return cb_addOverlayTexture_ILandroid_graphics_Bitmap_II;
		}

		static void n_AddOverlayTexture_ILandroid_graphics_Bitmap_II (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1, int p2, int p3)
		{
			var __this = Java.Lang.Object.GetObject<GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Bitmap handle is borrowed the same way as the receiver. A zero handle arrives as
			// a null Bitmap.
			var p1 = Java.Lang.Object.GetObject<Android.Graphics.Bitmap> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.AddOverlayTexture (p0, p1, p2, p3);
		}

		[Register ("addOverlayTexture", "(ILandroid/graphics/Bitmap;II)V", "GetAddOverlayTexture_ILandroid_graphics_Bitmap_IIHandler")]
		public virtual unsafe void AddOverlayTexture (int p0, Android.Graphics.Bitmap p1, int p2, int p3)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (p0);
				// Only the object argument needs a null check. The three ints are packed as values
				// in positions 0, 2 and 3, matching (ILandroid/graphics/Bitmap;II)V.
				__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : p1.Handle);
				__args [2] = new JniArgumentValue (p2);
				__args [3] = new JniArgumentValue (p3);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("addOverlayTexture.(ILandroid/graphics/Bitmap;II)V", this, __args);
			} finally {
				// Keeps the Bitmap peer alive for the whole Java call, even when the call throws.
				GC.KeepAlive (p1);
			}
		}

		/// <summary>
		/// Second addOverlayTexture overload. The C# overloads share one name, so Java tells them
		/// apart only by descriptor, and so do the keys used below.
		/// </summary>
		static Delegate GetAddOverlayTexture_ILcom_renlera_base_ae_gmap_gloverlay_GLTextureProperty_Handler ()
		{
			if (cb_addOverlayTexture_ILcom_renlera_base_ae_gmap_gloverlay_GLTextureProperty_ == null)
				cb_addOverlayTexture_ILcom_renlera_base_ae_gmap_gloverlay_GLTextureProperty_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPIL_V (n_AddOverlayTexture_ILcom_renlera_base_ae_gmap_gloverlay_GLTextureProperty_));
			return cb_addOverlayTexture_ILcom_renlera_base_ae_gmap_gloverlay_GLTextureProperty_;
		}

		static void n_AddOverlayTexture_ILcom_renlera_base_ae_gmap_gloverlay_GLTextureProperty_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
		{
			var __this = Java.Lang.Object.GetObject<GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p1 = Java.Lang.Object.GetObject<Com.Renlera.Base.AE.Gmap.Gloverlay.GLTextureProperty> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.AddOverlayTexture (p0, p1);
		}

		/// <summary>
		/// Same shape as the Bitmap overload, but the texture is described by a GLTextureProperty
		/// object instead of separate ints.
		/// </summary>
		[Register ("addOverlayTexture", "(ILcom/renlera/base/ae/gmap/gloverlay/GLTextureProperty;)V", "GetAddOverlayTexture_ILcom_renlera_base_ae_gmap_gloverlay_GLTextureProperty_Handler")]
		public virtual unsafe void AddOverlayTexture (int p0, Com.Renlera.Base.AE.Gmap.Gloverlay.GLTextureProperty p1)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : p1.Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("addOverlayTexture.(ILcom/renlera/base/ae/gmap/gloverlay/GLTextureProperty;)V", this, __args);
			} finally {
				GC.KeepAlive (p1);
			}
		}

		static Delegate GetCanStopMapRender_IHandler ()
		{
			if (cb_canStopMapRender_I == null)
				cb_canStopMapRender_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_Z (n_CanStopMapRender_I));
			return cb_canStopMapRender_I;
		}

		/// <summary>
		/// The managed bool is returned directly as the JNI boolean result.
		/// </summary>
		static bool n_CanStopMapRender_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			var __this = Java.Lang.Object.GetObject<GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.CanStopMapRender (p0);
		}

		[Register ("canStopMapRender", "(I)Z", "GetCanStopMapRender_IHandler")]
		public virtual unsafe bool CanStopMapRender (int p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			// Returns Java's boolean unchanged; only the one int argument is marshaled.
			return _members.InstanceMethods.InvokeVirtualBooleanMethod ("canStopMapRender.(I)Z", this, __args);
		}

		static Delegate GetCancelAllAMapDownloadHandler ()
		{
			if (cb_cancelAllAMapDownload == null)
				cb_cancelAllAMapDownload = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_CancelAllAMapDownload));
			return cb_cancelAllAMapDownload;
		}

		/// <summary>
		/// No arguments besides the receiver, so only the peer lookup happens before forwarding.
		/// </summary>
		static void n_CancelAllAMapDownload (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.CancelAllAMapDownload ();
		}

		[Register ("cancelAllAMapDownload", "()V", "GetCancelAllAMapDownloadHandler")]
		public virtual unsafe void CancelAllAMapDownload ()
		{
			// A null argument block is allowed here because the ()V descriptor takes no arguments.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("cancelAllAMapDownload.()V", this, null);
		}

		static Delegate GetCancelRequireMapData_Ljava_lang_Object_Handler ()
		{
			if (cb_cancelRequireMapData_Ljava_lang_Object_ == null)
				cb_cancelRequireMapData_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_CancelRequireMapData_Ljava_lang_Object_));
			return cb_cancelRequireMapData_Ljava_lang_Object_;
		}

		static void n_CancelRequireMapData_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = Java.Lang.Object.GetObject<GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The parameter is typed as Java.Lang.Object, so whatever object the Java caller
			// passes arrives without a narrower managed type.
			var p0 = Java.Lang.Object.GetObject<Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.CancelRequireMapData (p0);
		}

		[Register ("cancelRequireMapData", "(Ljava/lang/Object;)V", "GetCancelRequireMapData_Ljava_lang_Object_Handler")]
		public virtual unsafe void CancelRequireMapData (Java.Lang.Object p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null p0 is sent as IntPtr.Zero. Java then receives null and decides what to do
				// with it.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : p0.Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("cancelRequireMapData.(Ljava/lang/Object;)V", this, __args);
			} finally {
				GC.KeepAlive (p0);
			}
		}

		static Delegate GetChangeSurface_IIHandler ()
		{
			if (cb_changeSurface_II == null)
				cb_changeSurface_II = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPII_V (n_ChangeSurface_II));
			return cb_changeSurface_II;
		}

		static void n_ChangeSurface_II (IntPtr jnienv, IntPtr native__this, int p0, int p1)
		{
			var __this = Java.Lang.Object.GetObject<GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ChangeSurface (p0, p1);
		}

		[Register ("changeSurface", "(II)V", "GetChangeSurface_IIHandler")]
		public virtual unsafe void ChangeSurface (int p0, int p1)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (p0);
			__args [1] = new JniArgumentValue (p1);
			// The two ints are passed in the order of (II)V; nothing checks their values before
			// Java receives them.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("changeSurface.(II)V", this, __args);
		}

		static Delegate GetClearAllMessages_IHandler ()
		{
			if (cb_clearAllMessages_I == null)
				cb_clearAllMessages_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_V (n_ClearAllMessages_I));
			return cb_clearAllMessages_I;
		}

		static void n_ClearAllMessages_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			var __this = Java.Lang.Object.GetObject<GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ClearAllMessages (p0);
		}

		[Register ("clearAllMessages", "(I)V", "GetClearAllMessages_IHandler")]
		public virtual unsafe void ClearAllMessages (int p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("clearAllMessages.(I)V", this, __args);
		}

		/// <summary>
		/// First of two clearAnimations overloads, (IZ)V. Each overload keeps its own cached
		/// delegate because the marshal shapes differ.
		/// </summary>
		static Delegate GetClearAnimations_IZHandler ()
		{
			if (cb_clearAnimations_IZ == null)
				cb_clearAnimations_IZ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPIZ_V (n_ClearAnimations_IZ));
			return cb_clearAnimations_IZ;
		}

		static void n_ClearAnimations_IZ (IntPtr jnienv, IntPtr native__this, int p0, bool p1)
		{
			var __this = Java.Lang.Object.GetObject<GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ClearAnimations (p0, p1);
		}

		[Register ("clearAnimations", "(IZ)V", "GetClearAnimations_IZHandler")]
		public virtual unsafe void ClearAnimations (int p0, bool p1)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (p0);
			__args [1] = new JniArgumentValue (p1);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("clearAnimations.(IZ)V", this, __args);
		}

		/// <summary>
		/// Second clearAnimations overload, (IZI)V, with a trailing int. It is cached in its own
		/// field so the two overloads never share a delegate.
		/// </summary>
		static Delegate GetClearAnimations_IZIHandler ()
		{
			if (cb_clearAnimations_IZI == null)
				cb_clearAnimations_IZI = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPIZI_V (n_ClearAnimations_IZI));
			return cb_clearAnimations_IZI;
		}

		static void n_ClearAnimations_IZI (IntPtr jnienv, IntPtr native__this, int p0, bool p1, int p2)
		{
			var __this = Java.Lang.Object.GetObject<GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ClearAnimations (p0, p1, p2);
		}

		[Register ("clearAnimations", "(IZI)V", "GetClearAnimations_IZIHandler")]
		public virtual unsafe void ClearAnimations (int p0, bool p1, int p2)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (p0);
			__args [1] = new JniArgumentValue (p1);
			// The trailing int takes slot 2. The IZ overload above builds only two slots and never
			// touches this position.
			__args [2] = new JniArgumentValue (p2);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("clearAnimations.(IZI)V", this, __args);
		}

		static Delegate GetCreateAMapEngineWithFrame_Lcom_renlera_base_ae_gmap_GLMapEngine_MapViewInitParam_Handler ()
		{
			if (cb_createAMapEngineWithFrame_Lcom_renlera_base_ae_gmap_GLMapEngine_MapViewInitParam_ == null)
				cb_createAMapEngineWithFrame_Lcom_renlera_base_ae_gmap_GLMapEngine_MapViewInitParam_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_CreateAMapEngineWithFrame_Lcom_renlera_base_ae_gmap_GLMapEngine_MapViewInitParam_));
			return cb_createAMapEngineWithFrame_Lcom_renlera_base_ae_gmap_GLMapEngine_MapViewInitParam_;
		}

		static void n_CreateAMapEngineWithFrame_Lcom_renlera_base_ae_gmap_GLMapEngine_MapViewInitParam_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = Java.Lang.Object.GetObject<GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The $ in the Java descriptor is the JVM form of a nested class name. It corresponds
			// to the C# nested type GLMapEngine.MapViewInitParam.
			var p0 = Java.Lang.Object.GetObject<GLMapEngine.MapViewInitParam> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.CreateAMapEngineWithFrame (p0);
		}

		[Register ("createAMapEngineWithFrame", "(Lcom/renlera/base/ae/gmap/GLMapEngine$MapViewInitParam;)V", "GetCreateAMapEngineWithFrame_Lcom_renlera_base_ae_gmap_GLMapEngine_MapViewInitParam_Handler")]
		public virtual unsafe void CreateAMapEngineWithFrame (GLMapEngine.MapViewInitParam p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : p0.Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("createAMapEngineWithFrame.(Lcom/renlera/base/ae/gmap/GLMapEngine$MapViewInitParam;)V", this, __args);
			} finally {
				GC.KeepAlive (p0);
			}
		}

		static Delegate GetCreateAMapInstance_Lcom_renlera_base_ae_gmap_GLMapEngine_InitParam_Handler ()
		{
			if (cb_createAMapInstance_Lcom_renlera_base_ae_gmap_GLMapEngine_InitParam_ == null)
				cb_createAMapInstance_Lcom_renlera_base_ae_gmap_GLMapEngine_InitParam_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_Z (n_CreateAMapInstance_Lcom_renlera_base_ae_gmap_GLMapEngine_InitParam_));
			return cb_createAMapInstance_Lcom_renlera_base_ae_gmap_GLMapEngine_InitParam_;
		}

		/// <summary>
		/// Returns the managed override's bool to Java as the result of createAMapInstance.
		/// </summary>
		static bool n_CreateAMapInstance_Lcom_renlera_base_ae_gmap_GLMapEngine_InitParam_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = Java.Lang.Object.GetObject<GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = Java.Lang.Object.GetObject<GLMapEngine.InitParam> (native_p0, JniHandleOwnership.DoNotTransfer);
			return __this.CreateAMapInstance (p0);
		}

		[Register ("createAMapInstance", "(Lcom/renlera/base/ae/gmap/GLMapEngine$InitParam;)Z", "GetCreateAMapInstance_Lcom_renlera_base_ae_gmap_GLMapEngine_InitParam_Handler")]
		public virtual unsafe bool CreateAMapInstance (GLMapEngine.InitParam p0)
		{
			// A return inside try still runs the finally, so p0 stays alive until the boolean
			// result is back from Java.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : p0.Handle);
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("createAMapInstance.(Lcom/renlera/base/ae/gmap/GLMapEngine$InitParam;)Z", this, __args);
			} finally {
				GC.KeepAlive (p0);
			}
		}

		static Delegate GetCreateOverlay_IIHandler ()
		{
			if (cb_createOverlay_II == null)
				cb_createOverlay_II = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPII_J (n_CreateOverlay_II));
			return cb_createOverlay_II;
		}

		/// <summary>
		/// The J in the marshal delegate name and the descriptor is a 64-bit long. The override's
		/// long passes to Java unchanged.
		/// </summary>
		static long n_CreateOverlay_II (IntPtr jnienv, IntPtr native__this, int p0, int p1)
		{
			var __this = Java.Lang.Object.GetObject<GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.CreateOverlay (p0, p1);
		}

		[Register ("createOverlay", "(II)J", "GetCreateOverlay_IIHandler")]
		public virtual unsafe long CreateOverlay (int p0, int p1)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (p0);
			__args [1] = new JniArgumentValue (p1);
			// Java long and C# long are both 64-bit signed, so the value returned from Java keeps
			// all of its bits.
			return _members.InstanceMethods.InvokeVirtualInt64Method ("createOverlay.(II)J", this, __args);
		}

		static Delegate GetDestroyAMapEngineHandler ()
		{
			if (cb_destroyAMapEngine == null)
				cb_destroyAMapEngine = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_DestroyAMapEngine));
			return cb_destroyAMapEngine;
		}

		static void n_DestroyAMapEngine (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.DestroyAMapEngine ();
		}

		[Register ("destroyAMapEngine", "()V", "GetDestroyAMapEngineHandler")]
		public virtual unsafe void DestroyAMapEngine ()
		{
			// Invoked with no arguments. Whatever Java does on destroy happens inside this single
			// call.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("destroyAMapEngine.()V", this, null);
		}

		/// <summary>
		/// Static and not virtual, so the Register connector is empty. There is no handler or n_
		/// callback, and .NET code cannot override it.
		/// </summary>
		[Register ("destroyOverlay", "(IJ)V", "")]
		public static unsafe void DestroyOverlay (int p0, long p1)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (p0);
			__args [1] = new JniArgumentValue (p1);
			// StaticMethods calls the method on the Java class with no receiver, so no instance
			// handle is passed. The arguments follow the (IJ)V descriptor: an int, then a 64-bit
			// long.
			_members.StaticMethods.InvokeVoidMethod ("destroyOverlay.(IJ)V", __args);
		}

		static Delegate GetFinishDownLoad_IJHandler ()
		{
			if (cb_finishDownLoad_IJ == null)
				cb_finishDownLoad_IJ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPIJ_V (n_FinishDownLoad_IJ));
			return cb_finishDownLoad_IJ;
		}

		static void n_FinishDownLoad_IJ (IntPtr jnienv, IntPtr native__this, int p0, long p1)
		{
			var __this = Java.Lang.Object.GetObject<GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Forwards the int and the long to the virtual method in the same order Java passed
			// them.
			__this.FinishDownLoad (p0, p1);
		}

		[Register ("finishDownLoad", "(IJ)V", "GetFinishDownLoad_IJHandler")]
		public virtual unsafe void FinishDownLoad (int p0, long p1)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (p0);
			__args [1] = new JniArgumentValue (p1);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("finishDownLoad.(IJ)V", this, __args);
		}

		static Delegate GetGenerateRequestIdHandler ()
		{
			if (cb_generateRequestId == null)
				cb_generateRequestId = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_I (n_GenerateRequestId));
			return cb_generateRequestId;
		}

		static int n_GenerateRequestId (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.GenerateRequestId ();
		}

		[Register ("generateRequestId", "()I", "GetGenerateRequestIdHandler")]
		public virtual unsafe int GenerateRequestId ()
		{
			// The int result comes straight from Java. This wrapper does no caching or checks of
			// its own, so each call reaches Java again.
			return _members.InstanceMethods.InvokeVirtualInt32Method ("generateRequestId.()I", this, null);
		}

		static Delegate GetGetCurTileIDs_IarrayIHandler ()
		{
			if (cb_getCurTileIDs_IarrayI == null)
				cb_getCurTileIDs_IarrayI = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPIL_V (n_GetCurTileIDs_IarrayI));
			return cb_getCurTileIDs_IarrayI;
		}

		static void n_GetCurTileIDs_IarrayI (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
		{
			var __this = Java.Lang.Object.GetObject<GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetArray copies the Java int[] into a new managed array. Writes made by the managed
			// override stay in that copy until they are copied back below.
			var p1 = (int[]) JNIEnv.GetArray (native_p1, JniHandleOwnership.DoNotTransfer, typeof (int));
			__this.GetCurTileIDs (p0, p1);
			// Copies the results back into the caller's Java array. For example, an override that
			// stores 7 in p1[0] leaves 7 in slot 0 of the Java array once this returns. A null
			// Java array skips the copy.
			if (p1 != null)
				JNIEnv.CopyArray (p1, native_p1);
		}

		[Register ("getCurTileIDs", "(I[I)V", "GetGetCurTileIDs_IarrayIHandler")]
		public virtual unsafe void GetCurTileIDs (int p0, int[] p1)
		{
			// NewArray copies p1 into a new Java int[] local reference, so Java works on its own
			// copy; a null p1 gives a null reference.
			IntPtr native_p1 = JNIEnv.NewArray (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (native_p1);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("getCurTileIDs.(I[I)V", this, __args);
			} finally {
				// Runs even if the Java call throws. It copies whatever Java wrote back into p1,
				// so for a 4-element p1 all 4 slots get Java's values. It then deletes the local
				// reference; there is nothing to copy or delete when p1 was null.
				if (p1 != null) {
					JNIEnv.CopyArray (native_p1, p1);
					JNIEnv.DeleteLocalRef (native_p1);
				}
				// Keeps the managed array reachable until the copy-back has finished.
				GC.KeepAlive (p1);
			}
		}

		/// <summary>
		/// Lazily creates the delegate for getEngineIDWithGestureInfo, whose marshal shape takes
		/// one object reference and returns an int.
		/// </summary>
		static Delegate GetGetEngineIDWithGestureInfo_Lcom_renlera_base_ae_gmap_gesture_EAMapPlatformGestureInfo_Handler ()
		{
			if (cb_getEngineIDWithGestureInfo_Lcom_renlera_base_ae_gmap_gesture_EAMapPlatformGestureInfo_ == null)
				cb_getEngineIDWithGestureInfo_Lcom_renlera_base_ae_gmap_gesture_EAMapPlatformGestureInfo_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_I (n_GetEngineIDWithGestureInfo_Lcom_renlera_base_ae_gmap_gesture_EAMapPlatformGestureInfo_));
			return cb_getEngineIDWithGestureInfo_Lcom_renlera_base_ae_gmap_gesture_EAMapPlatformGestureInfo_;
		}

		/// <summary>
		/// Called by Java to get an engine ID for a gesture. The gesture handle is borrowed, and
		/// the override's int is returned to Java.
		/// </summary>
		static int n_GetEngineIDWithGestureInfo_Lcom_renlera_base_ae_gmap_gesture_EAMapPlatformGestureInfo_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = Java.Lang.Object.GetObject<GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A zero native_p0 arrives as a null EAMapPlatformGestureInfo, passed on unchanged.
			var p0 = Java.Lang.Object.GetObject<Com.Renlera.Base.AE.Gmap.Gesture.EAMapPlatformGestureInfo> (native_p0, JniHandleOwnership.DoNotTransfer);
			return __this.GetEngineIDWithGestureInfo (p0);
		}
	} 
}
