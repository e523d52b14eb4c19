/*
 * Relays calls in both directions between a managed IAMap wrapper and the Java map object it
 * holds, for setters that take primitive values or listener objects. Managed calls go through the
 * public methods. Each one looks up its Java method ID on first use, stores it in a static field
 * shared by every instance, packs the arguments into a stack array of JValue and invokes the Java
 * method on this wrapper's Handle. Calls from Java take the other path: a Get...Handler method
 * builds a delegate over a static n_ method once, and that method turns raw JNI references back
 * into managed objects before calling the same interface member. Every lookup relies on class_ref
 * naming the Java type that declares these methods.
 */
using System;
using Android.Runtime;

namespace Com.Renlera.Amap.Mapcore.Interfaces {
	internal partial class IAMapInvoker : global::Java.Lang.Object, global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap {

		/// <summary>
		/// Method ID for the float setter at the end of the class. IntPtr.Zero means it has not
		/// been resolved yet, and the first call to SetMyLocationRotateAngle fills it in.
		/// </summary>
		static IntPtr id_setMyLocationRotateAngle_F;
		/// <summary>
		/// Cached JNI method ID for setMyLocationType. It is static, so one lookup serves every
		/// wrapper instance, and it stays IntPtr.Zero until SetMyLocationType first runs.
		/// </summary>
		static IntPtr id_setMyLocationType_I;
		/// <summary>
		/// Returns the delegate that lets Java code invoke n_SetMyLocationType_I. It is created on
		/// the first request and then reused from cb_setMyLocationType_I, so repeated requests get
		/// the same instance. The static field also keeps that delegate reachable.
		/// </summary>
		private static global::System.Delegate GetSetMyLocationType_IHandler ()
		{
			// The cast picks the delegate type. Its parameter list has to line up with
			// n_SetMyLocationType_I: the JNI environment, the Java receiver, then the int.
			if (cb_setMyLocationType_I == null)
				cb_setMyLocationType_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetMyLocationType_I);
			return cb_setMyLocationType_I;
		}

		/// <summary>
		/// Entry point for a Java call into a managed implementation. jnienv and native__this are
		/// raw JNI pointers, while p0 already arrives as a C# int, so only the receiver needs
		/// converting.
		/// </summary>
		private static void n_SetMyLocationType_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			// DoNotTransfer leaves the JNI reference owned by the caller, so the wrapper found or
			// created here does not release it. The trailing ! states that the receiver is
			// expected to resolve to a non-null IAMap.
			global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// Dispatches through the interface, so a managed implementation's own method runs.
			// When the resolved object is an IAMapInvoker, the call goes back out to Java through
			// SetMyLocationType.
			__this.SetMyLocationType (p0);
		}

		/// <summary>
		/// Calls the Java setMyLocationType on the object behind Handle. For example,
		/// SetMyLocationType(2) fills a one-slot argument array with 2 and makes a single void
		/// call, so no value comes back.
		/// </summary>
		public unsafe void SetMyLocationType (int p0)
		{
			// The ID is resolved only on first use. The name and the descriptor "(I)V" (one int
			// parameter, void return) must match the Java declaration, or the lookup fails.
			if (id_setMyLocationType_I == IntPtr.Zero)
				id_setMyLocationType_I = JNIEnv.GetMethodID (class_ref, "setMyLocationType", "(I)V");
			// stackalloc keeps the argument block on the stack, so nothing is allocated on the
			// heap and the memory goes away when the method returns. The slot count must equal the
			// number of parameters in the descriptor.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// Handle is the JNI reference this wrapper holds. The ID was resolved against
			// class_ref, so the object behind Handle has to be an instance of that type for the
			// call to reach the right method.
			JNIEnv.CallVoidMethod (Handle, id_setMyLocationType_I, __args);
		}

		/// <summary>
		/// Method ID for the three-argument setNaviLabelEnable, cached and shared across instances
		/// like the other id_ fields.
		/// </summary>
		static IntPtr id_setNaviLabelEnable_ZII;
		/// <summary>
		/// Creates on first use, and then returns, the delegate that Java uses to reach
		/// n_SetNaviLabelEnable_ZII.
		/// </summary>
		private static global::System.Delegate GetSetNaviLabelEnable_ZIIHandler ()
		{
			if (cb_setNaviLabelEnable_ZII == null)
				cb_setNaviLabelEnable_ZII = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZII_V) n_SetNaviLabelEnable_ZII);
			return cb_setNaviLabelEnable_ZII;
		}

		/// <summary>
		/// Receives a Java boolean and two ints already marshalled to bool and int, in the order
		/// the descriptor lists them, and forwards all three unchanged.
		/// </summary>
		private static void n_SetNaviLabelEnable_ZII (IntPtr jnienv, IntPtr native__this, bool p0, int p1, int p2)
		{
			global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			__this.SetNaviLabelEnable (p0, p1, p2);
		}

		public unsafe void SetNaviLabelEnable (bool p0, int p1, int p2)
		{
			if (id_setNaviLabelEnable_ZII == IntPtr.Zero)
				id_setNaviLabelEnable_ZII = JNIEnv.GetMethodID (class_ref, "setNaviLabelEnable", "(ZII)V");
			// Both int slots have the same type, so swapping them compiles and runs without any
			// error, and Java would simply receive the values in the other order.
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			// A single void call; the method returns nothing, so there is no result to convert
			// back.
			JNIEnv.CallVoidMethod (Handle, id_setNaviLabelEnable_ZII, __args);
		}

		/// <summary>
		/// Method ID for setOnCameraChangeListener. Like every id_ field in this class, it is
		/// resolved once and reused afterwards.
		/// </summary>
		static IntPtr id_setOnCameraChangeListener_Lcom_amap_api_maps_AMap_OnCameraChangeListener_;
		/// <summary>
		/// Gives Java a delegate over the camera-listener callback. Every listener setter in this
		/// class uses this same delegate type, since each callback takes two JNI pointers plus one
		/// object reference.
		/// </summary>
		private static global::System.Delegate GetSetOnCameraChangeListener_Lcom_amap_api_maps_AMap_OnCameraChangeListener_Handler ()
		{
			if (cb_setOnCameraChangeListener_Lcom_amap_api_maps_AMap_OnCameraChangeListener_ == null)
				cb_setOnCameraChangeListener_Lcom_amap_api_maps_AMap_OnCameraChangeListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetOnCameraChangeListener_Lcom_amap_api_maps_AMap_OnCameraChangeListener_);
			return cb_setOnCameraChangeListener_Lcom_amap_api_maps_AMap_OnCameraChangeListener_;
		}

		/// <summary>
		/// Handles a Java call whose listener reference arrives in native_p0. That value can be
		/// IntPtr.Zero when Java passes null.
		/// </summary>
		private static void n_SetOnCameraChangeListener_Lcom_amap_api_maps_AMap_OnCameraChangeListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// Finds or creates a managed wrapper for the listener without taking ownership of the
			// reference. The result is nullable because a zero handle yields null, and that null
			// is passed straight through.
			global::Com.Amap.Api.Maps.AMap.IOnCameraChangeListener? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.AMap.IOnCameraChangeListener> (native_p0, Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.SetOnCameraChangeListener (p0);
		}

		/// <summary>
		/// Hands a camera change listener to the Java object, or a Java null when p0 is null.
		/// </summary>
		public unsafe void SetOnCameraChangeListener (global::Com.Amap.Api.Maps.AMap.IOnCameraChangeListener? p0)
		{
			if (id_setOnCameraChangeListener_Lcom_amap_api_maps_AMap_OnCameraChangeListener_ == IntPtr.Zero)
				id_setOnCameraChangeListener_Lcom_amap_api_maps_AMap_OnCameraChangeListener_ = JNIEnv.GetMethodID (class_ref, "setOnCameraChangeListener", "(Lcom/amap/api/maps/AMap$OnCameraChangeListener;)V");
			JValue* __args = stackalloc JValue [1];
			// Only the Java reference crosses JNI, so p0 must be a Java.Lang.Object subclass; any
			// other implementation throws InvalidCastException at this cast. A null listener
			// becomes IntPtr.Zero, which Java receives as null.
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod (Handle, id_setOnCameraChangeListener_Lcom_amap_api_maps_AMap_OnCameraChangeListener_, __args);
		}

		/// <summary>
		/// Method ID for setOnIndoorBuildingActiveListener, filled on the first managed call.
		/// </summary>
		static IntPtr id_setOnIndoorBuildingActiveListener_Lcom_amap_api_maps_AMap_OnIndoorBuildingActiveListener_;
		/// <summary>
		/// Lazily builds and caches the delegate that routes Java calls to
		/// n_SetOnIndoorBuildingActiveListener_....
		/// </summary>
		private static global::System.Delegate GetSetOnIndoorBuildingActiveListener_Lcom_amap_api_maps_AMap_OnIndoorBuildingActiveListener_Handler ()
		{
			if (cb_setOnIndoorBuildingActiveListener_Lcom_amap_api_maps_AMap_OnIndoorBuildingActiveListener_ == null)
				cb_setOnIndoorBuildingActiveListener_Lcom_amap_api_maps_AMap_OnIndoorBuildingActiveListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetOnIndoorBuildingActiveListener_Lcom_amap_api_maps_AMap_OnIndoorBuildingActiveListener_);
			return cb_setOnIndoorBuildingActiveListener_Lcom_amap_api_maps_AMap_OnIndoorBuildingActiveListener_;
		}

		private static void n_SetOnIndoorBuildingActiveListener_Lcom_amap_api_maps_AMap_OnIndoorBuildingActiveListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// The listener is resolved with the overload that takes only the handle, while the
			// receiver above also passes jnienv.
			global::Com.Amap.Api.Maps.AMap.IOnIndoorBuildingActiveListener? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.AMap.IOnIndoorBuildingActiveListener> (native_p0, Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.SetOnIndoorBuildingActiveListener (p0);
		}

		/// <summary>
		/// Passes an indoor-building listener to Java. This method stores no reference to p0
		/// itself; it only hands over the handle for the duration of the call.
		/// </summary>
		public unsafe void SetOnIndoorBuildingActiveListener (global::Com.Amap.Api.Maps.AMap.IOnIndoorBuildingActiveListener? p0)
		{
			// The descriptor uses the JVM form of a nested type name: a $ between AMap and the
			// listener interface, and a trailing semicolon that closes the class reference.
			if (id_setOnIndoorBuildingActiveListener_Lcom_amap_api_maps_AMap_OnIndoorBuildingActiveListener_ == IntPtr.Zero)
				id_setOnIndoorBuildingActiveListener_Lcom_amap_api_maps_AMap_OnIndoorBuildingActiveListener_ = JNIEnv.GetMethodID (class_ref, "setOnIndoorBuildingActiveListener", "(Lcom/amap/api/maps/AMap$OnIndoorBuildingActiveListener;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod (Handle, id_setOnIndoorBuildingActiveListener_Lcom_amap_api_maps_AMap_OnIndoorBuildingActiveListener_, __args);
		}

		/// <summary>
		/// Method ID for setOnInfoWindowClickListener, shared by all instances once resolved.
		/// </summary>
		static IntPtr id_setOnInfoWindowClickListener_Lcom_amap_api_maps_AMap_OnInfoWindowClickListener_;
		/// <summary>
		/// Supplies the delegate for Java-originated calls, creating it only when its cached field
		/// is still null.
		/// </summary>
		private static global::System.Delegate GetSetOnInfoWindowClickListener_Lcom_amap_api_maps_AMap_OnInfoWindowClickListener_Handler ()
		{
			if (cb_setOnInfoWindowClickListener_Lcom_amap_api_maps_AMap_OnInfoWindowClickListener_ == null)
				cb_setOnInfoWindowClickListener_Lcom_amap_api_maps_AMap_OnInfoWindowClickListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetOnInfoWindowClickListener_Lcom_amap_api_maps_AMap_OnInfoWindowClickListener_);
			return cb_setOnInfoWindowClickListener_Lcom_amap_api_maps_AMap_OnInfoWindowClickListener_;
		}

		/// <summary>
		/// Java-to-managed path for the info window listener: the receiver is resolved first, then
		/// the listener, then the interface call is made.
		/// </summary>
		private static void n_SetOnInfoWindowClickListener_Lcom_amap_api_maps_AMap_OnInfoWindowClickListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			global::Com.Amap.Api.Maps.AMap.IOnInfoWindowClickListener? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.AMap.IOnInfoWindowClickListener> (native_p0, Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.SetOnInfoWindowClickListener (p0);
		}

		/// <summary>
		/// Uses the same conversion as the other listener setters. A null p0 is sent as a Java
		/// null, and what happens next is decided on the Java side.
		/// </summary>
		public unsafe void SetOnInfoWindowClickListener (global::Com.Amap.Api.Maps.AMap.IOnInfoWindowClickListener? p0)
		{
			if (id_setOnInfoWindowClickListener_Lcom_amap_api_maps_AMap_OnInfoWindowClickListener_ == IntPtr.Zero)
				id_setOnInfoWindowClickListener_Lcom_amap_api_maps_AMap_OnInfoWindowClickListener_ = JNIEnv.GetMethodID (class_ref, "setOnInfoWindowClickListener", "(Lcom/amap/api/maps/AMap$OnInfoWindowClickListener;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod (Handle, id_setOnInfoWindowClickListener_Lcom_amap_api_maps_AMap_OnInfoWindowClickListener_, __args);
		}

		/// <summary>
		/// Method ID for setOnMapClickListener.
		/// </summary>
		static IntPtr id_setOnMapClickListener_Lcom_amap_api_maps_AMap_OnMapClickListener_;
		/// <summary>
		/// Returns the cached map-click delegate, building it on the first request only.
		/// </summary>
		private static global::System.Delegate GetSetOnMapClickListener_Lcom_amap_api_maps_AMap_OnMapClickListener_Handler ()
		{
			if (cb_setOnMapClickListener_Lcom_amap_api_maps_AMap_OnMapClickListener_ == null)
				cb_setOnMapClickListener_Lcom_amap_api_maps_AMap_OnMapClickListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetOnMapClickListener_Lcom_amap_api_maps_AMap_OnMapClickListener_);
			return cb_setOnMapClickListener_Lcom_amap_api_maps_AMap_OnMapClickListener_;
		}

		/// <summary>
		/// Converts both JNI references before dispatch, so the implementation only ever sees
		/// managed objects or null.
		/// </summary>
		private static void n_SetOnMapClickListener_Lcom_amap_api_maps_AMap_OnMapClickListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			global::Com.Amap.Api.Maps.AMap.IOnMapClickListener? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.AMap.IOnMapClickListener> (native_p0, Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.SetOnMapClickListener (p0);
		}

		/// <summary>
		/// Registers a map click listener on the wrapped Java object.
		/// </summary>
		public unsafe void SetOnMapClickListener (global::Com.Amap.Api.Maps.AMap.IOnMapClickListener? p0)
		{
			// Because the lookup is lazy, a class_ref that does not declare setOnMapClickListener
			// makes this fail on the first call, not when the wrapper is created.
			if (id_setOnMapClickListener_Lcom_amap_api_maps_AMap_OnMapClickListener_ == IntPtr.Zero)
				id_setOnMapClickListener_Lcom_amap_api_maps_AMap_OnMapClickListener_ = JNIEnv.GetMethodID (class_ref, "setOnMapClickListener", "(Lcom/amap/api/maps/AMap$OnMapClickListener;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod (Handle, id_setOnMapClickListener_Lcom_amap_api_maps_AMap_OnMapClickListener_, __args);
		}

		/// <summary>
		/// Method ID for setOnMapLongClickListener.
		/// </summary>
		static IntPtr id_setOnMapLongClickListener_Lcom_amap_api_maps_AMap_OnMapLongClickListener_;
		private static global::System.Delegate GetSetOnMapLongClickListener_Lcom_amap_api_maps_AMap_OnMapLongClickListener_Handler ()
		{
			if (cb_setOnMapLongClickListener_Lcom_amap_api_maps_AMap_OnMapLongClickListener_ == null)
				cb_setOnMapLongClickListener_Lcom_amap_api_maps_AMap_OnMapLongClickListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetOnMapLongClickListener_Lcom_amap_api_maps_AMap_OnMapLongClickListener_);
			return cb_setOnMapLongClickListener_Lcom_amap_api_maps_AMap_OnMapLongClickListener_;
		}

		/// <summary>
		/// Callback for Java calls that set a long-click listener. The receiver must already be
		/// backed by a managed IAMap for GetObject to resolve it.
		/// </summary>
		private static void n_SetOnMapLongClickListener_Lcom_amap_api_maps_AMap_OnMapLongClickListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			global::Com.Amap.Api.Maps.AMap.IOnMapLongClickListener? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.AMap.IOnMapLongClickListener> (native_p0, Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.SetOnMapLongClickListener (p0);
		}

		/// <summary>
		/// Sends a long-click listener to Java. Its argument block holds one object reference.
		/// </summary>
		public unsafe void SetOnMapLongClickListener (global::Com.Amap.Api.Maps.AMap.IOnMapLongClickListener? p0)
		{
			if (id_setOnMapLongClickListener_Lcom_amap_api_maps_AMap_OnMapLongClickListener_ == IntPtr.Zero)
				id_setOnMapLongClickListener_Lcom_amap_api_maps_AMap_OnMapLongClickListener_ = JNIEnv.GetMethodID (class_ref, "setOnMapLongClickListener", "(Lcom/amap/api/maps/AMap$OnMapLongClickListener;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod (Handle, id_setOnMapLongClickListener_Lcom_amap_api_maps_AMap_OnMapLongClickListener_, __args);
		}

		/// <summary>
		/// Method ID for setOnMapTouchListener.
		/// </summary>
		static IntPtr id_setOnMapTouchListener_Lcom_amap_api_maps_AMap_OnMapTouchListener_;
		/// <summary>
		/// Returns the touch-listener delegate, reusing the instance kept in its static field after
		/// the first creation.
		/// </summary>
		private static global::System.Delegate GetSetOnMapTouchListener_Lcom_amap_api_maps_AMap_OnMapTouchListener_Handler ()
		{
			if (cb_setOnMapTouchListener_Lcom_amap_api_maps_AMap_OnMapTouchListener_ == null)
				cb_setOnMapTouchListener_Lcom_amap_api_maps_AMap_OnMapTouchListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetOnMapTouchListener_Lcom_amap_api_maps_AMap_OnMapTouchListener_);
			return cb_setOnMapTouchListener_Lcom_amap_api_maps_AMap_OnMapTouchListener_;
		}

		/// <summary>
		/// Forwards a Java touch-listener registration to the managed implementation, with a zero
		/// handle turned into a null listener.
		/// </summary>
		private static void n_SetOnMapTouchListener_Lcom_amap_api_maps_AMap_OnMapTouchListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			global::Com.Amap.Api.Maps.AMap.IOnMapTouchListener? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.AMap.IOnMapTouchListener> (native_p0, Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.SetOnMapTouchListener (p0);
		}

		/// <summary>
		/// Passes a touch listener to Java. The descriptor's parameter type must match exactly, or
		/// the lookup will not find the method.
		/// </summary>
		public unsafe void SetOnMapTouchListener (global::Com.Amap.Api.Maps.AMap.IOnMapTouchListener? p0)
		{
			if (id_setOnMapTouchListener_Lcom_amap_api_maps_AMap_OnMapTouchListener_ == IntPtr.Zero)
				id_setOnMapTouchListener_Lcom_amap_api_maps_AMap_OnMapTouchListener_ = JNIEnv.GetMethodID (class_ref, "setOnMapTouchListener", "(Lcom/amap/api/maps/AMap$OnMapTouchListener;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod (Handle, id_setOnMapTouchListener_Lcom_amap_api_maps_AMap_OnMapTouchListener_, __args);
		}

		/// <summary>
		/// Method ID for setOnMaploadedListener. The lookup string keeps the lower-case l of the
		/// Java method name, and it must match that spelling exactly because Java names are
		/// case-sensitive.
		/// </summary>
		static IntPtr id_setOnMaploadedListener_Lcom_amap_api_maps_AMap_OnMapLoadedListener_;
		private static global::System.Delegate GetSetOnMaploadedListener_Lcom_amap_api_maps_AMap_OnMapLoadedListener_Handler ()
		{
			if (cb_setOnMaploadedListener_Lcom_amap_api_maps_AMap_OnMapLoadedListener_ == null)
				cb_setOnMaploadedListener_Lcom_amap_api_maps_AMap_OnMapLoadedListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetOnMaploadedListener_Lcom_amap_api_maps_AMap_OnMapLoadedListener_);
			return cb_setOnMaploadedListener_Lcom_amap_api_maps_AMap_OnMapLoadedListener_;
		}

		/// <summary>
		/// Receives the map-loaded listener from Java and forwards it to the managed
		/// SetOnMaploadedListener.
		/// </summary>
		private static void n_SetOnMaploadedListener_Lcom_amap_api_maps_AMap_OnMapLoadedListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			global::Com.Amap.Api.Maps.AMap.IOnMapLoadedListener? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.AMap.IOnMapLoadedListener> (native_p0, Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.SetOnMaploadedListener (p0);
		}

		public unsafe void SetOnMaploadedListener (global::Com.Amap.Api.Maps.AMap.IOnMapLoadedListener? p0)
		{
			// The method name string uses "Maploaded", while the descriptor names
			// OnMapLoadedListener; each must match its own Java counterpart.
			if (id_setOnMaploadedListener_Lcom_amap_api_maps_AMap_OnMapLoadedListener_ == IntPtr.Zero)
				id_setOnMaploadedListener_Lcom_amap_api_maps_AMap_OnMapLoadedListener_ = JNIEnv.GetMethodID (class_ref, "setOnMaploadedListener", "(Lcom/amap/api/maps/AMap$OnMapLoadedListener;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod (Handle, id_setOnMaploadedListener_Lcom_amap_api_maps_AMap_OnMapLoadedListener_, __args);
		}

		/// <summary>
		/// Method ID for setOnMarkerClickListener.
		/// </summary>
		static IntPtr id_setOnMarkerClickListener_Lcom_amap_api_maps_AMap_OnMarkerClickListener_;
		private static global::System.Delegate GetSetOnMarkerClickListener_Lcom_amap_api_maps_AMap_OnMarkerClickListener_Handler ()
		{
			if (cb_setOnMarkerClickListener_Lcom_amap_api_maps_AMap_OnMarkerClickListener_ == null)
				cb_setOnMarkerClickListener_Lcom_amap_api_maps_AMap_OnMarkerClickListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetOnMarkerClickListener_Lcom_amap_api_maps_AMap_OnMarkerClickListener_);
			return cb_setOnMarkerClickListener_Lcom_amap_api_maps_AMap_OnMarkerClickListener_;
		}

		/// <summary>
		/// Java entry point for marker-click registration. The listener keeps the same nullability
		/// it had on the Java side.
		/// </summary>
		private static void n_SetOnMarkerClickListener_Lcom_amap_api_maps_AMap_OnMarkerClickListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			global::Com.Amap.Api.Maps.AMap.IOnMarkerClickListener? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.AMap.IOnMarkerClickListener> (native_p0, Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.SetOnMarkerClickListener (p0);
		}

		/// <summary>
		/// Registers a marker click listener; a null p0 is sent as a zero reference.
		/// </summary>
		public unsafe void SetOnMarkerClickListener (global::Com.Amap.Api.Maps.AMap.IOnMarkerClickListener? p0)
		{
			if (id_setOnMarkerClickListener_Lcom_amap_api_maps_AMap_OnMarkerClickListener_ == IntPtr.Zero)
				id_setOnMarkerClickListener_Lcom_amap_api_maps_AMap_OnMarkerClickListener_ = JNIEnv.GetMethodID (class_ref, "setOnMarkerClickListener", "(Lcom/amap/api/maps/AMap$OnMarkerClickListener;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod (Handle, id_setOnMarkerClickListener_Lcom_amap_api_maps_AMap_OnMarkerClickListener_, __args);
		}

		/// <summary>
		/// Method ID for setOnMarkerDragListener.
		/// </summary>
		static IntPtr id_setOnMarkerDragListener_Lcom_amap_api_maps_AMap_OnMarkerDragListener_;
		private static global::System.Delegate GetSetOnMarkerDragListener_Lcom_amap_api_maps_AMap_OnMarkerDragListener_Handler ()
		{
			if (cb_setOnMarkerDragListener_Lcom_amap_api_maps_AMap_OnMarkerDragListener_ == null)
				cb_setOnMarkerDragListener_Lcom_amap_api_maps_AMap_OnMarkerDragListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetOnMarkerDragListener_Lcom_amap_api_maps_AMap_OnMarkerDragListener_);
			return cb_setOnMarkerDragListener_Lcom_amap_api_maps_AMap_OnMarkerDragListener_;
		}

		/// <summary>
		/// Converts a marker-drag listener reference into its managed wrapper before dispatching
		/// through IAMap.
		/// </summary>
		private static void n_SetOnMarkerDragListener_Lcom_amap_api_maps_AMap_OnMarkerDragListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			global::Com.Amap.Api.Maps.AMap.IOnMarkerDragListener? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.AMap.IOnMarkerDragListener> (native_p0, Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.SetOnMarkerDragListener (p0);
		}

		/// <summary>
		/// Hands the drag listener's Java handle to setOnMarkerDragListener on the wrapped object.
		/// </summary>
		public unsafe void SetOnMarkerDragListener (global::Com.Amap.Api.Maps.AMap.IOnMarkerDragListener? p0)
		{
			if (id_setOnMarkerDragListener_Lcom_amap_api_maps_AMap_OnMarkerDragListener_ == IntPtr.Zero)
				id_setOnMarkerDragListener_Lcom_amap_api_maps_AMap_OnMarkerDragListener_ = JNIEnv.GetMethodID (class_ref, "setOnMarkerDragListener", "(Lcom/amap/api/maps/AMap$OnMarkerDragListener;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod (Handle, id_setOnMarkerDragListener_Lcom_amap_api_maps_AMap_OnMarkerDragListener_, __args);
		}

		/// <summary>
		/// Method ID for setOnMultiPointClickListener.
		/// </summary>
		static IntPtr id_setOnMultiPointClickListener_Lcom_amap_api_maps_AMap_OnMultiPointClickListener_;
		private static global::System.Delegate GetSetOnMultiPointClickListener_Lcom_amap_api_maps_AMap_OnMultiPointClickListener_Handler ()
		{
			if (cb_setOnMultiPointClickListener_Lcom_amap_api_maps_AMap_OnMultiPointClickListener_ == null)
				cb_setOnMultiPointClickListener_Lcom_amap_api_maps_AMap_OnMultiPointClickListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetOnMultiPointClickListener_Lcom_amap_api_maps_AMap_OnMultiPointClickListener_);
			return cb_setOnMultiPointClickListener_Lcom_amap_api_maps_AMap_OnMultiPointClickListener_;
		}

		/// <summary>
		/// Callback for Java calls that register a multi-point click listener. It uses the same
		/// ownership rule as the others, so the references stay with the caller.
		/// </summary>
		private static void n_SetOnMultiPointClickListener_Lcom_amap_api_maps_AMap_OnMultiPointClickListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			global::Com.Amap.Api.Maps.AMap.IOnMultiPointClickListener? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.AMap.IOnMultiPointClickListener> (native_p0, Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.SetOnMultiPointClickListener (p0);
		}

		/// <summary>
		/// Sends a multi-point click listener to Java, or a Java null.
		/// </summary>
		public unsafe void SetOnMultiPointClickListener (global::Com.Amap.Api.Maps.AMap.IOnMultiPointClickListener? p0)
		{
			if (id_setOnMultiPointClickListener_Lcom_amap_api_maps_AMap_OnMultiPointClickListener_ == IntPtr.Zero)
				id_setOnMultiPointClickListener_Lcom_amap_api_maps_AMap_OnMultiPointClickListener_ = JNIEnv.GetMethodID (class_ref, "setOnMultiPointClickListener", "(Lcom/amap/api/maps/AMap$OnMultiPointClickListener;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod (Handle, id_setOnMultiPointClickListener_Lcom_amap_api_maps_AMap_OnMultiPointClickListener_, __args);
		}

		/// <summary>
		/// Method ID for setOnMyLocationChangeListener.
		/// </summary>
		static IntPtr id_setOnMyLocationChangeListener_Lcom_amap_api_maps_AMap_OnMyLocationChangeListener_;
		private static global::System.Delegate GetSetOnMyLocationChangeListener_Lcom_amap_api_maps_AMap_OnMyLocationChangeListener_Handler ()
		{
			if (cb_setOnMyLocationChangeListener_Lcom_amap_api_maps_AMap_OnMyLocationChangeListener_ == null)
				cb_setOnMyLocationChangeListener_Lcom_amap_api_maps_AMap_OnMyLocationChangeListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetOnMyLocationChangeListener_Lcom_amap_api_maps_AMap_OnMyLocationChangeListener_);
			return cb_setOnMyLocationChangeListener_Lcom_amap_api_maps_AMap_OnMyLocationChangeListener_;
		}

		/// <summary>
		/// Resolves the receiver and the location-change listener, then forwards to the managed
		/// interface member.
		/// </summary>
		private static void n_SetOnMyLocationChangeListener_Lcom_amap_api_maps_AMap_OnMyLocationChangeListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			global::Com.Amap.Api.Maps.AMap.IOnMyLocationChangeListener? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.AMap.IOnMyLocationChangeListener> (native_p0, Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.SetOnMyLocationChangeListener (p0);
		}

		/// <summary>
		/// Registers a location-change listener on the Java object through a one-slot argument
		/// block.
		/// </summary>
		public unsafe void SetOnMyLocationChangeListener (global::Com.Amap.Api.Maps.AMap.IOnMyLocationChangeListener? p0)
		{
			if (id_setOnMyLocationChangeListener_Lcom_amap_api_maps_AMap_OnMyLocationChangeListener_ == IntPtr.Zero)
				id_setOnMyLocationChangeListener_Lcom_amap_api_maps_AMap_OnMyLocationChangeListener_ = JNIEnv.GetMethodID (class_ref, "setOnMyLocationChangeListener", "(Lcom/amap/api/maps/AMap$OnMyLocationChangeListener;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod (Handle, id_setOnMyLocationChangeListener_Lcom_amap_api_maps_AMap_OnMyLocationChangeListener_, __args);
		}

		/// <summary>
		/// Method ID for setOnPOIClickListener, the last of the listener setters.
		/// </summary>
		static IntPtr id_setOnPOIClickListener_Lcom_amap_api_maps_AMap_OnPOIClickListener_;
		private static global::System.Delegate GetSetOnPOIClickListener_Lcom_amap_api_maps_AMap_OnPOIClickListener_Handler ()
		{
			if (cb_setOnPOIClickListener_Lcom_amap_api_maps_AMap_OnPOIClickListener_ == null)
				cb_setOnPOIClickListener_Lcom_amap_api_maps_AMap_OnPOIClickListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetOnPOIClickListener_Lcom_amap_api_maps_AMap_OnPOIClickListener_);
			return cb_setOnPOIClickListener_Lcom_amap_api_maps_AMap_OnPOIClickListener_;
		}

		/// <summary>
		/// Java-to-managed path for the POI click listener, following the same
		/// resolve-then-dispatch order as the others.
		/// </summary>
		private static void n_SetOnPOIClickListener_Lcom_amap_api_maps_AMap_OnPOIClickListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.Interfaces.IAMap> (jnienv, native__this, Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			global::Com.Amap.Api.Maps.AMap.IOnPOIClickListener? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.AMap.IOnPOIClickListener> (native_p0, Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.SetOnPOIClickListener (p0);
		}

		/// <summary>
		/// Passes a POI click listener's handle to Java.
		/// </summary>
		public unsafe void SetOnPOIClickListener (global::Com.Amap.Api.Maps.AMap.IOnPOIClickListener? p0)
		{
			if (id_setOnPOIClickListener_Lcom_amap_api_maps_AMap_OnPOIClickListener_ == IntPtr.Zero)
				id_setOnPOIClickListener_Lcom_amap_api_maps_AMap_OnPOIClickListener_ = JNIEnv.GetMethodID (class_ref, "setOnPOIClickListener", "(Lcom/amap/api/maps/AMap$OnPOIClickListener;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod (Handle, id_setOnPOIClickListener_Lcom_amap_api_maps_AMap_OnPOIClickListener_, __args);
		}

		/// <summary>
		/// Sends a float to Java setMyLocationRotateAngle; JValue(p0) stores it as a Java float to
		/// match "(F)V". For example, SetMyLocationRotateAngle(90.5f) makes one void call with a
		/// single slot holding 90.5.
		/// </summary>
		public unsafe void SetMyLocationRotateAngle (float p0)
		{
			// Uses id_setMyLocationRotateAngle_F from the top of the class, so the lookup happens
			// on the first call and later calls reuse the stored ID.
			if (id_setMyLocationRotateAngle_F == IntPtr.Zero)
				id_setMyLocationRotateAngle_F = JNIEnv.GetMethodID (class_ref, "setMyLocationRotateAngle", "(F)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_setMyLocationRotateAngle_F, __args);
		}

	}
}
