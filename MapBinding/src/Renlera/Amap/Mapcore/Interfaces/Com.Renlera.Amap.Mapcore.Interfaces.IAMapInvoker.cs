/*
 * Lets managed code call a Java object that implements IAMap, and lets Java reach managed IAMap
 * implementations, by passing each call across JNI. Each outgoing method looks up its Java method
 * ID once, keeps it in a static id_ field, puts its single argument into a stack JValue slot (null
 * becomes a zero handle), and calls through the object's Handle. Each incoming path pairs a
 * Get...Handler method, which builds a delegate once and keeps it in a static cb_ field, with an
 * n_ method that turns raw JNI handles into managed wrappers and forwards the call to IAMap. The
 * listener methods return nothing, while the Add overlay methods return a wrapper for the Java
 * object they create.
 */
using System;
using Android.Runtime;
using Com.Amap.Api.Maps;

namespace Com.Renlera.Amap.Mapcore.Interfaces {
	internal partial class IAMapInvoker : global::Java.Lang.Object, IAMap {
		/// <summary>
		/// Registers an info-window click listener on the Java map object. The listener must be a
		/// Java.Lang.Object subclass, or the cast below throws InvalidCastException, because only
		/// such objects carry a JNI handle to pass.
		/// </summary>
		public unsafe void AddOnInfoWindowClickListener (AMap.IOnInfoWindowClickListener p0)
		{
			// The method ID is resolved from class_ref on first use and kept in a static field, so
			// later calls skip the lookup. The descriptor means one object parameter of the nested
			// AMap$OnInfoWindowClickListener type and a void (V) return. It must match the Java
			// method exactly or the lookup fails.
			if (id_addOnInfoWindowClickListener_Lcom_amap_api_maps_AMap_OnInfoWindowClickListener_ == IntPtr.Zero)
				id_addOnInfoWindowClickListener_Lcom_amap_api_maps_AMap_OnInfoWindowClickListener_ = JNIEnv.GetMethodID (class_ref, "addOnInfoWindowClickListener", "(Lcom/amap/api/maps/AMap$OnInfoWindowClickListener;)V");
			// A one-slot argument buffer on the stack, released when the method returns, so no
			// heap allocation is made per call.
			JValue* __args = stackalloc JValue [1];
			// A null listener goes to Java as a zero (null) reference instead of throwing here.
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// CallVoidMethod dispatches virtually, so the implementation in the Java object's own
			// class runs, with the cached ID and the one-slot buffer.
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_addOnInfoWindowClickListener_Lcom_amap_api_maps_AMap_OnInfoWindowClickListener_, __args);
		}
		#pragma warning disable 0169
		/// <summary>
		/// Returns the delegate through which Java calls reach n_AddOnMapClickListener. The cast to
		/// _JniMarshal_PPL_V picks a delegate type whose shape, three pointer arguments and no
		/// result, matches that n_ method.
		/// </summary>
		static Delegate GetAddOnMapClickListener_Lcom_amap_api_maps_AMap_OnMapClickListener_Handler ()
		{
			// The lazy set-up takes no lock. Two threads arriving together may each create a
			// delegate and the last write wins, but both wrap the same static method.
			if (cb_addOnMapClickListener_Lcom_amap_api_maps_AMap_OnMapClickListener_ == null)
				cb_addOnMapClickListener_Lcom_amap_api_maps_AMap_OnMapClickListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_AddOnMapClickListener_Lcom_amap_api_maps_AMap_OnMapClickListener_);
			// After the first call, every call returns the same cached delegate instance.
			return cb_addOnMapClickListener_Lcom_amap_api_maps_AMap_OnMapClickListener_;
		}

		/// <summary>
		/// Entry point for a call arriving from Java. jnienv is the JNI environment, native__this
		/// is the Java object being called, and native_p0 is the listener argument, all as raw
		/// handles.
		/// </summary>
		static void n_AddOnMapClickListener_Lcom_amap_api_maps_AMap_OnMapClickListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// DoNotTransfer leaves the incoming JNI reference owned by the caller, so the wrapper
			// never releases it. The trailing ! only silences the nullable warning and adds no
			// check.
			global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// A zero native_p0 yields a null p0, which is forwarded as it is, so the managed
			// implementation receives null.
			global::Com.Amap.Api.Maps.AMap.IOnMapClickListener? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.AMap.IOnMapClickListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Dispatches through the IAMap interface, so the managed implementation's
			// AddOnMapClickListener runs.
			__this.AddOnMapClickListener (p0);
		}
		#pragma warning restore 0169

		/// <summary>
		/// Passes the listener's existing JNI handle and makes no copy, so the Java map receives
		/// the same Java object that backs the managed listener.
		/// </summary>
		public unsafe void AddOnMapClickListener (AMap.IOnMapClickListener p0)
		{
			// Each Java method has its own id_ field. Reusing one method's ID for another
			// signature would call the wrong Java method.
			if (id_addOnMapClickListener_Lcom_amap_api_maps_AMap_OnMapClickListener_ == IntPtr.Zero)
				id_addOnMapClickListener_Lcom_amap_api_maps_AMap_OnMapClickListener_ = JNIEnv.GetMethodID (class_ref, "addOnMapClickListener", "(Lcom/amap/api/maps/AMap$OnMapClickListener;)V");
			JValue* __args = stackalloc JValue [1];
			// The cast goes through Java.Lang.Object because the parameter is typed as an
			// interface, and only the base class exposes Handle.
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_addOnMapClickListener_Lcom_amap_api_maps_AMap_OnMapClickListener_, __args);
		}
		#pragma warning disable 0169
		/// <summary>
		/// Builds and caches the delegate for Java calls to addOnMapLoadedListener, in the same way
		/// as the other handler getters.
		/// </summary>
		static Delegate GetAddOnMapLoadedListener_Lcom_amap_api_maps_AMap_OnMapLoadedListener_Handler ()
		{
			if (cb_addOnMapLoadedListener_Lcom_amap_api_maps_AMap_OnMapLoadedListener_ == null)
				cb_addOnMapLoadedListener_Lcom_amap_api_maps_AMap_OnMapLoadedListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_AddOnMapLoadedListener_Lcom_amap_api_maps_AMap_OnMapLoadedListener_);
			return cb_addOnMapLoadedListener_Lcom_amap_api_maps_AMap_OnMapLoadedListener_;
		}

		/// <summary>
		/// Converts the raw handles for the map-loaded listener call and forwards them unchanged.
		/// No return value goes back to Java.
		/// </summary>
		static void n_AddOnMapLoadedListener_Lcom_amap_api_maps_AMap_OnMapLoadedListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Amap.Api.Maps.AMap.IOnMapLoadedListener? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.AMap.IOnMapLoadedListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.AddOnMapLoadedListener (p0);
		}
		#pragma warning restore 0169

		/// <summary>
		/// The descriptor differs from its neighbours only in the nested listener type. Copying
		/// this method to add another listener means changing the Java name, the descriptor and
		/// both id_ references together.
		/// </summary>
		public unsafe void AddOnMapLoadedListener (AMap.IOnMapLoadedListener p0)
		{
			if (id_addOnMapLoadedListener_Lcom_amap_api_maps_AMap_OnMapLoadedListener_ == IntPtr.Zero)
				id_addOnMapLoadedListener_Lcom_amap_api_maps_AMap_OnMapLoadedListener_ = JNIEnv.GetMethodID (class_ref, "addOnMapLoadedListener", "(Lcom/amap/api/maps/AMap$OnMapLoadedListener;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// Returns once the Java method returns. Any work the Java side does with the listener
			// happens inside that call.
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_addOnMapLoadedListener_Lcom_amap_api_maps_AMap_OnMapLoadedListener_, __args);
		}
		#pragma warning disable 0169
		/// <summary>
		/// The cb_ field pairs with the n_ method below. The cast type must change with it if the
		/// Java method ever returned a value.
		/// </summary>
		static Delegate GetAddOnMapLongClickListener_Lcom_amap_api_maps_AMap_OnMapLongClickListener_Handler ()
		{
			if (cb_addOnMapLongClickListener_Lcom_amap_api_maps_AMap_OnMapLongClickListener_ == null)
				cb_addOnMapLongClickListener_Lcom_amap_api_maps_AMap_OnMapLongClickListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_AddOnMapLongClickListener_Lcom_amap_api_maps_AMap_OnMapLongClickListener_);
			return cb_addOnMapLongClickListener_Lcom_amap_api_maps_AMap_OnMapLongClickListener_;
		}

		/// <summary>
		/// Same handle-to-wrapper translation for the long-click listener. Both lookups use
		/// DoNotTransfer because JNI owns the arguments of an incoming call.
		/// </summary>
		static void n_AddOnMapLongClickListener_Lcom_amap_api_maps_AMap_OnMapLongClickListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Amap.Api.Maps.AMap.IOnMapLongClickListener? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.AMap.IOnMapLongClickListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.AddOnMapLongClickListener (p0);
		}
		#pragma warning restore 0169

		/// <summary>
		/// Registers a long-click listener. The ID is keyed by name and descriptor, so a Java
		/// overload with another parameter type would need its own field.
		/// </summary>
		public unsafe void AddOnMapLongClickListener (AMap.IOnMapLongClickListener p0)
		{
			if (id_addOnMapLongClickListener_Lcom_amap_api_maps_AMap_OnMapLongClickListener_ == IntPtr.Zero)
				id_addOnMapLongClickListener_Lcom_amap_api_maps_AMap_OnMapLongClickListener_ = JNIEnv.GetMethodID (class_ref, "addOnMapLongClickListener", "(Lcom/amap/api/maps/AMap$OnMapLongClickListener;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// The JValue buffer only lives on this stack frame, which is enough because the JNI
			// call reads the argument before returning.
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_addOnMapLongClickListener_Lcom_amap_api_maps_AMap_OnMapLongClickListener_, __args);
		}
		#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate that routes Java calls for addOnMapTouchListener into
		/// n_AddOnMapTouchListener.
		/// </summary>
		static Delegate GetAddOnMapTouchListener_Lcom_amap_api_maps_AMap_OnMapTouchListener_Handler ()
		{
			if (cb_addOnMapTouchListener_Lcom_amap_api_maps_AMap_OnMapTouchListener_ == null)
				cb_addOnMapTouchListener_Lcom_amap_api_maps_AMap_OnMapTouchListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_AddOnMapTouchListener_Lcom_amap_api_maps_AMap_OnMapTouchListener_);
			return cb_addOnMapTouchListener_Lcom_amap_api_maps_AMap_OnMapTouchListener_;
		}

		/// <summary>
		/// The ! on __this asserts that the Java object has a managed IAMap peer. If GetObject
		/// returns null, the call below throws NullReferenceException.
		/// </summary>
		static void n_AddOnMapTouchListener_Lcom_amap_api_maps_AMap_OnMapTouchListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Amap.Api.Maps.AMap.IOnMapTouchListener? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.AMap.IOnMapTouchListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.AddOnMapTouchListener (p0);
		}
		#pragma warning restore 0169

		/// <summary>
		/// Registers a touch listener through the same lookup, pack and call sequence, with the
		/// OnMapTouchListener descriptor.
		/// </summary>
		public unsafe void AddOnMapTouchListener (AMap.IOnMapTouchListener p0)
		{
			if (id_addOnMapTouchListener_Lcom_amap_api_maps_AMap_OnMapTouchListener_ == IntPtr.Zero)
				id_addOnMapTouchListener_Lcom_amap_api_maps_AMap_OnMapTouchListener_ = JNIEnv.GetMethodID (class_ref, "addOnMapTouchListener", "(Lcom/amap/api/maps/AMap$OnMapTouchListener;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// The call goes through this object's Handle, so the wrapper must still be attached to
			// a live Java object when the call is made.
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_addOnMapTouchListener_Lcom_amap_api_maps_AMap_OnMapTouchListener_, __args);
		}
		#pragma warning disable 0169
		/// <summary>
		/// Delegate getter for Java calls to addOnMarkerClickListener. The delegate is created once
		/// and shared across all instances because the field is static.
		/// </summary>
		static Delegate GetAddOnMarkerClickListener_Lcom_amap_api_maps_AMap_OnMarkerClickListener_Handler ()
		{
			if (cb_addOnMarkerClickListener_Lcom_amap_api_maps_AMap_OnMarkerClickListener_ == null)
				cb_addOnMarkerClickListener_Lcom_amap_api_maps_AMap_OnMarkerClickListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_AddOnMarkerClickListener_Lcom_amap_api_maps_AMap_OnMarkerClickListener_);
			return cb_addOnMarkerClickListener_Lcom_amap_api_maps_AMap_OnMarkerClickListener_;
		}

		/// <summary>
		/// Unwraps the marker click listener handle. If the Java object already has a managed peer,
		/// GetObject returns that peer, so managed state on the listener is kept.
		/// </summary>
		static void n_AddOnMarkerClickListener_Lcom_amap_api_maps_AMap_OnMarkerClickListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Amap.Api.Maps.AMap.IOnMarkerClickListener? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.AMap.IOnMarkerClickListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.AddOnMarkerClickListener (p0);
		}
		#pragma warning restore 0169

		/// <summary>
		/// Registers a marker click listener. Passing null still reaches Java as a zero handle.
		/// </summary>
		public unsafe void AddOnMarkerClickListener (AMap.IOnMarkerClickListener p0)
		{
			if (id_addOnMarkerClickListener_Lcom_amap_api_maps_AMap_OnMarkerClickListener_ == IntPtr.Zero)
				id_addOnMarkerClickListener_Lcom_amap_api_maps_AMap_OnMarkerClickListener_ = JNIEnv.GetMethodID (class_ref, "addOnMarkerClickListener", "(Lcom/amap/api/maps/AMap$OnMarkerClickListener;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_addOnMarkerClickListener_Lcom_amap_api_maps_AMap_OnMarkerClickListener_, __args);
		}
		#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for incoming addOnMarkerDragListener calls.
		/// </summary>
		static Delegate GetAddOnMarkerDragListener_Lcom_amap_api_maps_AMap_OnMarkerDragListener_Handler ()
		{
			if (cb_addOnMarkerDragListener_Lcom_amap_api_maps_AMap_OnMarkerDragListener_ == null)
				cb_addOnMarkerDragListener_Lcom_amap_api_maps_AMap_OnMarkerDragListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_AddOnMarkerDragListener_Lcom_amap_api_maps_AMap_OnMarkerDragListener_);
			return cb_addOnMarkerDragListener_Lcom_amap_api_maps_AMap_OnMarkerDragListener_;
		}

		/// <summary>
		/// Forwards the marker drag listener registration from Java to the managed IAMap
		/// implementation.
		/// </summary>
		static void n_AddOnMarkerDragListener_Lcom_amap_api_maps_AMap_OnMarkerDragListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Amap.Api.Maps.AMap.IOnMarkerDragListener? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.AMap.IOnMarkerDragListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.AddOnMarkerDragListener (p0);
		}
		#pragma warning restore 0169

		/// <summary>
		/// Registers a marker drag listener. The descriptor uses $ because OnMarkerDragListener is
		/// nested inside the Java AMap class.
		/// </summary>
		public unsafe void AddOnMarkerDragListener (AMap.IOnMarkerDragListener p0)
		{
			if (id_addOnMarkerDragListener_Lcom_amap_api_maps_AMap_OnMarkerDragListener_ == IntPtr.Zero)
				id_addOnMarkerDragListener_Lcom_amap_api_maps_AMap_OnMarkerDragListener_ = JNIEnv.GetMethodID (class_ref, "addOnMarkerDragListener", "(Lcom/amap/api/maps/AMap$OnMarkerDragListener;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_addOnMarkerDragListener_Lcom_amap_api_maps_AMap_OnMarkerDragListener_, __args);
		}
		#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for incoming addOnMyLocationChangeListener calls.
		/// </summary>
		static Delegate GetAddOnMyLocationChangeListener_Lcom_amap_api_maps_AMap_OnMyLocationChangeListener_Handler ()
		{
			if (cb_addOnMyLocationChangeListener_Lcom_amap_api_maps_AMap_OnMyLocationChangeListener_ == null)
				cb_addOnMyLocationChangeListener_Lcom_amap_api_maps_AMap_OnMyLocationChangeListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_AddOnMyLocationChangeListener_Lcom_amap_api_maps_AMap_OnMyLocationChangeListener_);
			return cb_addOnMyLocationChangeListener_Lcom_amap_api_maps_AMap_OnMyLocationChangeListener_;
		}

		/// <summary>
		/// Turns the location-change listener handle into a managed wrapper and forwards it. A zero
		/// handle arrives as null.
		/// </summary>
		static void n_AddOnMyLocationChangeListener_Lcom_amap_api_maps_AMap_OnMyLocationChangeListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Amap.Api.Maps.AMap.IOnMyLocationChangeListener? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.AMap.IOnMyLocationChangeListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.AddOnMyLocationChangeListener (p0);
		}
		#pragma warning restore 0169

		/// <summary>
		/// Registers a location-change listener with the same marshaling, using its own cached
		/// method ID.
		/// </summary>
		public unsafe void AddOnMyLocationChangeListener (AMap.IOnMyLocationChangeListener p0)
		{
			if (id_addOnMyLocationChangeListener_Lcom_amap_api_maps_AMap_OnMyLocationChangeListener_ == IntPtr.Zero)
				id_addOnMyLocationChangeListener_Lcom_amap_api_maps_AMap_OnMyLocationChangeListener_ = JNIEnv.GetMethodID (class_ref, "addOnMyLocationChangeListener", "(Lcom/amap/api/maps/AMap$OnMyLocationChangeListener;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_addOnMyLocationChangeListener_Lcom_amap_api_maps_AMap_OnMyLocationChangeListener_, __args);
		}
		#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for incoming addOnPOIClickListener calls. The POI casing in the name
		/// must match the Java method name exactly.
		/// </summary>
		static Delegate GetAddOnPOIClickListener_Lcom_amap_api_maps_AMap_OnPOIClickListener_Handler ()
		{
			if (cb_addOnPOIClickListener_Lcom_amap_api_maps_AMap_OnPOIClickListener_ == null)
				cb_addOnPOIClickListener_Lcom_amap_api_maps_AMap_OnPOIClickListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_AddOnPOIClickListener_Lcom_amap_api_maps_AMap_OnPOIClickListener_);
			return cb_addOnPOIClickListener_Lcom_amap_api_maps_AMap_OnPOIClickListener_;
		}

		/// <summary>
		/// Forwards the POI click listener from Java. Neither lookup transfers ownership, so no JNI
		/// reference is deleted here.
		/// </summary>
		static void n_AddOnPOIClickListener_Lcom_amap_api_maps_AMap_OnPOIClickListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Amap.Api.Maps.AMap.IOnPOIClickListener? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.AMap.IOnPOIClickListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.AddOnPOIClickListener (p0);
		}
		#pragma warning restore 0169

		/// <summary>
		/// Registers a POI click listener. The Java method name in the lookup is case-sensitive and
		/// must read addOnPOIClickListener.
		/// </summary>
		public unsafe void AddOnPOIClickListener (AMap.IOnPOIClickListener p0)
		{
			if (id_addOnPOIClickListener_Lcom_amap_api_maps_AMap_OnPOIClickListener_ == IntPtr.Zero)
				id_addOnPOIClickListener_Lcom_amap_api_maps_AMap_OnPOIClickListener_ = JNIEnv.GetMethodID (class_ref, "addOnPOIClickListener", "(Lcom/amap/api/maps/AMap$OnPOIClickListener;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_addOnPOIClickListener_Lcom_amap_api_maps_AMap_OnPOIClickListener_, __args);
		}
		#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for incoming addOnPolylineClickListener calls. This is the last
		/// listener in the void-returning group.
		/// </summary>
		static Delegate GetAddOnPolylineClickListener_Lcom_amap_api_maps_AMap_OnPolylineClickListener_Handler ()
		{
			if (cb_addOnPolylineClickListener_Lcom_amap_api_maps_AMap_OnPolylineClickListener_ == null)
				cb_addOnPolylineClickListener_Lcom_amap_api_maps_AMap_OnPolylineClickListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_AddOnPolylineClickListener_Lcom_amap_api_maps_AMap_OnPolylineClickListener_);
			return cb_addOnPolylineClickListener_Lcom_amap_api_maps_AMap_OnPolylineClickListener_;
		}

		/// <summary>
		/// Forwards the polyline click listener registration to the managed implementation.
		/// </summary>
		static void n_AddOnPolylineClickListener_Lcom_amap_api_maps_AMap_OnPolylineClickListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Amap.Api.Maps.AMap.IOnPolylineClickListener? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.AMap.IOnPolylineClickListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.AddOnPolylineClickListener (p0);
		}
		#pragma warning restore 0169

		/// <summary>
		/// Registers a polyline click listener with the same single-argument void call as the other
		/// listener methods.
		/// </summary>
		public unsafe void AddOnPolylineClickListener (AMap.IOnPolylineClickListener p0)
		{
			if (id_addOnPolylineClickListener_Lcom_amap_api_maps_AMap_OnPolylineClickListener_ == IntPtr.Zero)
				id_addOnPolylineClickListener_Lcom_amap_api_maps_AMap_OnPolylineClickListener_ = JNIEnv.GetMethodID (class_ref, "addOnPolylineClickListener", "(Lcom/amap/api/maps/AMap$OnPolylineClickListener;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_addOnPolylineClickListener_Lcom_amap_api_maps_AMap_OnPolylineClickListener_, __args);
		}
		#pragma warning disable 0169
		/// <summary>
		/// Uses _JniMarshal_PPL_L instead of _V because this n_ method returns an IntPtr handle to
		/// Java.
		/// </summary>
		static Delegate GetAddParticleOverlay_Lcom_amap_api_maps_model_particle_ParticleOverlayOptions_Handler ()
		{
			if (cb_addParticleOverlay_Lcom_amap_api_maps_model_particle_ParticleOverlayOptions_ == null)
				cb_addParticleOverlay_Lcom_amap_api_maps_model_particle_ParticleOverlayOptions_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_AddParticleOverlay_Lcom_amap_api_maps_model_particle_ParticleOverlayOptions_);
			return cb_addParticleOverlay_Lcom_amap_api_maps_model_particle_ParticleOverlayOptions_;
		}

		/// <summary>
		/// Unlike the listener handlers, this one sends a result back to Java, so the managed
		/// return value must become a JNI handle.
		/// </summary>
		static IntPtr n_AddParticleOverlay_Lcom_amap_api_maps_model_particle_ParticleOverlayOptions_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions> (native_p0, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle makes a new local reference for the returned wrapper, and the Java
			// caller receives it as the method's result. A null result becomes a zero handle.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.AddParticleOverlay (p0));
			return __ret;
		}
		#pragma warning restore 0169

		/// <summary>
		/// Asks the Java map to create a particle overlay from the options and returns a managed
		/// wrapper for the object it creates.
		/// </summary>
		public unsafe global::Com.Amap.Api.Maps.Model.Particle.ParticleOverlay AddParticleOverlay (global::Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions p0)
		{
			if (id_addParticleOverlay_Lcom_amap_api_maps_model_particle_ParticleOverlayOptions_ == IntPtr.Zero)
				id_addParticleOverlay_Lcom_amap_api_maps_model_particle_ParticleOverlayOptions_ = JNIEnv.GetMethodID (class_ref, "addParticleOverlay", "(Lcom/amap/api/maps/model/particle/ParticleOverlayOptions;)Lcom/amap/api/maps/model/particle/ParticleOverlay;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// CallObjectMethod yields a local reference, and TransferLocalRef gives GetObject
			// ownership of it, so nothing else may delete it. A zero result still comes back as
			// null, because ! checks nothing.
			global::Com.Amap.Api.Maps.Model.Particle.ParticleOverlay __ret = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.Particle.ParticleOverlay> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_addParticleOverlay_Lcom_amap_api_maps_model_particle_ParticleOverlayOptions_, __args), JniHandleOwnership.TransferLocalRef)!;
			return __ret;
		}
		#pragma warning disable 0169
		/// <summary>
		/// Delegate getter for Java calls to addPolygon, cached in its own cb_ field.
		/// </summary>
		static Delegate GetAddPolygon_Lcom_amap_api_maps_model_PolygonOptions_Handler ()
		{
			if (cb_addPolygon_Lcom_amap_api_maps_model_PolygonOptions_ == null)
				cb_addPolygon_Lcom_amap_api_maps_model_PolygonOptions_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_AddPolygon_Lcom_amap_api_maps_model_PolygonOptions_);
			return cb_addPolygon_Lcom_amap_api_maps_model_PolygonOptions_;
		}

		/// <summary>
		/// Unwraps the polygon options, calls the managed AddPolygon, and returns the result as a
		/// fresh local handle.
		/// </summary>
		static IntPtr n_AddPolygon_Lcom_amap_api_maps_model_PolygonOptions_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Amap.Api.Maps.Model.PolygonOptions? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.PolygonOptions> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.AddPolygon (p0));
			return __ret;
		}
		#pragma warning restore 0169

		/// <summary>
		/// Creates a polygon on the Java map. The options object passes by handle, so changes made
		/// to it later are seen by any Java code still holding it.
		/// </summary>
		public unsafe global::Com.Amap.Api.Maps.Model.Polygon AddPolygon (global::Com.Amap.Api.Maps.Model.PolygonOptions p0)
		{
			if (id_addPolygon_Lcom_amap_api_maps_model_PolygonOptions_ == IntPtr.Zero)
				id_addPolygon_Lcom_amap_api_maps_model_PolygonOptions_ = JNIEnv.GetMethodID (class_ref, "addPolygon", "(Lcom/amap/api/maps/model/PolygonOptions;)Lcom/amap/api/maps/model/Polygon;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// The returned Polygon wrapper owns the local reference it received. Looking the same
			// Java object up again yields its existing peer.
			global::Com.Amap.Api.Maps.Model.Polygon __ret = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.Polygon> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_addPolygon_Lcom_amap_api_maps_model_PolygonOptions_, __args), JniHandleOwnership.TransferLocalRef)!;
			return __ret;
		}
		#pragma warning disable 0169
		/// <summary>
		/// Delegate getter for Java calls to addPolyline, with the same object-returning shape as
		/// addPolygon.
		/// </summary>
		static Delegate GetAddPolyline_Lcom_amap_api_maps_model_PolylineOptions_Handler ()
		{
			if (cb_addPolyline_Lcom_amap_api_maps_model_PolylineOptions_ == null)
				cb_addPolyline_Lcom_amap_api_maps_model_PolylineOptions_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_AddPolyline_Lcom_amap_api_maps_model_PolylineOptions_);
			return cb_addPolyline_Lcom_amap_api_maps_model_PolylineOptions_;
		}

		/// <summary>
		/// Forwards addPolyline from Java and hands the managed result back as a new local JNI
		/// reference.
		/// </summary>
		static IntPtr n_AddPolyline_Lcom_amap_api_maps_model_PolylineOptions_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Amap.Api.Maps.Model.PolylineOptions? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.PolylineOptions> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.AddPolyline (p0));
			return __ret;
		}
		#pragma warning restore 0169

		/// <summary>
		/// Creates a polyline from the given options and wraps the Java result. A null options
		/// argument goes to Java as a zero handle.
		/// </summary>
		public unsafe global::Com.Amap.Api.Maps.Model.Polyline AddPolyline (global::Com.Amap.Api.Maps.Model.PolylineOptions p0)
		{
			if (id_addPolyline_Lcom_amap_api_maps_model_PolylineOptions_ == IntPtr.Zero)
				id_addPolyline_Lcom_amap_api_maps_model_PolylineOptions_ = JNIEnv.GetMethodID (class_ref, "addPolyline", "(Lcom/amap/api/maps/model/PolylineOptions;)Lcom/amap/api/maps/model/Polyline;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// The returned wrapper owns the local reference it received. A zero return from Java
			// still comes back as null.
			global::Com.Amap.Api.Maps.Model.Polyline __ret = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.Polyline> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_addPolyline_Lcom_amap_api_maps_model_PolylineOptions_, __args), JniHandleOwnership.TransferLocalRef)!;
			return __ret;
		}
		#pragma warning disable 0169
		/// <summary>
		/// Delegate getter for Java calls to addText. It is the last handler in this class and
		/// follows the same lazy caching.
		/// </summary>
		static Delegate GetAddText_Lcom_amap_api_maps_model_TextOptions_Handler ()
		{
			if (cb_addText_Lcom_amap_api_maps_model_TextOptions_ == null)
				cb_addText_Lcom_amap_api_maps_model_TextOptions_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_AddText_Lcom_amap_api_maps_model_TextOptions_);
			return cb_addText_Lcom_amap_api_maps_model_TextOptions_;
		}

		/// <summary>
		/// Forwards addText from Java. The managed Text result goes back to Java as a new local
		/// reference, and null goes back as zero.
		/// </summary>
		static IntPtr n_AddText_Lcom_amap_api_maps_model_TextOptions_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Amap.Api.Maps.Model.TextOptions? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.TextOptions> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.AddText (p0));
			return __ret;
		}
		#pragma warning restore 0169

		/// <summary>
		/// Adds a text object to the Java map from the given options and returns the managed Text
		/// wrapper.
		/// </summary>
		public unsafe global::Com.Amap.Api.Maps.Model.Text AddText (global::Com.Amap.Api.Maps.Model.TextOptions p0)
		{
			if (id_addText_Lcom_amap_api_maps_model_TextOptions_ == IntPtr.Zero)
				id_addText_Lcom_amap_api_maps_model_TextOptions_ = JNIEnv.GetMethodID (class_ref, "addText", "(Lcom/amap/api/maps/model/TextOptions;)Lcom/amap/api/maps/model/Text;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// TransferLocalRef again makes the wrapper the owner of the returned local reference,
			// so it must not be deleted separately.
			global::Com.Amap.Api.Maps.Model.Text __ret = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.Text> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_addText_Lcom_amap_api_maps_model_TextOptions_, __args), JniHandleOwnership.TransferLocalRef)!;
			return __ret;
		}
	}
}
