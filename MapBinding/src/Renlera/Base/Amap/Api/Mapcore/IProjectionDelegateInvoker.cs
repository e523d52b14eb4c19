/*
 * Lets managed code call a Java object that implements the projection delegate interface through
 * JNI, and lets Java calls reach a managed implementation of that interface. The constructor first
 * checks that the handle is an instance of the Java interface, then keeps a global reference to
 * the object's own runtime class. Each interface member looks up its JNI method ID against that
 * class on first use, caches it in a per-instance field, packs any arguments into a
 * stack-allocated JValue array and invokes the Java method. The static n_ methods work in the
 * other direction: they find the managed peer for the Java receiver, call the matching member, and
 * hand any object result back to Java as a new local handle. The Get…Handler methods build each n_
 * delegate once and keep it in a static field shared by all instances.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Renlera.Base.Amap.Api.Mapcore {
	/// <summary>
	/// Binds this class to the Java interface name, and DoNotGenerateAcw=true tells the binding
	/// tooling not to create a Java callable wrapper for it, since it only wraps existing Java
	/// objects.
	/// </summary>
	[global::Android.Runtime.Register ("com/renlera/base/amap/api/mapcore/IProjectionDelegate", DoNotGenerateAcw=true)]
	internal class IProjectionDelegateInvoker : global::Java.Lang.Object, global::Com.Renlera.Base.Amap.Api.Mapcore.IProjectionDelegate {
		/// <summary>
		/// Global reference to the concrete Java class of the wrapped object, taken from
		/// GetObjectClass rather than the interface, so method IDs resolve against the real
		/// implementation; owned by this instance and released in Dispose.
		/// </summary>
		IntPtr class_ref;

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Returns the static _members built for the interface name, which the base class uses
			// for member lookup.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Reports the wrapped object's concrete class as the threshold class, so base lookups
			// use the same class as the method IDs.
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// The managed type that _members was built with, which is this invoker type.
			get { return _members.ManagedPeerType; }
		}

		static IntPtr java_class_ref {
			// Reference to the interface's own Java class held by _members; Validate uses it only
			// for the instance check, and Dispose does not delete it because this instance does
			// not own it.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Hides the inherited GetObject so callers get the result typed as the interface; the
		/// transfer argument decides whether the wrapper takes over the incoming reference.
		/// </summary>
		public static new global::Com.Renlera.Base.Amap.Api.Mapcore.IProjectionDelegate? GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.IProjectionDelegate> (handle, transfer);
		}

		/// <summary>
		/// Runs inside the base-constructor argument list, so a handle to an object that does not
		/// implement the interface throws InvalidCastException before the base class stores it; the
		/// message names both the object's actual class and the expected interface.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.renlera.base.amap.api.mapcore.IProjectionDelegate"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// The zero check and the reset below make a second Dispose skip DeleteGlobalRef
			// instead of freeing the same global reference twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			// The base class then handles the wrapped object's own handle.
			base.Dispose (disposing);
		}

		/// <summary>
		/// Validate(handle) is evaluated first, so the class lookup below only ever runs on a
		/// handle already known to implement the interface.
		/// </summary>
		public IProjectionDelegateInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference, which is only valid within the current JNI
			// frame.
			IntPtr local_ref  = JNIEnv.GetObjectClass (Handle);
			// Promoting it to a global reference keeps the class usable for later method-ID
			// lookups on any call.
			this.class_ref    = JNIEnv.NewGlobalRef (local_ref);
			// The local reference is deleted right away so it does not use up a slot in the local
			// reference table.
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Cached delegate for n_GetCameraInfo; it is static, so it is created at most once per
		/// process unless two threads race on the first call.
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
		/// Receives a Java call: native__this is looked up with DoNotTransfer because the Java
		/// caller still owns it, and the property's result goes back as a new local reference that
		/// Java then owns.
		/// </summary>
		static IntPtr n_GetCameraInfo (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renlera.Base.Amap.Api.Mapcore.IProjectionDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.IProjectionDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.CameraInfo);
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance cache of the getCameraInfo method ID; IntPtr.Zero means it has not been
		/// looked up yet.
		/// </summary>
		IntPtr id_getCameraInfo;
		public global::Com.Amap.Api.Maps.Model.AMapCameraInfo? CameraInfo {
			get {
				if (id_getCameraInfo == IntPtr.Zero)
					id_getCameraInfo = JNIEnv.GetMethodID (class_ref, "getCameraInfo", "()Lcom/amap/api/maps/model/AMapCameraInfo;");
				// CallObjectMethod returns a local reference, and TransferLocalRef lets the
				// wrapper take it over and release it; a Java null comes back as null.
				return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.AMapCameraInfo> (JNIEnv.CallObjectMethod (Handle, id_getCameraInfo), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate? cb_getVisibleRegion;
#pragma warning disable 0169
		static Delegate GetGetVisibleRegionHandler ()
		{
			if (cb_getVisibleRegion == null)
				cb_getVisibleRegion = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetVisibleRegion);
			return cb_getVisibleRegion;
		}

		/// <summary>
		/// Same pattern as n_GetCameraInfo: the Java receiver stays owned by Java, and the
		/// VisibleRegion result is returned as a fresh local handle.
		/// </summary>
		static IntPtr n_GetVisibleRegion (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renlera.Base.Amap.Api.Mapcore.IProjectionDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.IProjectionDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.VisibleRegion);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for getVisibleRegion, filled on the first property read.
		/// </summary>
		IntPtr id_getVisibleRegion;
		public global::Com.Amap.Api.Maps.Model.VisibleRegion? VisibleRegion {
			get {
				if (id_getVisibleRegion == IntPtr.Zero)
					id_getVisibleRegion = JNIEnv.GetMethodID (class_ref, "getVisibleRegion", "()Lcom/amap/api/maps/model/VisibleRegion;");
				// Same ownership rule as CameraInfo: the returned local reference is handed to the
				// wrapper with TransferLocalRef.
				return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.VisibleRegion> (JNIEnv.CallObjectMethod (Handle, id_getVisibleRegion), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate? cb_calculateMapZoomer_Lcom_amap_api_maps_model_LatLng_I;
#pragma warning disable 0169
		static Delegate GetCalculateMapZoomer_Lcom_amap_api_maps_model_LatLng_IHandler ()
		{
			if (cb_calculateMapZoomer_Lcom_amap_api_maps_model_LatLng_I == null)
				cb_calculateMapZoomer_Lcom_amap_api_maps_model_LatLng_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_F) n_CalculateMapZoomer_Lcom_amap_api_maps_model_LatLng_I);
			return cb_calculateMapZoomer_Lcom_amap_api_maps_model_LatLng_I;
		}

		/// <summary>
		/// The LatLng argument is wrapped with DoNotTransfer because Java still owns it; the int
		/// and the float result are primitives, so they pass straight through with no handle
		/// conversion.
		/// </summary>
		static float n_CalculateMapZoomer_Lcom_amap_api_maps_model_LatLng_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
		{
			global::Com.Renlera.Base.Amap.Api.Mapcore.IProjectionDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.IProjectionDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Amap.Api.Maps.Model.LatLng? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.LatLng> (native_p0, JniHandleOwnership.DoNotTransfer);
			float __ret = __this.CalculateMapZoomer (p0, p1);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_calculateMapZoomer_Lcom_amap_api_maps_model_LatLng_I;
		public unsafe float CalculateMapZoomer (global::Com.Amap.Api.Maps.Model.LatLng? p0, int p1)
		{
			// The descriptor "(Lcom/amap/api/maps/model/LatLng;I)F" declares an object then an int
			// and a float return, so the JValue slots below must keep that order.
			if (id_calculateMapZoomer_Lcom_amap_api_maps_model_LatLng_I == IntPtr.Zero)
				id_calculateMapZoomer_Lcom_amap_api_maps_model_LatLng_I = JNIEnv.GetMethodID (class_ref, "calculateMapZoomer", "(Lcom/amap/api/maps/model/LatLng;I)F");
			// Two slots for two arguments: slot 0 holds the LatLng handle and slot 1 the int.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			// CallFloatMethod matches the F return in the descriptor; calling a different
			// Call…Method variant here would not match the Java method's declared return type.
			float __ret = JNIEnv.CallFloatMethod (Handle, id_calculateMapZoomer_Lcom_amap_api_maps_model_LatLng_I, __args);
			return __ret;
		}

		static Delegate? cb_fromBoundsToTile_Lcom_amap_api_maps_model_LatLngBounds_II;
#pragma warning disable 0169
		static Delegate GetFromBoundsToTile_Lcom_amap_api_maps_model_LatLngBounds_IIHandler ()
		{
			if (cb_fromBoundsToTile_Lcom_amap_api_maps_model_LatLngBounds_II == null)
				cb_fromBoundsToTile_Lcom_amap_api_maps_model_LatLngBounds_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLII_L) n_FromBoundsToTile_Lcom_amap_api_maps_model_LatLngBounds_II);
			return cb_fromBoundsToTile_Lcom_amap_api_maps_model_LatLngBounds_II;
		}

		/// <summary>
		/// Both int parameters pass through unchanged; only the LatLngBounds argument and the
		/// TileProjection result need handle conversion.
		/// </summary>
		static IntPtr n_FromBoundsToTile_Lcom_amap_api_maps_model_LatLngBounds_II (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2)
		{
			global::Com.Renlera.Base.Amap.Api.Mapcore.IProjectionDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.IProjectionDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Amap.Api.Maps.Model.LatLngBounds? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.LatLngBounds> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.FromBoundsToTile (p0, p1, p2));
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_fromBoundsToTile_Lcom_amap_api_maps_model_LatLngBounds_II;
		public unsafe global::Com.Amap.Api.Maps.Model.TileProjection? FromBoundsToTile (global::Com.Amap.Api.Maps.Model.LatLngBounds? p0, int p1, int p2)
		{
			if (id_fromBoundsToTile_Lcom_amap_api_maps_model_LatLngBounds_II == IntPtr.Zero)
				id_fromBoundsToTile_Lcom_amap_api_maps_model_LatLngBounds_II = JNIEnv.GetMethodID (class_ref, "fromBoundsToTile", "(Lcom/amap/api/maps/model/LatLngBounds;II)Lcom/amap/api/maps/model/TileProjection;");
			// Three slots matching "(LatLngBounds;II)": the bounds in slot 0, then the two ints in
			// slots 1 and 2 in declaration order.
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			// The TileProjection local reference is taken over by the wrapper; a null Java result
			// comes back as null.
			global::Com.Amap.Api.Maps.Model.TileProjection? __ret = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.TileProjection> (JNIEnv.CallObjectMethod (Handle, id_fromBoundsToTile_Lcom_amap_api_maps_model_LatLngBounds_II, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		static Delegate? cb_fromScreenLocation_Landroid_graphics_Point_;
#pragma warning disable 0169
		static Delegate GetFromScreenLocation_Landroid_graphics_Point_Handler ()
		{
			if (cb_fromScreenLocation_Landroid_graphics_Point_ == null)
				cb_fromScreenLocation_Landroid_graphics_Point_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_FromScreenLocation_Landroid_graphics_Point_);
			return cb_fromScreenLocation_Landroid_graphics_Point_;
		}

		/// <summary>
		/// The Android Point argument is borrowed from the Java caller, and the LatLng result is
		/// returned as a new local handle.
		/// </summary>
		static IntPtr n_FromScreenLocation_Landroid_graphics_Point_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Renlera.Base.Amap.Api.Mapcore.IProjectionDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.IProjectionDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Graphics.Point? p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Point> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.FromScreenLocation (p0));
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_fromScreenLocation_Landroid_graphics_Point_;
		public unsafe global::Com.Amap.Api.Maps.Model.LatLng? FromScreenLocation (global::Android.Graphics.Point? p0)
		{
			if (id_fromScreenLocation_Landroid_graphics_Point_ == IntPtr.Zero)
				id_fromScreenLocation_Landroid_graphics_Point_ = JNIEnv.GetMethodID (class_ref, "fromScreenLocation", "(Landroid/graphics/Point;)Lcom/amap/api/maps/model/LatLng;");
			// One slot for the single Point argument, matching the "(Landroid/graphics/Point;)"
			// part of the descriptor.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			global::Com.Amap.Api.Maps.Model.LatLng? __ret = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.LatLng> (JNIEnv.CallObjectMethod (Handle, id_fromScreenLocation_Landroid_graphics_Point_, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		static Delegate? cb_getMapBounds_Lcom_amap_api_maps_model_LatLng_F;
#pragma warning disable 0169
		static Delegate GetGetMapBounds_Lcom_amap_api_maps_model_LatLng_FHandler ()
		{
			if (cb_getMapBounds_Lcom_amap_api_maps_model_LatLng_F == null)
				cb_getMapBounds_Lcom_amap_api_maps_model_LatLng_F = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLF_L) n_GetMapBounds_Lcom_amap_api_maps_model_LatLng_F);
			return cb_getMapBounds_Lcom_amap_api_maps_model_LatLng_F;
		}

		/// <summary>
		/// The float zoom-like argument p1 arrives as a primitive; p0 is borrowed with
		/// DoNotTransfer.
		/// </summary>
		static IntPtr n_GetMapBounds_Lcom_amap_api_maps_model_LatLng_F (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, float p1)
		{
			global::Com.Renlera.Base.Amap.Api.Mapcore.IProjectionDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.IProjectionDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Amap.Api.Maps.Model.LatLng? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.LatLng> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetMapBounds (p0, p1));
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_getMapBounds_Lcom_amap_api_maps_model_LatLng_F;
		public unsafe global::Com.Amap.Api.Maps.Model.LatLngBounds? GetMapBounds (global::Com.Amap.Api.Maps.Model.LatLng? p0, float p1)
		{
			// In "(LatLng;F)", F marks a float parameter, so p1 must stay a float; packing it as a
			// double would give a JValue that does not match this descriptor.
			if (id_getMapBounds_Lcom_amap_api_maps_model_LatLng_F == IntPtr.Zero)
				id_getMapBounds_Lcom_amap_api_maps_model_LatLng_F = JNIEnv.GetMethodID (class_ref, "getMapBounds", "(Lcom/amap/api/maps/model/LatLng;F)Lcom/amap/api/maps/model/LatLngBounds;");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			global::Com.Amap.Api.Maps.Model.LatLngBounds? __ret = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.LatLngBounds> (JNIEnv.CallObjectMethod (Handle, id_getMapBounds_Lcom_amap_api_maps_model_LatLng_F, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		static Delegate? cb_toMapLenWithWin_I;
#pragma warning disable 0169
		static Delegate GetToMapLenWithWin_IHandler ()
		{
			if (cb_toMapLenWithWin_I == null)
				cb_toMapLenWithWin_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_F) n_ToMapLenWithWin_I);
			return cb_toMapLenWithWin_I;
		}

		/// <summary>
		/// Here the int argument and the float result are both primitives, so the peer's value is
		/// returned directly.
		/// </summary>
		static float n_ToMapLenWithWin_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Renlera.Base.Amap.Api.Mapcore.IProjectionDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.IProjectionDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.ToMapLenWithWin (p0);
		}
#pragma warning restore 0169

		IntPtr id_toMapLenWithWin_I;
		/// <summary>
		/// The method ID is looked up lazily like the others; the int is packed into a single
		/// JValue and CallFloatMethod matches the "(I)F" descriptor.
		/// </summary>
		public unsafe float ToMapLenWithWin (int p0)
		{
			if (id_toMapLenWithWin_I == IntPtr.Zero)
				id_toMapLenWithWin_I = JNIEnv.GetMethodID (class_ref, "toMapLenWithWin", "(I)F");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			return JNIEnv.CallFloatMethod (Handle, id_toMapLenWithWin_I, __args);
		}

		static Delegate? cb_toMapLocation_Lcom_amap_api_maps_model_LatLng_;
#pragma warning disable 0169
		static Delegate GetToMapLocation_Lcom_amap_api_maps_model_LatLng_Handler ()
		{
			if (cb_toMapLocation_Lcom_amap_api_maps_model_LatLng_ == null)
				cb_toMapLocation_Lcom_amap_api_maps_model_LatLng_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_ToMapLocation_Lcom_amap_api_maps_model_LatLng_);
			return cb_toMapLocation_Lcom_amap_api_maps_model_LatLng_;
		}

		/// <summary>
		/// Converts a borrowed LatLng into the managed type, calls the peer, and returns the PointF
		/// result as a new local handle.
		/// </summary>
		static IntPtr n_ToMapLocation_Lcom_amap_api_maps_model_LatLng_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Renlera.Base.Amap.Api.Mapcore.IProjectionDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.IProjectionDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Amap.Api.Maps.Model.LatLng? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.LatLng> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.ToMapLocation (p0));
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_toMapLocation_Lcom_amap_api_maps_model_LatLng_;
		public unsafe global::Android.Graphics.PointF? ToMapLocation (global::Com.Amap.Api.Maps.Model.LatLng? p0)
		{
			if (id_toMapLocation_Lcom_amap_api_maps_model_LatLng_ == IntPtr.Zero)
				id_toMapLocation_Lcom_amap_api_maps_model_LatLng_ = JNIEnv.GetMethodID (class_ref, "toMapLocation", "(Lcom/amap/api/maps/model/LatLng;)Landroid/graphics/PointF;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			global::Android.Graphics.PointF? __ret = global::Java.Lang.Object.GetObject<global::Android.Graphics.PointF> (JNIEnv.CallObjectMethod (Handle, id_toMapLocation_Lcom_amap_api_maps_model_LatLng_, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		static Delegate? cb_toScreenLocation_Lcom_amap_api_maps_model_LatLng_;
#pragma warning disable 0169
		static Delegate GetToScreenLocation_Lcom_amap_api_maps_model_LatLng_Handler ()
		{
			if (cb_toScreenLocation_Lcom_amap_api_maps_model_LatLng_ == null)
				cb_toScreenLocation_Lcom_amap_api_maps_model_LatLng_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_ToScreenLocation_Lcom_amap_api_maps_model_LatLng_);
			return cb_toScreenLocation_Lcom_amap_api_maps_model_LatLng_;
		}

		/// <summary>
		/// Same marshaling as n_ToMapLocation, but the peer's result is a Point rather than a
		/// PointF.
		/// </summary>
		static IntPtr n_ToScreenLocation_Lcom_amap_api_maps_model_LatLng_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Renlera.Base.Amap.Api.Mapcore.IProjectionDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.IProjectionDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Amap.Api.Maps.Model.LatLng? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.LatLng> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.ToScreenLocation (p0));
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_toScreenLocation_Lcom_amap_api_maps_model_LatLng_;
		public unsafe global::Android.Graphics.Point? ToScreenLocation (global::Com.Amap.Api.Maps.Model.LatLng? p0)
		{
			if (id_toScreenLocation_Lcom_amap_api_maps_model_LatLng_ == IntPtr.Zero)
				id_toScreenLocation_Lcom_amap_api_maps_model_LatLng_ = JNIEnv.GetMethodID (class_ref, "toScreenLocation", "(Lcom/amap/api/maps/model/LatLng;)Landroid/graphics/Point;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			global::Android.Graphics.Point? __ret = global::Java.Lang.Object.GetObject<global::Android.Graphics.Point> (JNIEnv.CallObjectMethod (Handle, id_toScreenLocation_Lcom_amap_api_maps_model_LatLng_, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Static peer-member table keyed by the Java interface name and this invoker type;
		/// JniPeerMembers, ThresholdType and java_class_ref all read from it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/renlera/base/amap/api/mapcore/IProjectionDelegate", typeof (IProjectionDelegateInvoker));
	}
}
