/*
 * Lets managed code and Java call each other through the Java interface IAMap for removing map
 * listeners, clearing the cache, rendering, resetting zoom limits and render time, and toggling 3D
 * buildings. Each Java method follows the same three-part scheme. A static delegate field is
 * filled once by a Get…Handler method. A static n_ callback turns raw JNI handles back into
 * managed objects and forwards them to the managed IAMap implementation. An instance method
 * resolves and caches a JNI method ID on first use, then calls the Java method on this object's
 * Handle. Method IDs are cached per instance, while callback delegates live in static fields
 * shared by all instances.
 */
using System;
using Android.Runtime;

namespace Com.Renlera.Amap.Mapcore.Interfaces {
    // Metadata.xml XPath interface reference: path="/api/package[@name='com.renlera.amap.mapcore.interfaces']/interface[@name='IAMap']"
    internal partial class IAMapInvoker : Java.Lang.Object, IAMap {

        /// <summary>
        /// Delegate for the Java-to-managed path of removeOnMapClickListener. It stays null until
        /// the getter below first runs, and no code in this class clears it afterwards, so the one
        /// delegate stays reachable through this static field.
        /// </summary>
        static Delegate? cb_removeOnMapClickListener_Lcom_amap_api_maps_AMap_OnMapClickListener_;
#pragma warning disable 0169
        /// <summary>
        /// Wraps n_RemoveOnMapClickListener… on the first call and returns the cached wrapper on
        /// every later call. The cast picks the delegate type, which must match the callback's
        /// three-parameter list or the code does not compile.
        /// </summary>
        static Delegate GetRemoveOnMapClickListener_Lcom_amap_api_maps_AMap_OnMapClickListener_Handler ()
        {
            if (cb_removeOnMapClickListener_Lcom_amap_api_maps_AMap_OnMapClickListener_ == null)
                cb_removeOnMapClickListener_Lcom_amap_api_maps_AMap_OnMapClickListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_RemoveOnMapClickListener_Lcom_amap_api_maps_AMap_OnMapClickListener_);
            return cb_removeOnMapClickListener_Lcom_amap_api_maps_AMap_OnMapClickListener_;
        }

        /// <summary>
        /// Runs when Java invokes removeOnMapClickListener on an object backed by a managed
        /// implementation. jnienv is the JNI environment, native__this the Java receiver and
        /// native_p0 the listener argument.
        /// </summary>
        static void n_RemoveOnMapClickListener_Lcom_amap_api_maps_AMap_OnMapClickListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            // DoNotTransfer leaves ownership of the incoming JNI reference with the caller, so
            // nothing here releases it. The null-forgiving operator assumes the receiver always
            // maps to a managed IAMap.
            global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // The listener is typed as nullable and is passed on to the managed method without any
            // check.
            global::Com.Amap.Api.Maps.AMap.IOnMapClickListener? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.AMap.IOnMapClickListener> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.RemoveOnMapClickListener (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Per-instance cache of the JNI method ID. IntPtr.Zero means it has not been looked up
        /// yet, so the lookup happens at most once per instance on the normal path.
        /// </summary>
        IntPtr id_removeOnMapClickListener_Lcom_amap_api_maps_AMap_OnMapClickListener_;
        /// <summary>
        /// Managed-to-Java direction: hands the listener to removeOnMapClickListener on the wrapped
        /// Java object.
        /// </summary>
        public unsafe void RemoveOnMapClickListener (global::Com.Amap.Api.Maps.AMap.IOnMapClickListener? p0)
        {
            // The JNI descriptor (Lcom/amap/api/maps/AMap$OnMapClickListener;)V means one
            // reference parameter of the nested type OnMapClickListener and a void return. It must
            // match the Java declaration exactly for the lookup against class_ref to resolve.
            if (id_removeOnMapClickListener_Lcom_amap_api_maps_AMap_OnMapClickListener_ == IntPtr.Zero)
                id_removeOnMapClickListener_Lcom_amap_api_maps_AMap_OnMapClickListener_ = JNIEnv.GetMethodID (class_ref, "removeOnMapClickListener", "(Lcom/amap/api/maps/AMap$OnMapClickListener;)V");
            // One-slot argument array on the stack, valid only until this method returns, which is
            // why the method is unsafe. CallVoidMethod reads it during the call.
            JValue* __args = stackalloc JValue [1];
            // A null listener becomes a null Java reference, IntPtr.Zero. Otherwise the cast to
            // Java.Lang.Object yields its JNI handle, so a non-null listener that is not a
            // Java.Lang.Object throws InvalidCastException here.
            __args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
            // Invokes the Java method on this instance's own Handle with the cached ID and the
            // one-element argument block.
            JNIEnv.CallVoidMethod (Handle, id_removeOnMapClickListener_Lcom_amap_api_maps_AMap_OnMapClickListener_, __args);
        }

        /// <summary>
        /// Static delegate for the Java-to-managed path of removeOnMapLoadedListener, created
        /// lazily and kept for reuse.
        /// </summary>
        static Delegate? cb_removeOnMapLoadedListener_Lcom_amap_api_maps_AMap_OnMapLoadedListener_;
#pragma warning disable 0169
        /// <summary>
        /// Same lazy-once pattern as the click-listener getter: the first call builds the wrapper,
        /// and every later call returns that same instance.
        /// </summary>
        static Delegate GetRemoveOnMapLoadedListener_Lcom_amap_api_maps_AMap_OnMapLoadedListener_Handler ()
        {
            if (cb_removeOnMapLoadedListener_Lcom_amap_api_maps_AMap_OnMapLoadedListener_ == null)
                cb_removeOnMapLoadedListener_Lcom_amap_api_maps_AMap_OnMapLoadedListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_RemoveOnMapLoadedListener_Lcom_amap_api_maps_AMap_OnMapLoadedListener_);
            return cb_removeOnMapLoadedListener_Lcom_amap_api_maps_AMap_OnMapLoadedListener_;
        }

        /// <summary>
        /// Turns the Java receiver and OnMapLoadedListener handle into managed objects and forwards
        /// them to the managed IAMap.
        /// </summary>
        static void n_RemoveOnMapLoadedListener_Lcom_amap_api_maps_AMap_OnMapLoadedListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // A zero handle for native_p0 is still forwarded. The nullable type leaves it to the
            // managed implementation to handle a missing listener.
            global::Com.Amap.Api.Maps.AMap.IOnMapLoadedListener? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.AMap.IOnMapLoadedListener> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.RemoveOnMapLoadedListener (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for removeOnMapLoadedListener, kept separate from the other IDs because each
        /// JNI method ID belongs to one name and signature.
        /// </summary>
        IntPtr id_removeOnMapLoadedListener_Lcom_amap_api_maps_AMap_OnMapLoadedListener_;
        public unsafe void RemoveOnMapLoadedListener (global::Com.Amap.Api.Maps.AMap.IOnMapLoadedListener? p0)
        {
            // Resolved only while the field is still IntPtr.Zero. The descriptor names
            // AMap$OnMapLoadedListener as the single argument and void as the result.
            if (id_removeOnMapLoadedListener_Lcom_amap_api_maps_AMap_OnMapLoadedListener_ == IntPtr.Zero)
                id_removeOnMapLoadedListener_Lcom_amap_api_maps_AMap_OnMapLoadedListener_ = JNIEnv.GetMethodID (class_ref, "removeOnMapLoadedListener", "(Lcom/amap/api/maps/AMap$OnMapLoadedListener;)V");
            JValue* __args = stackalloc JValue [1];
            // Same null-to-IntPtr.Zero mapping as the other listener methods. A non-null listener
            // must derive from Java.Lang.Object for the cast to succeed.
            __args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
            JNIEnv.CallVoidMethod (Handle, id_removeOnMapLoadedListener_Lcom_amap_api_maps_AMap_OnMapLoadedListener_, __args);
        }

        /// <summary>
        /// Cached delegate for the Java-to-managed removeOnMapLongClickListener callback.
        /// </summary>
        static Delegate? cb_removeOnMapLongClickListener_Lcom_amap_api_maps_AMap_OnMapLongClickListener_;
#pragma warning disable 0169
        /// <summary>
        /// Builds the delegate from n_RemoveOnMapLongClickListener… once, then returns the stored
        /// one.
        /// </summary>
        static Delegate GetRemoveOnMapLongClickListener_Lcom_amap_api_maps_AMap_OnMapLongClickListener_Handler ()
        {
            if (cb_removeOnMapLongClickListener_Lcom_amap_api_maps_AMap_OnMapLongClickListener_ == null)
                cb_removeOnMapLongClickListener_Lcom_amap_api_maps_AMap_OnMapLongClickListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_RemoveOnMapLongClickListener_Lcom_amap_api_maps_AMap_OnMapLongClickListener_);
            return cb_removeOnMapLongClickListener_Lcom_amap_api_maps_AMap_OnMapLongClickListener_;
        }

        /// <summary>
        /// Entry point from Java for removeOnMapLongClickListener. It looks up the managed receiver
        /// and the long-click listener, then calls the managed method.
        /// </summary>
        static void n_RemoveOnMapLongClickListener_Lcom_amap_api_maps_AMap_OnMapLongClickListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Com.Amap.Api.Maps.AMap.IOnMapLongClickListener? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.AMap.IOnMapLongClickListener> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.RemoveOnMapLongClickListener (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Per-instance JNI method ID for removeOnMapLongClickListener, zero until first use.
        /// </summary>
        IntPtr id_removeOnMapLongClickListener_Lcom_amap_api_maps_AMap_OnMapLongClickListener_;
        public unsafe void RemoveOnMapLongClickListener (global::Com.Amap.Api.Maps.AMap.IOnMapLongClickListener? p0)
        {
            // The lookup is skipped once the ID is non-zero. A wrong descriptor would stop this
            // lookup from finding the Java method.
            if (id_removeOnMapLongClickListener_Lcom_amap_api_maps_AMap_OnMapLongClickListener_ == IntPtr.Zero)
                id_removeOnMapLongClickListener_Lcom_amap_api_maps_AMap_OnMapLongClickListener_ = JNIEnv.GetMethodID (class_ref, "removeOnMapLongClickListener", "(Lcom/amap/api/maps/AMap$OnMapLongClickListener;)V");
            JValue* __args = stackalloc JValue [1];
            // Passes either IntPtr.Zero or the listener's JNI handle, with no reference ownership
            // changed by this code.
            __args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
            JNIEnv.CallVoidMethod (Handle, id_removeOnMapLongClickListener_Lcom_amap_api_maps_AMap_OnMapLongClickListener_, __args);
        }

        /// <summary>
        /// Static delegate slot for the removeOnMapTouchListener callback from Java.
        /// </summary>
        static Delegate? cb_removeOnMapTouchListener_Lcom_amap_api_maps_AMap_OnMapTouchListener_;
#pragma warning disable 0169
        /// <summary>
        /// Lazily creates and then reuses the wrapper around n_RemoveOnMapTouchListener….
        /// </summary>
        static Delegate GetRemoveOnMapTouchListener_Lcom_amap_api_maps_AMap_OnMapTouchListener_Handler ()
        {
            if (cb_removeOnMapTouchListener_Lcom_amap_api_maps_AMap_OnMapTouchListener_ == null)
                cb_removeOnMapTouchListener_Lcom_amap_api_maps_AMap_OnMapTouchListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_RemoveOnMapTouchListener_Lcom_amap_api_maps_AMap_OnMapTouchListener_);
            return cb_removeOnMapTouchListener_Lcom_amap_api_maps_AMap_OnMapTouchListener_;
        }

        /// <summary>
        /// Java-side calls to removeOnMapTouchListener arrive here. Both handles are looked up
        /// without taking ownership before the managed method runs.
        /// </summary>
        static void n_RemoveOnMapTouchListener_Lcom_amap_api_maps_AMap_OnMapTouchListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Com.Amap.Api.Maps.AMap.IOnMapTouchListener? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.AMap.IOnMapTouchListener> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.RemoveOnMapTouchListener (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached method ID for removeOnMapTouchListener on this instance.
        /// </summary>
        IntPtr id_removeOnMapTouchListener_Lcom_amap_api_maps_AMap_OnMapTouchListener_;
        public unsafe void RemoveOnMapTouchListener (global::Com.Amap.Api.Maps.AMap.IOnMapTouchListener? p0)
        {
            // Descriptor (Lcom/amap/api/maps/AMap$OnMapTouchListener;)V: one touch-listener
            // reference in, nothing returned.
            if (id_removeOnMapTouchListener_Lcom_amap_api_maps_AMap_OnMapTouchListener_ == IntPtr.Zero)
                id_removeOnMapTouchListener_Lcom_amap_api_maps_AMap_OnMapTouchListener_ = JNIEnv.GetMethodID (class_ref, "removeOnMapTouchListener", "(Lcom/amap/api/maps/AMap$OnMapTouchListener;)V");
            JValue* __args = stackalloc JValue [1];
            // A null touch listener is sent to Java as a null reference rather than skipped.
            __args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
            JNIEnv.CallVoidMethod (Handle, id_removeOnMapTouchListener_Lcom_amap_api_maps_AMap_OnMapTouchListener_, __args);
        }

        /// <summary>
        /// Delegate cache for the Java-to-managed removeOnMarkerClickListener path.
        /// </summary>
        static Delegate? cb_removeOnMarkerClickListener_Lcom_amap_api_maps_AMap_OnMarkerClickListener_;
#pragma warning disable 0169
        /// <summary>
        /// The first call creates the wrapper, and later calls return the same object, so only one
        /// delegate exists per process for this method.
        /// </summary>
        static Delegate GetRemoveOnMarkerClickListener_Lcom_amap_api_maps_AMap_OnMarkerClickListener_Handler ()
        {
            if (cb_removeOnMarkerClickListener_Lcom_amap_api_maps_AMap_OnMarkerClickListener_ == null)
                cb_removeOnMarkerClickListener_Lcom_amap_api_maps_AMap_OnMarkerClickListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_RemoveOnMarkerClickListener_Lcom_amap_api_maps_AMap_OnMarkerClickListener_);
            return cb_removeOnMarkerClickListener_Lcom_amap_api_maps_AMap_OnMarkerClickListener_;
        }

        /// <summary>
        /// Maps the Java receiver and OnMarkerClickListener handle to managed objects and calls
        /// RemoveOnMarkerClickListener on the managed implementation.
        /// </summary>
        static void n_RemoveOnMarkerClickListener_Lcom_amap_api_maps_AMap_OnMarkerClickListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Com.Amap.Api.Maps.AMap.IOnMarkerClickListener? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.AMap.IOnMarkerClickListener> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.RemoveOnMarkerClickListener (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for removeOnMarkerClickListener, looked up lazily against class_ref.
        /// </summary>
        IntPtr id_removeOnMarkerClickListener_Lcom_amap_api_maps_AMap_OnMarkerClickListener_;
        public unsafe void RemoveOnMarkerClickListener (global::Com.Amap.Api.Maps.AMap.IOnMarkerClickListener? p0)
        {
            // The JNI signature names AMap$OnMarkerClickListener. The $ marks a nested Java type
            // inside AMap.
            if (id_removeOnMarkerClickListener_Lcom_amap_api_maps_AMap_OnMarkerClickListener_ == IntPtr.Zero)
                id_removeOnMarkerClickListener_Lcom_amap_api_maps_AMap_OnMarkerClickListener_ = JNIEnv.GetMethodID (class_ref, "removeOnMarkerClickListener", "(Lcom/amap/api/maps/AMap$OnMarkerClickListener;)V");
            JValue* __args = stackalloc JValue [1];
            // The listener's handle goes in the single stack slot. Null is encoded as IntPtr.Zero.
            __args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
            JNIEnv.CallVoidMethod (Handle, id_removeOnMarkerClickListener_Lcom_amap_api_maps_AMap_OnMarkerClickListener_, __args);
        }

        /// <summary>
        /// Delegate for the removeOnMarkerDragListener callback, shared across all instances
        /// through this static field.
        /// </summary>
        static Delegate? cb_removeOnMarkerDragListener_Lcom_amap_api_maps_AMap_OnMarkerDragListener_;
#pragma warning disable 0169
        /// <summary>
        /// Returns the one cached wrapper for n_RemoveOnMarkerDragListener…, creating it only while
        /// the field is null.
        /// </summary>
        static Delegate GetRemoveOnMarkerDragListener_Lcom_amap_api_maps_AMap_OnMarkerDragListener_Handler ()
        {
            if (cb_removeOnMarkerDragListener_Lcom_amap_api_maps_AMap_OnMarkerDragListener_ == null)
                cb_removeOnMarkerDragListener_Lcom_amap_api_maps_AMap_OnMarkerDragListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_RemoveOnMarkerDragListener_Lcom_amap_api_maps_AMap_OnMarkerDragListener_);
            return cb_removeOnMarkerDragListener_Lcom_amap_api_maps_AMap_OnMarkerDragListener_;
        }

        /// <summary>
        /// Receives removeOnMarkerDragListener from Java and forwards the drag listener, possibly
        /// null, to the managed method.
        /// </summary>
        static void n_RemoveOnMarkerDragListener_Lcom_amap_api_maps_AMap_OnMarkerDragListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Com.Amap.Api.Maps.AMap.IOnMarkerDragListener? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.AMap.IOnMarkerDragListener> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.RemoveOnMarkerDragListener (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Per-instance method ID for removeOnMarkerDragListener.
        /// </summary>
        IntPtr id_removeOnMarkerDragListener_Lcom_amap_api_maps_AMap_OnMarkerDragListener_;
        public unsafe void RemoveOnMarkerDragListener (global::Com.Amap.Api.Maps.AMap.IOnMarkerDragListener? p0)
        {
            // Looked up once with descriptor (Lcom/amap/api/maps/AMap$OnMarkerDragListener;)V.
            if (id_removeOnMarkerDragListener_Lcom_amap_api_maps_AMap_OnMarkerDragListener_ == IntPtr.Zero)
                id_removeOnMarkerDragListener_Lcom_amap_api_maps_AMap_OnMarkerDragListener_ = JNIEnv.GetMethodID (class_ref, "removeOnMarkerDragListener", "(Lcom/amap/api/maps/AMap$OnMarkerDragListener;)V");
            JValue* __args = stackalloc JValue [1];
            // A non-null drag listener must be a Java.Lang.Object so that its Handle can be read.
            __args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
            JNIEnv.CallVoidMethod (Handle, id_removeOnMarkerDragListener_Lcom_amap_api_maps_AMap_OnMarkerDragListener_, __args);
        }

        /// <summary>
        /// Static delegate for the removeOnMyLocationChangeListener callback path.
        /// </summary>
        static Delegate? cb_removeOnMyLocationChangeListener_Lcom_amap_api_maps_AMap_OnMyLocationChangeListener_;
#pragma warning disable 0169
        /// <summary>
        /// Same create-once, return-cached pattern as the other handler getters.
        /// </summary>
        static Delegate GetRemoveOnMyLocationChangeListener_Lcom_amap_api_maps_AMap_OnMyLocationChangeListener_Handler ()
        {
            if (cb_removeOnMyLocationChangeListener_Lcom_amap_api_maps_AMap_OnMyLocationChangeListener_ == null)
                cb_removeOnMyLocationChangeListener_Lcom_amap_api_maps_AMap_OnMyLocationChangeListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_RemoveOnMyLocationChangeListener_Lcom_amap_api_maps_AMap_OnMyLocationChangeListener_);
            return cb_removeOnMyLocationChangeListener_Lcom_amap_api_maps_AMap_OnMyLocationChangeListener_;
        }

        /// <summary>
        /// Invoked from Java for removeOnMyLocationChangeListener. It resolves both handles with
        /// DoNotTransfer and forwards them.
        /// </summary>
        static void n_RemoveOnMyLocationChangeListener_Lcom_amap_api_maps_AMap_OnMyLocationChangeListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Com.Amap.Api.Maps.AMap.IOnMyLocationChangeListener? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.AMap.IOnMyLocationChangeListener> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.RemoveOnMyLocationChangeListener (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached JNI method ID for removeOnMyLocationChangeListener.
        /// </summary>
        IntPtr id_removeOnMyLocationChangeListener_Lcom_amap_api_maps_AMap_OnMyLocationChangeListener_;
        public unsafe void RemoveOnMyLocationChangeListener (global::Com.Amap.Api.Maps.AMap.IOnMyLocationChangeListener? p0)
        {
            // The descriptor takes one AMap$OnMyLocationChangeListener reference and returns void.
            if (id_removeOnMyLocationChangeListener_Lcom_amap_api_maps_AMap_OnMyLocationChangeListener_ == IntPtr.Zero)
                id_removeOnMyLocationChangeListener_Lcom_amap_api_maps_AMap_OnMyLocationChangeListener_ = JNIEnv.GetMethodID (class_ref, "removeOnMyLocationChangeListener", "(Lcom/amap/api/maps/AMap$OnMyLocationChangeListener;)V");
            JValue* __args = stackalloc JValue [1];
            // The argument is either a null reference or the location-change listener's JNI
            // handle.
            __args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
            JNIEnv.CallVoidMethod (Handle, id_removeOnMyLocationChangeListener_Lcom_amap_api_maps_AMap_OnMyLocationChangeListener_, __args);
        }

        /// <summary>
        /// Delegate slot for the removeOnPOIClickListener callback from Java.
        /// </summary>
        static Delegate? cb_removeOnPOIClickListener_Lcom_amap_api_maps_AMap_OnPOIClickListener_;
#pragma warning disable 0169
        /// <summary>
        /// Wraps n_RemoveOnPOIClickListener… on first request and reuses that wrapper afterwards.
        /// </summary>
        static Delegate GetRemoveOnPOIClickListener_Lcom_amap_api_maps_AMap_OnPOIClickListener_Handler ()
        {
            if (cb_removeOnPOIClickListener_Lcom_amap_api_maps_AMap_OnPOIClickListener_ == null)
                cb_removeOnPOIClickListener_Lcom_amap_api_maps_AMap_OnPOIClickListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_RemoveOnPOIClickListener_Lcom_amap_api_maps_AMap_OnPOIClickListener_);
            return cb_removeOnPOIClickListener_Lcom_amap_api_maps_AMap_OnPOIClickListener_;
        }

        /// <summary>
        /// Java-to-managed bridge for removeOnPOIClickListener, forwarding the looked-up POI
        /// listener to the managed IAMap.
        /// </summary>
        static void n_RemoveOnPOIClickListener_Lcom_amap_api_maps_AMap_OnPOIClickListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Com.Amap.Api.Maps.AMap.IOnPOIClickListener? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.AMap.IOnPOIClickListener> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.RemoveOnPOIClickListener (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for removeOnPOIClickListener, zero until this instance first calls it.
        /// </summary>
        IntPtr id_removeOnPOIClickListener_Lcom_amap_api_maps_AMap_OnPOIClickListener_;
        public unsafe void RemoveOnPOIClickListener (global::Com.Amap.Api.Maps.AMap.IOnPOIClickListener? p0)
        {
            // The descriptor spells the Java type as AMap$OnPOIClickListener, nested inside AMap.
            if (id_removeOnPOIClickListener_Lcom_amap_api_maps_AMap_OnPOIClickListener_ == IntPtr.Zero)
                id_removeOnPOIClickListener_Lcom_amap_api_maps_AMap_OnPOIClickListener_ = JNIEnv.GetMethodID (class_ref, "removeOnPOIClickListener", "(Lcom/amap/api/maps/AMap$OnPOIClickListener;)V");
            JValue* __args = stackalloc JValue [1];
            // Null maps to IntPtr.Zero. Otherwise the POI listener's Handle is passed.
            __args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
            JNIEnv.CallVoidMethod (Handle, id_removeOnPOIClickListener_Lcom_amap_api_maps_AMap_OnPOIClickListener_, __args);
        }

        /// <summary>
        /// Cached delegate for the removeOnPolylineClickListener callback.
        /// </summary>
        static Delegate? cb_removeOnPolylineClickListener_Lcom_amap_api_maps_AMap_OnPolylineClickListener_;
#pragma warning disable 0169
        /// <summary>
        /// Lazily builds the delegate around n_RemoveOnPolylineClickListener… and returns the
        /// stored instance on later calls.
        /// </summary>
        static Delegate GetRemoveOnPolylineClickListener_Lcom_amap_api_maps_AMap_OnPolylineClickListener_Handler ()
        {
            if (cb_removeOnPolylineClickListener_Lcom_amap_api_maps_AMap_OnPolylineClickListener_ == null)
                cb_removeOnPolylineClickListener_Lcom_amap_api_maps_AMap_OnPolylineClickListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_RemoveOnPolylineClickListener_Lcom_amap_api_maps_AMap_OnPolylineClickListener_);
            return cb_removeOnPolylineClickListener_Lcom_amap_api_maps_AMap_OnPolylineClickListener_;
        }

        /// <summary>
        /// Handles removeOnPolylineClickListener coming from Java. It converts the receiver and
        /// polyline listener, then calls the managed method.
        /// </summary>
        static void n_RemoveOnPolylineClickListener_Lcom_amap_api_maps_AMap_OnPolylineClickListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Com.Amap.Api.Maps.AMap.IOnPolylineClickListener? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.AMap.IOnPolylineClickListener> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.RemoveOnPolylineClickListener (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Per-instance method ID for removeOnPolylineClickListener.
        /// </summary>
        IntPtr id_removeOnPolylineClickListener_Lcom_amap_api_maps_AMap_OnPolylineClickListener_;
        public unsafe void RemoveOnPolylineClickListener (global::Com.Amap.Api.Maps.AMap.IOnPolylineClickListener? p0)
        {
            // Looked up with (Lcom/amap/api/maps/AMap$OnPolylineClickListener;)V only while still
            // IntPtr.Zero.
            if (id_removeOnPolylineClickListener_Lcom_amap_api_maps_AMap_OnPolylineClickListener_ == IntPtr.Zero)
                id_removeOnPolylineClickListener_Lcom_amap_api_maps_AMap_OnPolylineClickListener_ = JNIEnv.GetMethodID (class_ref, "removeOnPolylineClickListener", "(Lcom/amap/api/maps/AMap$OnPolylineClickListener;)V");
            JValue* __args = stackalloc JValue [1];
            // The polyline listener's JNI handle, or IntPtr.Zero for null, fills the single
            // argument slot.
            __args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
            JNIEnv.CallVoidMethod (Handle, id_removeOnPolylineClickListener_Lcom_amap_api_maps_AMap_OnPolylineClickListener_, __args);
        }

        /// <summary>
        /// Delegate for the no-argument removecache callback. It is a separate field from the
        /// listener overload below because the two callbacks have different parameter lists.
        /// </summary>
        static Delegate? cb_removecache;
#pragma warning disable 0169
        /// <summary>
        /// Creates the wrapper for n_Removecache once. The cast uses a delegate type matching its
        /// two-parameter list, with no argument slot.
        /// </summary>
        static Delegate GetRemovecacheHandler ()
        {
            if (cb_removecache == null)
                cb_removecache = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Removecache);
            return cb_removecache;
        }

        /// <summary>
        /// Java-to-managed path for the no-argument removecache. Only the receiver handle needs
        /// converting before the managed call.
        /// </summary>
        static void n_Removecache (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.Removecache ();
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for the ()V overload of removecache. It cannot be shared with the listener
        /// overload, because a JNI method ID identifies one name plus one signature.
        /// </summary>
        IntPtr id_removecache;
        public void Removecache ()
        {
            // The descriptor ()V selects the overload with no parameters and a void return.
            if (id_removecache == IntPtr.Zero)
                id_removecache = JNIEnv.GetMethodID (class_ref, "removecache", "()V");
            // No argument array is needed, so this uses the argument-free CallVoidMethod form and
            // the method is not marked unsafe.
            JNIEnv.CallVoidMethod (Handle, id_removecache);
        }

        /// <summary>
        /// Delegate for the removecache overload that takes an OnCacheRemoveListener.
        /// </summary>
        static Delegate? cb_removecache_Lcom_amap_api_maps_AMap_OnCacheRemoveListener_;
#pragma warning disable 0169
        /// <summary>
        /// Builds the wrapper for the listener overload once and returns it afterwards. It is kept
        /// apart from cb_removecache so each overload has its own callback.
        /// </summary>
        static Delegate GetRemovecache_Lcom_amap_api_maps_AMap_OnCacheRemoveListener_Handler ()
        {
            if (cb_removecache_Lcom_amap_api_maps_AMap_OnCacheRemoveListener_ == null)
                cb_removecache_Lcom_amap_api_maps_AMap_OnCacheRemoveListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Removecache_Lcom_amap_api_maps_AMap_OnCacheRemoveListener_);
            return cb_removecache_Lcom_amap_api_maps_AMap_OnCacheRemoveListener_;
        }

        /// <summary>
        /// Called from Java for removecache(listener). It converts the receiver and cache-remove
        /// listener, then calls the managed Removecache overload that takes a listener.
        /// </summary>
        static void n_Removecache_Lcom_amap_api_maps_AMap_OnCacheRemoveListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Com.Amap.Api.Maps.AMap.IOnCacheRemoveListener? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.AMap.IOnCacheRemoveListener> (native_p0, JniHandleOwnership.DoNotTransfer);
            // Overload resolution picks Removecache(IOnCacheRemoveListener?) because p0 has that
            // type, even when its value is null.
            __this.Removecache (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for the listener overload of removecache, cached separately from
        /// id_removecache.
        /// </summary>
        IntPtr id_removecache_Lcom_amap_api_maps_AMap_OnCacheRemoveListener_;
        public unsafe void Removecache (global::Com.Amap.Api.Maps.AMap.IOnCacheRemoveListener? p0)
        {
            // The descriptor (Lcom/amap/api/maps/AMap$OnCacheRemoveListener;)V distinguishes this
            // overload from ()V on the same Java name.
            if (id_removecache_Lcom_amap_api_maps_AMap_OnCacheRemoveListener_ == IntPtr.Zero)
                id_removecache_Lcom_amap_api_maps_AMap_OnCacheRemoveListener_ = JNIEnv.GetMethodID (class_ref, "removecache", "(Lcom/amap/api/maps/AMap$OnCacheRemoveListener;)V");
            JValue* __args = stackalloc JValue [1];
            // A null listener is still sent, as IntPtr.Zero, so Java receives the one-argument
            // overload rather than the no-argument one.
            __args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
            JNIEnv.CallVoidMethod (Handle, id_removecache_Lcom_amap_api_maps_AMap_OnCacheRemoveListener_, __args);
        }

        /// <summary>
        /// Delegate for the renderSurface callback, whose argument is an OpenGL ES GL10 object.
        /// </summary>
        static Delegate? cb_renderSurface_Ljavax_microedition_khronos_opengles_GL10_;
#pragma warning disable 0169
        /// <summary>
        /// Lazily wraps n_RenderSurface… and returns the same delegate on every later call.
        /// </summary>
        static Delegate GetRenderSurface_Ljavax_microedition_khronos_opengles_GL10_Handler ()
        {
            if (cb_renderSurface_Ljavax_microedition_khronos_opengles_GL10_ == null)
                cb_renderSurface_Ljavax_microedition_khronos_opengles_GL10_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_RenderSurface_Ljavax_microedition_khronos_opengles_GL10_);
            return cb_renderSurface_Ljavax_microedition_khronos_opengles_GL10_;
        }

        /// <summary>
        /// Receives renderSurface from Java and looks up the GL10 handle as a managed IGL10 before
        /// calling RenderSurface.
        /// </summary>
        static void n_RenderSurface_Ljavax_microedition_khronos_opengles_GL10_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Javax.Microedition.Khronos.Opengles.IGL10? p0 = global::Java.Lang.Object.GetObject<global::Javax.Microedition.Khronos.Opengles.IGL10> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.RenderSurface (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Per-instance method ID for renderSurface.
        /// </summary>
        IntPtr id_renderSurface_Ljavax_microedition_khronos_opengles_GL10_;
        public unsafe void RenderSurface (global::Javax.Microedition.Khronos.Opengles.IGL10? p0)
        {
            // The descriptor refers to javax/microedition/khronos/opengles/GL10, a top-level
            // interface, so there is no $ in the name.
            if (id_renderSurface_Ljavax_microedition_khronos_opengles_GL10_ == IntPtr.Zero)
                id_renderSurface_Ljavax_microedition_khronos_opengles_GL10_ = JNIEnv.GetMethodID (class_ref, "renderSurface", "(Ljavax/microedition/khronos/opengles/GL10;)V");
            JValue* __args = stackalloc JValue [1];
            // The GL10 object is marshalled like the listeners: IntPtr.Zero for null, otherwise
            // its Handle, which requires a Java.Lang.Object.
            __args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
            JNIEnv.CallVoidMethod (Handle, id_renderSurface_Ljavax_microedition_khronos_opengles_GL10_, __args);
        }

        /// <summary>
        /// Delegate for the no-argument requestRender callback.
        /// </summary>
        static Delegate? cb_requestRender;
#pragma warning disable 0169
        /// <summary>
        /// Creates the requestRender wrapper once and then returns the cached one.
        /// </summary>
        static Delegate GetRequestRenderHandler ()
        {
            if (cb_requestRender == null)
                cb_requestRender = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_RequestRender);
            return cb_requestRender;
        }

        /// <summary>
        /// Java-to-managed path for requestRender. It resolves the receiver and calls RequestRender
        /// with no arguments.
        /// </summary>
        static void n_RequestRender (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.RequestRender ();
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached method ID for requestRender.
        /// </summary>
        IntPtr id_requestRender;
        public void RequestRender ()
        {
            // ()V: no parameters and no result, so the call after this lookup passes no argument
            // block.
            if (id_requestRender == IntPtr.Zero)
                id_requestRender = JNIEnv.GetMethodID (class_ref, "requestRender", "()V");
            JNIEnv.CallVoidMethod (Handle, id_requestRender);
        }

        /// <summary>
        /// Delegate for the resetMinMaxZoomPreference callback.
        /// </summary>
        static Delegate? cb_resetMinMaxZoomPreference;
#pragma warning disable 0169
        /// <summary>
        /// Same lazy-once creation used by every handler getter in this class.
        /// </summary>
        static Delegate GetResetMinMaxZoomPreferenceHandler ()
        {
            if (cb_resetMinMaxZoomPreference == null)
                cb_resetMinMaxZoomPreference = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_ResetMinMaxZoomPreference);
            return cb_resetMinMaxZoomPreference;
        }

        /// <summary>
        /// Forwards a Java resetMinMaxZoomPreference call to the managed implementation.
        /// </summary>
        static void n_ResetMinMaxZoomPreference (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.ResetMinMaxZoomPreference ();
        }
#pragma warning restore 0169

        /// <summary>
        /// Per-instance method ID for resetMinMaxZoomPreference.
        /// </summary>
        IntPtr id_resetMinMaxZoomPreference;
        public void ResetMinMaxZoomPreference ()
        {
            // Resolved once per instance with descriptor ()V.
            if (id_resetMinMaxZoomPreference == IntPtr.Zero)
                id_resetMinMaxZoomPreference = JNIEnv.GetMethodID (class_ref, "resetMinMaxZoomPreference", "()V");
            JNIEnv.CallVoidMethod (Handle, id_resetMinMaxZoomPreference);
        }

        /// <summary>
        /// Delegate for the resetRenderTime callback from Java.
        /// </summary>
        static Delegate? cb_resetRenderTime;
#pragma warning disable 0169
        /// <summary>
        /// Returns the single cached wrapper for n_ResetRenderTime, creating it on first request.
        /// </summary>
        static Delegate GetResetRenderTimeHandler ()
        {
            if (cb_resetRenderTime == null)
                cb_resetRenderTime = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_ResetRenderTime);
            return cb_resetRenderTime;
        }

        /// <summary>
        /// Java-to-managed bridge for resetRenderTime. It resolves only the receiver handle, since
        /// there are no arguments.
        /// </summary>
        static void n_ResetRenderTime (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.ResetRenderTime ();
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached method ID for resetRenderTime.
        /// </summary>
        IntPtr id_resetRenderTime;
        public void ResetRenderTime ()
        {
            // Looked up while still IntPtr.Zero. The argument-free CallVoidMethod form follows.
            if (id_resetRenderTime == IntPtr.Zero)
                id_resetRenderTime = JNIEnv.GetMethodID (class_ref, "resetRenderTime", "()V");
            JNIEnv.CallVoidMethod (Handle, id_resetRenderTime);
        }

        /// <summary>
        /// Delegate for set3DBuildingEnabled. Its one argument is a Java boolean, not an object
        /// reference.
        /// </summary>
        static Delegate? cb_set3DBuildingEnabled_Z;
#pragma warning disable 0169
        /// <summary>
        /// The cast uses a delegate type whose signature matches n_Set3DBuildingEnabled_Z,
        /// including its bool parameter, or the code does not compile.
        /// </summary>
        static Delegate GetSet3DBuildingEnabled_ZHandler ()
        {
            if (cb_set3DBuildingEnabled_Z == null)
                cb_set3DBuildingEnabled_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_Set3DBuildingEnabled_Z);
            return cb_set3DBuildingEnabled_Z;
        }

        /// <summary>
        /// The boolean arrives as a plain bool value, so unlike the listener callbacks there is no
        /// handle to look up for p0.
        /// </summary>
        static void n_Set3DBuildingEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
        {
            global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // Forwards true or false unchanged to the managed Set3DBuildingEnabled.
            __this.Set3DBuildingEnabled (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Per-instance method ID for set3DBuildingEnabled.
        /// </summary>
        IntPtr id_set3DBuildingEnabled_Z;
        public unsafe void Set3DBuildingEnabled (bool p0)
        {
            // In the descriptor (Z)V, Z is the JNI code for boolean and V for a void return.
            if (id_set3DBuildingEnabled_Z == IntPtr.Zero)
                id_set3DBuildingEnabled_Z = JNIEnv.GetMethodID (class_ref, "set3DBuildingEnabled", "(Z)V");
            JValue* __args = stackalloc JValue [1];
            // JValue's bool constructor stores the flag as a Java boolean, so no null case exists
            // here.
            __args [0] = new JValue (p0);
            JNIEnv.CallVoidMethod (Handle, id_set3DBuildingEnabled_Z, __args);
        }

        /// <summary>
        /// Delegate for the setAMapGestureListener callback, created lazily like the others.
        /// </summary>
        static Delegate? cb_setAMapGestureListener_Lcom_amap_api_maps_model_AMapGestureListener_;
#pragma warning disable 0169
        /// <summary>
        /// Builds the wrapper for n_SetAMapGestureListener… once and then returns the cached
        /// delegate.
        /// </summary>
        static Delegate GetSetAMapGestureListener_Lcom_amap_api_maps_model_AMapGestureListener_Handler ()
        {
            if (cb_setAMapGestureListener_Lcom_amap_api_maps_model_AMapGestureListener_ == null)
                cb_setAMapGestureListener_Lcom_amap_api_maps_model_AMapGestureListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetAMapGestureListener_Lcom_amap_api_maps_model_AMapGestureListener_);
            return cb_setAMapGestureListener_Lcom_amap_api_maps_model_AMapGestureListener_;
        }

        /// <summary>
        /// Runs when Java calls setAMapGestureListener. It converts the receiver and gesture
        /// listener, then calls the managed SetAMapGestureListener.
        /// </summary>
        static void n_SetAMapGestureListener_Lcom_amap_api_maps_model_AMapGestureListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // The gesture listener type comes from the maps model package rather than a nested
            // AMap type, and like the other listener arguments it is typed as nullable.
            global::Com.Amap.Api.Maps.Model.IAMapGestureListener? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.IAMapGestureListener> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.SetAMapGestureListener (p0);
        }
#pragma warning restore 0169
    }
}
