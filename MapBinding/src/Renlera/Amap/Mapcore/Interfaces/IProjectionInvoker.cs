/*
 * Wraps a Java object that implements the projection interface so managed code can call it, and
 * also routes calls from Java back into managed implementations. Construction checks the handle
 * against the interface's class, then keeps a global reference to the object's runtime class. Each
 * outgoing member looks up its JNI method ID against that class on first use, places any arguments
 * in a stack array in signature order, and either returns a float directly or wraps the returned
 * object reference in a managed peer that takes ownership of it. The static n_ methods run the
 * other way: they find the managed object behind a Java handle, call the matching member, and
 * return a primitive or a new local reference. Dispose releases the class reference.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Com.Renlera.Amap.Mapcore.Interfaces {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.renlera.amap.mapcore.interfaces']/interface[@name='IProjection']"
	[Register ("com/renlera/amap/mapcore/interfaces/IProjection", DoNotGenerateAcw=true)]
	internal class IProjectionInvoker : Java.Lang.Object, global::Com.Renlera.Amap.Mapcore.Interfaces.IProjection {
		/// <summary>
		/// Peer-member table bound to the Java interface name; java_class_ref reads the interface's
		/// class handle from it, and JniPeerMembers hands the same table to the runtime.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/renlera/amap/mapcore/interfaces/IProjection", typeof (IProjectionInvoker));

		/// <summary>
		/// Class handle of the interface itself, not of the wrapped object's concrete class;
		/// Validate uses it for the instance check.
		/// </summary>
		static IntPtr java_class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Shared static table, so every invoker instance reports the same peer members.
			get { return _members; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			// Returns the per-instance class_ref, the wrapped object's actual runtime class,
			// rather than the interface class from java_class_ref.
			get { return class_ref; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			// Managed type registered with the peer-member table.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global reference to the wrapped object's runtime class, set in the constructor and
		/// released in Dispose; every method ID in this class is looked up against it, so it must
		/// still be set when a member is first used.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Returns the managed peer for a Java handle; transfer says whether the reference passed
		/// in is taken over or left with the caller.
		/// </summary>
		public static global::Com.Renlera.Amap.Mapcore.Interfaces.IProjection? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IProjection>(handle, transfer);
		}

		/// <summary>
		/// Runs as the base-constructor argument, so the check happens before any wrapper state
		/// exists; if the object does not implement the interface, an InvalidCastException names
		/// both its actual class and the expected interface.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.renlera.amap.mapcore.interfaces.IProjection"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Deletes the global reference only while it is set and then zeroes it, so a second
			// Dispose skips the deletion instead of freeing the same reference twice; the base
			// class then releases the object handle.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Validate has already run by the time this body executes, so the handle is known to
		/// implement the interface.
		/// </summary>
		public IProjectionInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass yields a local reference that is valid only in the current JNI frame;
			// it is promoted to a global reference so later calls can use it, and the local one is
			// deleted right away so it does not stay in the local reference table.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Java-to-managed delegate for getCameraInfo, built on the first request and reused after
		/// that.
		/// </summary>
		static Delegate? cb_getCameraInfo;
#pragma warning disable 0169
		static Delegate GetGetCameraInfoHandler ()
		{
			if (cb_getCameraInfo == null)
				cb_getCameraInfo = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetCameraInfo);
			return cb_getCameraInfo;
		}

		/// <summary>
		/// Called from Java: finds the managed object behind native__this without taking ownership
		/// of that reference, reads CameraInfo and returns a new local reference that Java then
		/// owns.
		/// </summary>
		static IntPtr n_GetCameraInfo (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renlera.Amap.Mapcore.Interfaces.IProjection __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IProjection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.CameraInfo);
		}
#pragma warning restore 0169

		/// <summary>
		/// JNI method ID for getCameraInfo; zero means it has not been looked up yet, so the lookup
		/// happens once per instance.
		/// </summary>
		IntPtr id_getCameraInfo;
		public unsafe global::Com.Amap.Api.Maps.Model.AMapCameraInfo CameraInfo {
			get {
				if (id_getCameraInfo == IntPtr.Zero)
					id_getCameraInfo = JNIEnv.GetMethodID (class_ref, "getCameraInfo", "()Lcom/amap/api/maps/model/AMapCameraInfo;");
				try {
					// CallObjectMethod returns a local reference; TransferLocalRef makes the
					// returned wrapper take it over so the reference is released through the
					// wrapper.
					return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.AMapCameraInfo> (JNIEnv.CallObjectMethod (Handle, id_getCameraInfo), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Same lazily built, cached delegate pattern as cb_getCameraInfo, here for
		/// getVisibleRegion.
		/// </summary>
		static Delegate? cb_getVisibleRegion;
#pragma warning disable 0169
		static Delegate GetGetVisibleRegionHandler ()
		{
			if (cb_getVisibleRegion == null)
				cb_getVisibleRegion = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetVisibleRegion);
			return cb_getVisibleRegion;
		}

		static IntPtr n_GetVisibleRegion (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renlera.Amap.Mapcore.Interfaces.IProjection __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IProjection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Result goes back to Java as a fresh local reference, mirroring n_GetCameraInfo.
			return JNIEnv.ToLocalJniHandle (__this.VisibleRegion);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for getVisibleRegion; zero until the first read of VisibleRegion.
		/// </summary>
		IntPtr id_getVisibleRegion;
		public unsafe global::Com.Amap.Api.Maps.Model.VisibleRegion VisibleRegion {
			get {
				if (id_getVisibleRegion == IntPtr.Zero)
					id_getVisibleRegion = JNIEnv.GetMethodID (class_ref, "getVisibleRegion", "()Lcom/amap/api/maps/model/VisibleRegion;");
				try {
					// No arguments, so no stack array; the object result is wrapped with ownership
					// of its local reference.
					return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.VisibleRegion> (JNIEnv.CallObjectMethod (Handle, id_getVisibleRegion), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate for the float-returning calculateMapZoomer callback, created on first request.
		/// </summary>
		static Delegate? cb_calculateMapZoomer_Lcom_amap_api_maps_model_LatLng_I;
#pragma warning disable 0169
		static Delegate GetCalculateMapZoomer_Lcom_amap_api_maps_model_LatLng_IHandler ()
		{
			if (cb_calculateMapZoomer_Lcom_amap_api_maps_model_LatLng_I == null)
				cb_calculateMapZoomer_Lcom_amap_api_maps_model_LatLng_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_F) n_CalculateMapZoomer_Lcom_amap_api_maps_model_LatLng_I);
			return cb_calculateMapZoomer_Lcom_amap_api_maps_model_LatLng_I;
		}

		static float n_CalculateMapZoomer_Lcom_amap_api_maps_model_LatLng_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
		{
			// Java arguments arrive as raw handles; the LatLng is wrapped with DoNotTransfer
			// because Java still owns that reference. A zero handle gives null, and the ! only
			// silences the nullable warning, so null reaches CalculateMapZoomer unchanged.
			global::Com.Renlera.Amap.Mapcore.Interfaces.IProjection __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IProjection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Amap.Api.Maps.Model.LatLng? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.LatLng> (native_p0, JniHandleOwnership.DoNotTransfer);
			float __ret = __this.CalculateMapZoomer (p0!, p1);
			// A float result is returned as is; no reference conversion is needed for primitives.
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for calculateMapZoomer, cached per instance after its first lookup.
		/// </summary>
		IntPtr id_calculateMapZoomer_Lcom_amap_api_maps_model_LatLng_I;
		/// <summary>
		/// Calls calculateMapZoomer with JNI signature (LatLng, int) returning float; the value
		/// comes back directly, with no wrapper or reference to release.
		/// </summary>
		public unsafe float CalculateMapZoomer (global::Com.Amap.Api.Maps.Model.LatLng? p0, int p1)
		{
			if (id_calculateMapZoomer_Lcom_amap_api_maps_model_LatLng_I == IntPtr.Zero)
				id_calculateMapZoomer_Lcom_amap_api_maps_model_LatLng_I = JNIEnv.GetMethodID (class_ref, "calculateMapZoomer", "(Lcom/amap/api/maps/model/LatLng;I)F");
			// Slots follow the signature order: slot 0 holds the LatLng, slot 1 the int; swapping
			// them would pass values of the wrong JNI type.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			try {
				var __rm = JNIEnv.CallFloatMethod (Handle, id_calculateMapZoomer_Lcom_amap_api_maps_model_LatLng_I, __args);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate for the fromBoundsToTile callback, built on the first request.
		/// </summary>
		static Delegate? cb_fromBoundsToTile_Lcom_amap_api_maps_model_LatLngBounds_II;
#pragma warning disable 0169
		static Delegate GetFromBoundsToTile_Lcom_amap_api_maps_model_LatLngBounds_IIHandler ()
		{
			if (cb_fromBoundsToTile_Lcom_amap_api_maps_model_LatLngBounds_II == null)
				cb_fromBoundsToTile_Lcom_amap_api_maps_model_LatLngBounds_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLII_L) n_FromBoundsToTile_Lcom_amap_api_maps_model_LatLngBounds_II);
			return cb_fromBoundsToTile_Lcom_amap_api_maps_model_LatLngBounds_II;
		}

		static IntPtr n_FromBoundsToTile_Lcom_amap_api_maps_model_LatLngBounds_II (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2)
		{
			global::Com.Renlera.Amap.Mapcore.Interfaces.IProjection __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IProjection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Amap.Api.Maps.Model.LatLngBounds? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.LatLngBounds> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The LatLngBounds is wrapped without ownership; both ints pass through unchanged and
			// the TileProjection returns as a new local reference.
			return JNIEnv.ToLocalJniHandle (__this.FromBoundsToTile (p0!, p1, p2));
		}
#pragma warning restore 0169

		IntPtr id_fromBoundsToTile_Lcom_amap_api_maps_model_LatLngBounds_II;
		/// <summary>
		/// Signature (LatLngBounds, int, int) yields a TileProjection; the three stack slots hold
		/// the bounds, then p1, then p2, in that order.
		/// </summary>
		public unsafe global::Com.Amap.Api.Maps.Model.TileProjection FromBoundsToTile (global::Com.Amap.Api.Maps.Model.LatLngBounds? p0, int p1, int p2)
		{
			if (id_fromBoundsToTile_Lcom_amap_api_maps_model_LatLngBounds_II == IntPtr.Zero)
				id_fromBoundsToTile_Lcom_amap_api_maps_model_LatLngBounds_II = JNIEnv.GetMethodID (class_ref, "fromBoundsToTile", "(Lcom/amap/api/maps/model/LatLngBounds;II)Lcom/amap/api/maps/model/TileProjection;");
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			try {
				return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.TileProjection> (JNIEnv.CallObjectMethod (Handle, id_fromBoundsToTile_Lcom_amap_api_maps_model_LatLngBounds_II, __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for the fromScreenLocation callback, cached after creation.
		/// </summary>
		static Delegate? cb_fromScreenLocation_Landroid_graphics_Point_;
#pragma warning disable 0169
		static Delegate GetFromScreenLocation_Landroid_graphics_Point_Handler ()
		{
			if (cb_fromScreenLocation_Landroid_graphics_Point_ == null)
				cb_fromScreenLocation_Landroid_graphics_Point_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_FromScreenLocation_Landroid_graphics_Point_);
			return cb_fromScreenLocation_Landroid_graphics_Point_;
		}

		static IntPtr n_FromScreenLocation_Landroid_graphics_Point_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Renlera.Amap.Mapcore.Interfaces.IProjection __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IProjection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Graphics.Point? p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Point> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Turns the incoming Point into a LatLng through the managed implementation and hands
			// Java a new local reference to it.
			return JNIEnv.ToLocalJniHandle (__this.FromScreenLocation (p0!));
		}
#pragma warning restore 0169

		IntPtr id_fromScreenLocation_Landroid_graphics_Point_;
		/// <summary>
		/// Screen Point to LatLng: one argument slot, and the object result is wrapped with
		/// ownership of the returned local reference.
		/// </summary>
		public unsafe global::Com.Amap.Api.Maps.Model.LatLng FromScreenLocation (global::Android.Graphics.Point? p0)
		{
			if (id_fromScreenLocation_Landroid_graphics_Point_ == IntPtr.Zero)
				id_fromScreenLocation_Landroid_graphics_Point_ = JNIEnv.GetMethodID (class_ref, "fromScreenLocation", "(Landroid/graphics/Point;)Lcom/amap/api/maps/model/LatLng;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			try {
				return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.LatLng> (JNIEnv.CallObjectMethod (Handle, id_fromScreenLocation_Landroid_graphics_Point_, __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for the getMapBounds callback, cached after its first creation.
		/// </summary>
		static Delegate? cb_getMapBounds_Lcom_amap_api_maps_model_LatLng_F;
#pragma warning disable 0169
		static Delegate GetGetMapBounds_Lcom_amap_api_maps_model_LatLng_FHandler ()
		{
			if (cb_getMapBounds_Lcom_amap_api_maps_model_LatLng_F == null)
				cb_getMapBounds_Lcom_amap_api_maps_model_LatLng_F = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLF_L) n_GetMapBounds_Lcom_amap_api_maps_model_LatLng_F);
			return cb_getMapBounds_Lcom_amap_api_maps_model_LatLng_F;
		}

		static IntPtr n_GetMapBounds_Lcom_amap_api_maps_model_LatLng_F (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, float p1)
		{
			global::Com.Renlera.Amap.Mapcore.Interfaces.IProjection __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IProjection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Amap.Api.Maps.Model.LatLng? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.LatLng> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The float argument arrives as a plain value, so only the LatLng handle needs
			// wrapping before GetMapBounds is called.
			return JNIEnv.ToLocalJniHandle (__this.GetMapBounds (p0!, p1));
		}
#pragma warning restore 0169

		IntPtr id_getMapBounds_Lcom_amap_api_maps_model_LatLng_F;
		/// <summary>
		/// Signature (LatLng, float) returns LatLngBounds; slot 0 holds the LatLng, slot 1 the
		/// float.
		/// </summary>
		public unsafe global::Com.Amap.Api.Maps.Model.LatLngBounds GetMapBounds (global::Com.Amap.Api.Maps.Model.LatLng? p0, float p1)
		{
			if (id_getMapBounds_Lcom_amap_api_maps_model_LatLng_F == IntPtr.Zero)
				id_getMapBounds_Lcom_amap_api_maps_model_LatLng_F = JNIEnv.GetMethodID (class_ref, "getMapBounds", "(Lcom/amap/api/maps/model/LatLng;F)Lcom/amap/api/maps/model/LatLngBounds;");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			try {
				return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.LatLngBounds> (JNIEnv.CallObjectMethod (Handle, id_getMapBounds_Lcom_amap_api_maps_model_LatLng_F, __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for the toMapLenWithWin callback, built on the first request.
		/// </summary>
		static Delegate? cb_toMapLenWithWin_I;
#pragma warning disable 0169
		static Delegate GetToMapLenWithWin_IHandler ()
		{
			if (cb_toMapLenWithWin_I == null)
				cb_toMapLenWithWin_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_F) n_ToMapLenWithWin_I);
			return cb_toMapLenWithWin_I;
		}

		static float n_ToMapLenWithWin_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Renlera.Amap.Mapcore.Interfaces.IProjection __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IProjection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Primitive-only path: an int in and a float out, so no handles need wrapping or
			// returning.
			return __this.ToMapLenWithWin (p0);
		}
#pragma warning restore 0169

		IntPtr id_toMapLenWithWin_I;
		/// <summary>
		/// Calls toMapLenWithWin with signature (I)F; the single int argument and the float result
		/// need no reference handling.
		/// </summary>
		public unsafe float ToMapLenWithWin (int p0)
		{
			if (id_toMapLenWithWin_I == IntPtr.Zero)
				id_toMapLenWithWin_I = JNIEnv.GetMethodID (class_ref, "toMapLenWithWin", "(I)F");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			try {
				var __rm = JNIEnv.CallFloatMethod (Handle, id_toMapLenWithWin_I, __args);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate for the toMapLocation callback, cached after creation.
		/// </summary>
		static Delegate? cb_toMapLocation_Lcom_amap_api_maps_model_LatLng_;
#pragma warning disable 0169
		static Delegate GetToMapLocation_Lcom_amap_api_maps_model_LatLng_Handler ()
		{
			if (cb_toMapLocation_Lcom_amap_api_maps_model_LatLng_ == null)
				cb_toMapLocation_Lcom_amap_api_maps_model_LatLng_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_ToMapLocation_Lcom_amap_api_maps_model_LatLng_);
			return cb_toMapLocation_Lcom_amap_api_maps_model_LatLng_;
		}

		static IntPtr n_ToMapLocation_Lcom_amap_api_maps_model_LatLng_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Renlera.Amap.Mapcore.Interfaces.IProjection __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IProjection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Amap.Api.Maps.Model.LatLng? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.LatLng> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Returns the PointF from the managed implementation as a new local reference for
			// Java.
			return JNIEnv.ToLocalJniHandle (__this.ToMapLocation (p0!));
		}
#pragma warning restore 0169

		IntPtr id_toMapLocation_Lcom_amap_api_maps_model_LatLng_;
		/// <summary>
		/// LatLng to PointF, a point with float coordinates, through toMapLocation, whereas
		/// ToScreenLocation returns an integer Point.
		/// </summary>
		public unsafe global::Android.Graphics.PointF ToMapLocation (global::Com.Amap.Api.Maps.Model.LatLng? p0)
		{
			if (id_toMapLocation_Lcom_amap_api_maps_model_LatLng_ == IntPtr.Zero)
				id_toMapLocation_Lcom_amap_api_maps_model_LatLng_ = JNIEnv.GetMethodID (class_ref, "toMapLocation", "(Lcom/amap/api/maps/model/LatLng;)Landroid/graphics/PointF;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			try {
				return global::Java.Lang.Object.GetObject<global::Android.Graphics.PointF> (JNIEnv.CallObjectMethod (Handle, id_toMapLocation_Lcom_amap_api_maps_model_LatLng_, __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for the toScreenLocation callback, built on the first request.
		/// </summary>
		static Delegate? cb_toScreenLocation_Lcom_amap_api_maps_model_LatLng_;
#pragma warning disable 0169
		static Delegate GetToScreenLocation_Lcom_amap_api_maps_model_LatLng_Handler ()
		{
			if (cb_toScreenLocation_Lcom_amap_api_maps_model_LatLng_ == null)
				cb_toScreenLocation_Lcom_amap_api_maps_model_LatLng_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_ToScreenLocation_Lcom_amap_api_maps_model_LatLng_);
			return cb_toScreenLocation_Lcom_amap_api_maps_model_LatLng_;
		}

		static IntPtr n_ToScreenLocation_Lcom_amap_api_maps_model_LatLng_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Renlera.Amap.Mapcore.Interfaces.IProjection __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IProjection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Amap.Api.Maps.Model.LatLng? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.LatLng> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Same conversion path as n_ToMapLocation, but the result is an integer Point.
			return JNIEnv.ToLocalJniHandle (__this.ToScreenLocation (p0!));
		}
#pragma warning restore 0169

		IntPtr id_toScreenLocation_Lcom_amap_api_maps_model_LatLng_;
		/// <summary>
		/// LatLng to integer Point through toScreenLocation; as with the other object results, the
		/// wrapper takes over the returned local reference.
		/// </summary>
		public unsafe global::Android.Graphics.Point ToScreenLocation (global::Com.Amap.Api.Maps.Model.LatLng? p0)
		{
			if (id_toScreenLocation_Lcom_amap_api_maps_model_LatLng_ == IntPtr.Zero)
				id_toScreenLocation_Lcom_amap_api_maps_model_LatLng_ = JNIEnv.GetMethodID (class_ref, "toScreenLocation", "(Lcom/amap/api/maps/model/LatLng;)Landroid/graphics/Point;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			try {
				return global::Java.Lang.Object.GetObject<global::Android.Graphics.Point> (JNIEnv.CallObjectMethod (Handle, id_toScreenLocation_Lcom_amap_api_maps_model_LatLng_, __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
	}
}
