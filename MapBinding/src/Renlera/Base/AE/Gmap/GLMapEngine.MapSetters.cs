/*
 * Connects Java-side setters of the map engine to managed code in both directions. Each public
 * virtual method puts its arguments into a stack-allocated JNI argument array and calls the Java
 * method named by its constant id through _members. Each static n_ method handles the reverse
 * path. Java reaches it through a delegate that the matching Get…Handler method builds once and
 * caches in a static field. The n_ method resolves the managed wrappers and then calls the virtual
 * method, so managed overrides handle calls that start in Java. Array arguments are copied across
 * the boundary, and the copies are written back after the call, so element changes made on either
 * side survive.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Renlera.Base.AE.Gmap {
	public partial class GLMapEngine : global::Java.Lang.Object, global::Com.Renlera.Amap.Api.Mapcore.IGLMapEngine, global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable, global::Com.Renlera.Base.Amap.Mapcore.IAMapEngineCallback, global::Com.Renlera.Base.Amap.Mapcore.Maploader.NetworkState.INetworkChangeListener {
		/// <summary>
		/// The JNI signature "(L…IAMapListener;)V" declares one object parameter and a void return,
		/// which is why the body below allocates one argument slot and uses
		/// InvokeVirtualVoidMethod.
		/// </summary>
		[global::Android.Runtime.Register ("setMapListener", "(Lcom/renlera/base/amap/mapcore/interfaces/IAMapListener;)V", "GetSetMapListener_Lcom_renlera_base_amap_mapcore_interfaces_IAMapListener_Handler")]
		public virtual unsafe void SetMapListener (global::Com.Renlera.Base.Amap.Mapcore.Interfaces.IAMapListener? p0)
		{
			// The id is the Java method name and its JNI signature joined by a dot, and _members
			// looks up the Java method by it. It has to match the signature in the Register
			// attribute above.
			const string __id = "setMapListener.(Lcom/renlera/base/amap/mapcore/interfaces/IAMapListener;)V";
			try {
				// There is one slot per Java parameter, and the count must equal the number of
				// parameters in the signature.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null listener becomes a zero handle, which Java receives as null. Any other
				// value is cast to Java.Lang.Object to get its handle, so an IAMapListener
				// implementation that is not a Java.Lang.Object subclass throws
				// InvalidCastException here.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the managed listener wrapper reachable until the Java call returns, so a
				// collection during the call cannot release the handle placed in the slot. Because
				// it sits in finally, this also holds when the call throws.
				GC.KeepAlive (p0);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// The connector name in the Register attribute of SetMapLoaderToTask points here. The
		/// first request builds the Java-callable delegate and stores it in the static field, and
		/// later requests return that same stored delegate.
		/// </summary>
		static Delegate GetSetMapLoaderToTask_IJLcom_renlera_base_amap_mapcore_maploader_AMapLoader_Handler ()
		{
			// The cast names a delegate type whose shape must match n_SetMapLoaderToTask exactly:
			// environment pointer, this handle, int, long and object handle, returning void.
			// JNINativeWrapper.CreateDelegate wraps the method so native code can call it.
			if (cb_setMapLoaderToTask_IJLcom_renlera_base_amap_mapcore_maploader_AMapLoader_ == null)
				cb_setMapLoaderToTask_IJLcom_renlera_base_amap_mapcore_maploader_AMapLoader_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIJL_V) n_SetMapLoaderToTask_IJLcom_renlera_base_amap_mapcore_maploader_AMapLoader_);
			return cb_setMapLoaderToTask_IJLcom_renlera_base_amap_mapcore_maploader_AMapLoader_;
		}

		/// <summary>
		/// Runs when Java calls setMapLoaderToTask on an object that has a managed peer. The int
		/// and long arrive as plain values, so only the two handles need resolving.
		/// </summary>
		static void n_SetMapLoaderToTask_IJLcom_renlera_base_amap_mapcore_maploader_AMapLoader_ (IntPtr jnienv, IntPtr native__this, int p0, long p1, IntPtr native_p2)
		{
			// DoNotTransfer leaves ownership of the incoming reference with the JNI caller, so the
			// wrapper returned here does not delete it.
			global::Com.Renlera.Base.AE.Gmap.GLMapEngine __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// A zero loader handle resolves to a null p2, which is passed on as null.
			global::Com.Renlera.Base.Amap.Mapcore.Maploader.AMapLoader? p2 = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Mapcore.Maploader.AMapLoader> (native_p2, JniHandleOwnership.DoNotTransfer);
			// The call is virtual, so a managed subclass that overrides SetMapLoaderToTask
			// receives calls that originate in Java.
			__this.SetMapLoaderToTask (p0, p1, p2);
		}
#pragma warning restore 0169

		/// <summary>
		/// The third string is the exact name of GetSetMapLoaderToTask_…_Handler above. Renaming
		/// either one breaks the link that lets Java reach managed overrides.
		/// </summary>
		[global::Android.Runtime.Register ("setMapLoaderToTask", "(IJLcom/renlera/base/amap/mapcore/maploader/AMapLoader;)V", "GetSetMapLoaderToTask_IJLcom_renlera_base_amap_mapcore_maploader_AMapLoader_Handler")]
		public virtual unsafe void SetMapLoaderToTask (int p0, long p1, global::Com.Renlera.Base.Amap.Mapcore.Maploader.AMapLoader? p2)
		{
			const string __id = "setMapLoaderToTask.(IJLcom/renlera/base/amap/mapcore/maploader/AMapLoader;)V";
			try {
				// The signature (IJL…;)V has three parameters: an int, a long and an object
				// reference, in that order in slots 0 to 2.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (p1);
				// As in the other setters, a null loader becomes a zero handle and reaches Java as
				// null.
				__args [2] = new JniArgumentValue ((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Only the reference argument needs to be kept alive, because the int and long
				// were stored in their slots by value.
				GC.KeepAlive (p2);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// The delegate type used below takes two pointers, four ints, two booleans and one array
		/// handle and returns a boolean. This is the same parameter list as n_SetMapModeAndStyle.
		/// </summary>
		static Delegate GetSetMapModeAndStyle_IIIIZZarrayLcom_renlera_base_ae_gmap_style_StyleItem_Handler ()
		{
			if (cb_setMapModeAndStyle_IIIIZZarrayLcom_renlera_base_ae_gmap_style_StyleItem_ == null)
				cb_setMapModeAndStyle_IIIIZZarrayLcom_renlera_base_ae_gmap_style_StyleItem_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIIIIZZL_Z) n_SetMapModeAndStyle_IIIIZZarrayLcom_renlera_base_ae_gmap_style_StyleItem_);
			return cb_setMapModeAndStyle_IIIIZZarrayLcom_renlera_base_ae_gmap_style_StyleItem_;
		}

		/// <summary>
		/// Reverse path for a call that carries an array. Java passes a StyleItem array reference,
		/// and the managed override works on a managed copy of it.
		/// </summary>
		static bool n_SetMapModeAndStyle_IIIIZZarrayLcom_renlera_base_ae_gmap_style_StyleItem_ (IntPtr jnienv, IntPtr native__this, int p0, int p1, int p2, int p3, bool p4, bool p5, IntPtr native_p6)
		{
			global::Com.Renlera.Base.AE.Gmap.GLMapEngine __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// GetArray builds a new managed StyleItem array from the Java array's elements. A zero
			// handle gives null.
			global::Com.Renlera.Base.AE.Gmap.Style.StyleItem[]? p6 = (global::Com.Renlera.Base.AE.Gmap.Style.StyleItem[]?) JNIEnv.GetArray (native_p6, JniHandleOwnership.DoNotTransfer, typeof (global::Com.Renlera.Base.AE.Gmap.Style.StyleItem));
			// The result is stored first so that the copy-back below runs before the value is
			// returned to Java.
			bool __ret = __this.SetMapModeAndStyle (p0, p1, p2, p3, p4, p5, p6);
			// Writes the managed elements back into the Java array, so an override that replaces
			// elements changes what the Java caller holds afterwards. When Java passed null, this
			// step is skipped.
			if (p6 != null)
				JNIEnv.CopyArray<global::Com.Renlera.Base.AE.Gmap.Style.StyleItem> (p6, native_p6);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// The signature (IIIIZZ[L…;)Z has seven parameters: four ints in slots 0–3, two booleans
		/// in slots 4–5 and the array in slot 6. The trailing Z is a boolean return, hence
		/// InvokeVirtualBooleanMethod.
		/// </summary>
		[global::Android.Runtime.Register ("setMapModeAndStyle", "(IIIIZZ[Lcom/renlera/base/ae/gmap/style/StyleItem;)Z", "GetSetMapModeAndStyle_IIIIZZarrayLcom_renlera_base_ae_gmap_style_StyleItem_Handler")]
		public virtual unsafe bool SetMapModeAndStyle (int p0, int p1, int p2, int p3, bool p4, bool p5, global::Com.Renlera.Base.AE.Gmap.Style.StyleItem[]? p6)
		{
			const string __id = "setMapModeAndStyle.(IIIIZZ[Lcom/renlera/base/ae/gmap/style/StyleItem;)Z";
			// Creates a Java array from p6 before the try block, so the local reference exists for
			// the whole call and the finally block can release it.
			var native_p6 = JNIEnv.NewArray (p6);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [7];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (p2);
				__args [3] = new JniArgumentValue (p3);
				__args [4] = new JniArgumentValue (p4);
				__args [5] = new JniArgumentValue (p5);
				// The slot holds the handle of the Java copy, not the managed array, so the Java
				// method never touches p6 directly.
				__args [6] = new JniArgumentValue (native_p6);
				// The result is returned only after the finally block has run, so p6 already
				// reflects any changes the Java method made by the time the caller sees the
				// boolean.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Runs only for a non-null p6. It copies the Java array's contents, possibly
				// changed by setMapModeAndStyle, back into the caller's array. It then deletes the
				// local reference so it does not pile up in the current JNI frame.
				if (p6 != null) {
					JNIEnv.CopyArray (native_p6, p6);
					JNIEnv.DeleteLocalRef (native_p6);
				}
				// Keeps p6 reachable until the Java call and the copy-back have both finished.
				GC.KeepAlive (p6);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// The delegate type for setMapOpenLayerEnable takes the two pointers plus one boolean and
		/// returns void.
		/// </summary>
		static Delegate GetSetMapOpenLayerEnable_ZHandler ()
		{
			if (cb_setMapOpenLayerEnable_Z == null)
				cb_setMapOpenLayerEnable_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetMapOpenLayerEnable_Z);
			return cb_setMapOpenLayerEnable_Z;
		}

		/// <summary>
		/// Only the instance handle needs resolving, because the boolean arrives by value.
		/// </summary>
		static void n_SetMapOpenLayerEnable_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Renlera.Base.AE.Gmap.GLMapEngine __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetMapOpenLayerEnable (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// The signature (Z)V has one boolean and no return value. No object is passed, so nothing
		/// needs to be kept alive afterwards.
		/// </summary>
		[global::Android.Runtime.Register ("setMapOpenLayerEnable", "(Z)V", "GetSetMapOpenLayerEnable_ZHandler")]
		public virtual unsafe void SetMapOpenLayerEnable (bool p0)
		{
			const string __id = "setMapOpenLayerEnable.(Z)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// setMapState has two Java overloads. Each has its own cache field and handler, and the
		/// names differ only by the trailing Z of the three-argument form.
		/// </summary>
		static Delegate GetSetMapState_ILcom_renlera_base_ae_gmap_GLMapState_Handler ()
		{
			if (cb_setMapState_ILcom_renlera_base_ae_gmap_GLMapState_ == null)
				cb_setMapState_ILcom_renlera_base_ae_gmap_GLMapState_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIL_V) n_SetMapState_ILcom_renlera_base_ae_gmap_GLMapState_);
			return cb_setMapState_ILcom_renlera_base_ae_gmap_GLMapState_;
		}

		/// <summary>
		/// Resolves the engine and the GLMapState wrapper before calling the two-argument
		/// SetMapState overload.
		/// </summary>
		static void n_SetMapState_ILcom_renlera_base_ae_gmap_GLMapState_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
		{
			global::Com.Renlera.Base.AE.Gmap.GLMapEngine __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The state wrapper is resolved without taking ownership of the incoming reference.
			global::Com.Renlera.Base.AE.Gmap.GLMapState p1 = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.GLMapState> (native_p1, JniHandleOwnership.DoNotTransfer)!;
			__this.SetMapState (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Both SetMapState overloads share the Java name setMapState. The signature part of the id
		/// and of this attribute decides which Java overload runs, here (int, GLMapState).
		/// </summary>
		[global::Android.Runtime.Register ("setMapState", "(ILcom/renlera/base/ae/gmap/GLMapState;)V", "GetSetMapState_ILcom_renlera_base_ae_gmap_GLMapState_Handler")]
		public virtual unsafe void SetMapState (int p0, global::Com.Renlera.Base.AE.Gmap.GLMapState p1)
		{
			const string __id = "setMapState.(ILcom/renlera/base/ae/gmap/GLMapState;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0);
				// Although p1 is declared non-nullable, a null value still maps to a zero handle
				// and reaches Java as null.
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the state wrapper alive across the call so its handle stays valid.
				GC.KeepAlive (p1);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// This handler belongs to the three-argument overload. It is kept separate so that each
		/// Java signature gets a delegate matching its own parameters.
		/// </summary>
		static Delegate GetSetMapState_ILcom_renlera_base_ae_gmap_GLMapState_ZHandler ()
		{
			if (cb_setMapState_ILcom_renlera_base_ae_gmap_GLMapState_Z == null)
				cb_setMapState_ILcom_renlera_base_ae_gmap_GLMapState_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPILZ_V) n_SetMapState_ILcom_renlera_base_ae_gmap_GLMapState_Z);
			return cb_setMapState_ILcom_renlera_base_ae_gmap_GLMapState_Z;
		}

		/// <summary>
		/// The trailing boolean is passed through to the managed overload unchanged.
		/// </summary>
		static void n_SetMapState_ILcom_renlera_base_ae_gmap_GLMapState_Z (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1, bool p2)
		{
			global::Com.Renlera.Base.AE.Gmap.GLMapEngine __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Renlera.Base.AE.Gmap.GLMapState p1 = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.GLMapState> (native_p1, JniHandleOwnership.DoNotTransfer)!;
			__this.SetMapState (p0, p1, p2);
		}
#pragma warning restore 0169

		/// <summary>
		/// The signature (ILcom/…/GLMapState;Z)V needs three slots: an int in slot 0, the state
		/// handle in slot 1 and the boolean in slot 2.
		/// </summary>
		[global::Android.Runtime.Register ("setMapState", "(ILcom/renlera/base/ae/gmap/GLMapState;Z)V", "GetSetMapState_ILcom_renlera_base_ae_gmap_GLMapState_ZHandler")]
		public virtual unsafe void SetMapState (int p0, global::Com.Renlera.Base.AE.Gmap.GLMapState p1, bool p2)
		{
			const string __id = "setMapState.(ILcom/renlera/base/ae/gmap/GLMapState;Z)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				__args [2] = new JniArgumentValue (p2);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// The boolean and the int need no keep-alive, because only p1 is a managed wrapper
				// around a Java handle.
				GC.KeepAlive (p1);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// setNativeMapModeAndStyle has the same parameter shape as setMapModeAndStyle, so it
		/// reuses the marshal delegate type _JniMarshal_PPIIIIZZL_Z. Its cache field and target
		/// method are its own.
		/// </summary>
		static Delegate GetSetNativeMapModeAndStyle_IIIIZZarrayLcom_renlera_base_ae_gmap_style_StyleItem_Handler ()
		{
			if (cb_setNativeMapModeAndStyle_IIIIZZarrayLcom_renlera_base_ae_gmap_style_StyleItem_ == null)
				cb_setNativeMapModeAndStyle_IIIIZZarrayLcom_renlera_base_ae_gmap_style_StyleItem_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIIIIZZL_Z) n_SetNativeMapModeAndStyle_IIIIZZarrayLcom_renlera_base_ae_gmap_style_StyleItem_);
			return cb_setNativeMapModeAndStyle_IIIIZZarrayLcom_renlera_base_ae_gmap_style_StyleItem_;
		}

		/// <summary>
		/// Same array round trip as n_SetMapModeAndStyle: the Java array is copied into a managed
		/// array, the override runs, and the elements are copied back.
		/// </summary>
		static bool n_SetNativeMapModeAndStyle_IIIIZZarrayLcom_renlera_base_ae_gmap_style_StyleItem_ (IntPtr jnienv, IntPtr native__this, int p0, int p1, int p2, int p3, bool p4, bool p5, IntPtr native_p6)
		{
			global::Com.Renlera.Base.AE.Gmap.GLMapEngine __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// A zero array handle gives a null p6, and the override receives null.
			global::Com.Renlera.Base.AE.Gmap.Style.StyleItem[]? p6 = (global::Com.Renlera.Base.AE.Gmap.Style.StyleItem[]?) JNIEnv.GetArray (native_p6, JniHandleOwnership.DoNotTransfer, typeof (global::Com.Renlera.Base.AE.Gmap.Style.StyleItem));
			bool __ret = __this.SetNativeMapModeAndStyle (p0, p1, p2, p3, p4, p5, p6);
			// Writing back is needed because the override works on a copy. Without this step,
			// element changes would never reach the Java array.
			if (p6 != null)
				JNIEnv.CopyArray<global::Com.Renlera.Base.AE.Gmap.Style.StyleItem> (p6, native_p6);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// The signature and slot layout are identical to setMapModeAndStyle, and only the Java
		/// method name differs. The id below must carry that name.
		/// </summary>
		[global::Android.Runtime.Register ("setNativeMapModeAndStyle", "(IIIIZZ[Lcom/renlera/base/ae/gmap/style/StyleItem;)Z", "GetSetNativeMapModeAndStyle_IIIIZZarrayLcom_renlera_base_ae_gmap_style_StyleItem_Handler")]
		public virtual unsafe bool SetNativeMapModeAndStyle (int p0, int p1, int p2, int p3, bool p4, bool p5, global::Com.Renlera.Base.AE.Gmap.Style.StyleItem[]? p6)
		{
			const string __id = "setNativeMapModeAndStyle.(IIIIZZ[Lcom/renlera/base/ae/gmap/style/StyleItem;)Z";
			// The Java array is created outside the try block. If creating it throws, no finally
			// block runs and no call is made.
			var native_p6 = JNIEnv.NewArray (p6);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [7];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (p2);
				__args [3] = new JniArgumentValue (p3);
				__args [4] = new JniArgumentValue (p4);
				__args [5] = new JniArgumentValue (p5);
				__args [6] = new JniArgumentValue (native_p6);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Copies the Java method's changes back into p6 and then frees the local array
				// reference. Both steps happen only when an array was passed.
				if (p6 != null) {
					JNIEnv.CopyArray (native_p6, p6);
					JNIEnv.DeleteLocalRef (native_p6);
				}
				// Keeps p6 alive until the copy-back into it has finished.
				GC.KeepAlive (p6);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// The delegate type for setNaviLabelEnable takes the two pointers plus an int, a boolean
		/// and two ints, in that order.
		/// </summary>
		static Delegate GetSetNaviLabelEnable_IZIIHandler ()
		{
			if (cb_setNaviLabelEnable_IZII == null)
				cb_setNaviLabelEnable_IZII = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIZII_V) n_SetNaviLabelEnable_IZII);
			return cb_setNaviLabelEnable_IZII;
		}

		/// <summary>
		/// All four arguments are values, so only the engine instance is resolved.
		/// </summary>
		static void n_SetNaviLabelEnable_IZII (IntPtr jnienv, IntPtr native__this, int p0, bool p1, int p2, int p3)
		{
			global::Com.Renlera.Base.AE.Gmap.GLMapEngine __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetNaviLabelEnable (p0, p1, p2, p3);
		}
#pragma warning restore 0169

		/// <summary>
		/// The signature (IZII)V fixes the slot order as int, boolean, int, int. The slots below
		/// follow it, so reordering them would send values to different Java parameters.
		/// </summary>
		[global::Android.Runtime.Register ("setNaviLabelEnable", "(IZII)V", "GetSetNaviLabelEnable_IZIIHandler")]
		public virtual unsafe void SetNaviLabelEnable (int p0, bool p1, int p2, int p3)
		{
			const string __id = "setNaviLabelEnable.(IZII)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (p2);
				__args [3] = new JniArgumentValue (p3);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// The delegate type for setOfflineDataEnable takes one int and one boolean after the two
		/// pointers.
		/// </summary>
		static Delegate GetSetOfflineDataEnable_IZHandler ()
		{
			if (cb_setOfflineDataEnable_IZ == null)
				cb_setOfflineDataEnable_IZ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIZ_V) n_SetOfflineDataEnable_IZ);
			return cb_setOfflineDataEnable_IZ;
		}

		/// <summary>
		/// Resolves the engine and forwards both values to the virtual SetOfflineDataEnable.
		/// </summary>
		static void n_SetOfflineDataEnable_IZ (IntPtr jnienv, IntPtr native__this, int p0, bool p1)
		{
			global::Com.Renlera.Base.AE.Gmap.GLMapEngine __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetOfflineDataEnable (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// The signature (IZ)V has an int in slot 0 and a boolean in slot 1. No reference is
		/// passed, so there is no keep-alive.
		/// </summary>
		[global::Android.Runtime.Register ("setOfflineDataEnable", "(IZ)V", "GetSetOfflineDataEnable_IZHandler")]
		public virtual unsafe void SetOfflineDataEnable (int p0, bool p1)
		{
			const string __id = "setOfflineDataEnable.(IZ)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (p1);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// The Java method name setOvelayBundle appears in the id, the Register attribute and this
		/// handler's name, and all three must match character for character.
		/// </summary>
		static Delegate GetSetOvelayBundle_ILcom_renlera_base_ae_gmap_gloverlay_GLOverlayBundle_Handler ()
		{
			if (cb_setOvelayBundle_ILcom_renlera_base_ae_gmap_gloverlay_GLOverlayBundle_ == null)
				cb_setOvelayBundle_ILcom_renlera_base_ae_gmap_gloverlay_GLOverlayBundle_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIL_V) n_SetOvelayBundle_ILcom_renlera_base_ae_gmap_gloverlay_GLOverlayBundle_);
			return cb_setOvelayBundle_ILcom_renlera_base_ae_gmap_gloverlay_GLOverlayBundle_;
		}

		/// <summary>
		/// Resolves the engine and the GLOverlayBundle wrapper, neither taking ownership of the
		/// incoming references.
		/// </summary>
		static void n_SetOvelayBundle_ILcom_renlera_base_ae_gmap_gloverlay_GLOverlayBundle_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
		{
			global::Com.Renlera.Base.AE.Gmap.GLMapEngine __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Renlera.Base.AE.Gmap.Gloverlay.GLOverlayBundle p1 = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.Gloverlay.GLOverlayBundle> (native_p1, JniHandleOwnership.DoNotTransfer)!;
			__this.SetOvelayBundle (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// The signature (ILcom/…/GLOverlayBundle;)V has an int followed by an object reference.
		/// </summary>
		[global::Android.Runtime.Register ("setOvelayBundle", "(ILcom/renlera/base/ae/gmap/gloverlay/GLOverlayBundle;)V", "GetSetOvelayBundle_ILcom_renlera_base_ae_gmap_gloverlay_GLOverlayBundle_Handler")]
		public virtual unsafe void SetOvelayBundle (int p0, global::Com.Renlera.Base.AE.Gmap.Gloverlay.GLOverlayBundle p1)
		{
			const string __id = "setOvelayBundle.(ILcom/renlera/base/ae/gmap/gloverlay/GLOverlayBundle;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0);
				// A null bundle reaches Java as a zero handle, even though p1 is declared
				// non-nullable.
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the bundle wrapper alive until setOvelayBundle returns.
				GC.KeepAlive (p1);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// The delegate type for setParamater takes six ints after the environment and this
		/// pointers.
		/// </summary>
		static Delegate GetSetParamater_IIIIIIHandler ()
		{
			if (cb_setParamater_IIIIII == null)
				cb_setParamater_IIIIII = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIIIIII_V) n_SetParamater_IIIIII);
			return cb_setParamater_IIIIII;
		}

		/// <summary>
		/// Six int values are forwarded in the order received.
		/// </summary>
		static void n_SetParamater_IIIIII (IntPtr jnienv, IntPtr native__this, int p0, int p1, int p2, int p3, int p4, int p5)
		{
			global::Com.Renlera.Base.AE.Gmap.GLMapEngine __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetParamater (p0, p1, p2, p3, p4, p5);
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("setParamater", "(IIIIII)V", "GetSetParamater_IIIIIIHandler")]
		public virtual unsafe void SetParamater (int p0, int p1, int p2, int p3, int p4, int p5)
		{
			const string __id = "setParamater.(IIIIII)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [6];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (p2);
				__args [3] = new JniArgumentValue (p3);
				__args [4] = new JniArgumentValue (p4);
				__args [5] = new JniArgumentValue (p5);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// The delegate type for setProjectionCenter takes three ints after the two pointers.
		/// </summary>
		static Delegate GetSetProjectionCenter_IIIHandler ()
		{
			if (cb_setProjectionCenter_III == null)
				cb_setProjectionCenter_III = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIII_V) n_SetProjectionCenter_III);
			return cb_setProjectionCenter_III;
		}

		/// <summary>
		/// Forwards the three ints unchanged to the virtual SetProjectionCenter.
		/// </summary>
		static void n_SetProjectionCenter_III (IntPtr jnienv, IntPtr native__this, int p0, int p1, int p2)
		{
			global::Com.Renlera.Base.AE.Gmap.GLMapEngine __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetProjectionCenter (p0, p1, p2);
		}
#pragma warning restore 0169

		/// <summary>
		/// The signature (III)V has three int parameters and no reference, so three slots and no
		/// keep-alive.
		/// </summary>
		[global::Android.Runtime.Register ("setProjectionCenter", "(III)V", "GetSetProjectionCenter_IIIHandler")]
		public virtual unsafe void SetProjectionCenter (int p0, int p1, int p2)
		{
			const string __id = "setProjectionCenter.(III)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (p2);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// The delegate type for setRoadArrowEnable takes one int and one boolean after the two
		/// pointers.
		/// </summary>
		static Delegate GetSetRoadArrowEnable_IZHandler ()
		{
			if (cb_setRoadArrowEnable_IZ == null)
				cb_setRoadArrowEnable_IZ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIZ_V) n_SetRoadArrowEnable_IZ);
			return cb_setRoadArrowEnable_IZ;
		}

		static void n_SetRoadArrowEnable_IZ (IntPtr jnienv, IntPtr native__this, int p0, bool p1)
		{
			global::Com.Renlera.Base.AE.Gmap.GLMapEngine __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetRoadArrowEnable (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// The signature (IZ)V puts the int in slot 0 and the boolean in slot 1.
		/// </summary>
		[global::Android.Runtime.Register ("setRoadArrowEnable", "(IZ)V", "GetSetRoadArrowEnable_IZHandler")]
		public virtual unsafe void SetRoadArrowEnable (int p0, bool p1)
		{
			const string __id = "setRoadArrowEnable.(IZ)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (p1);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// The delegate type for setServiceViewRect takes seven ints after the two pointers,
		/// matching n_SetServiceViewRect.
		/// </summary>
		static Delegate GetSetServiceViewRect_IIIIIIIHandler ()
		{
			if (cb_setServiceViewRect_IIIIIII == null)
				cb_setServiceViewRect_IIIIIII = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIIIIIII_V) n_SetServiceViewRect_IIIIIII);
			return cb_setServiceViewRect_IIIIIII;
		}

		/// <summary>
		/// Seven int values are forwarded in the order received, with no conversion.
		/// </summary>
		static void n_SetServiceViewRect_IIIIIII (IntPtr jnienv, IntPtr native__this, int p0, int p1, int p2, int p3, int p4, int p5, int p6)
		{
			global::Com.Renlera.Base.AE.Gmap.GLMapEngine __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetServiceViewRect (p0, p1, p2, p3, p4, p5, p6);
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("setServiceViewRect", "(IIIIIII)V", "GetSetServiceViewRect_IIIIIIIHandler")]
		public virtual unsafe void SetServiceViewRect (int p0, int p1, int p2, int p3, int p4, int p5, int p6)
		{
			const string __id = "setServiceViewRect.(IIIIIII)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [7];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (p2);
				__args [3] = new JniArgumentValue (p3);
				__args [4] = new JniArgumentValue (p4);
				__args [5] = new JniArgumentValue (p5);
				__args [6] = new JniArgumentValue (p6);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// The delegate type for setSimple3DEnable takes one int and one boolean after the two
		/// pointers.
		/// </summary>
		static Delegate GetSetSimple3DEnable_IZHandler ()
		{
			if (cb_setSimple3DEnable_IZ == null)
				cb_setSimple3DEnable_IZ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIZ_V) n_SetSimple3DEnable_IZ);
			return cb_setSimple3DEnable_IZ;
		}

		static void n_SetSimple3DEnable_IZ (IntPtr jnienv, IntPtr native__this, int p0, bool p1)
		{
			global::Com.Renlera.Base.AE.Gmap.GLMapEngine __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetSimple3DEnable (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// The signature (IZ)V needs two value slots and no keep-alive.
		/// </summary>
		[global::Android.Runtime.Register ("setSimple3DEnable", "(IZ)V", "GetSetSimple3DEnable_IZHandler")]
		public virtual unsafe void SetSimple3DEnable (int p0, bool p1)
		{
			const string __id = "setSimple3DEnable.(IZ)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (p1);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// The byte array arrives as an object handle, so this handler uses the same delegate type
		/// _JniMarshal_PPIL_V as the int-plus-object handlers for setMapState and setOvelayBundle.
		/// </summary>
		static Delegate GetSetSkyTexture_IarrayBHandler ()
		{
			if (cb_setSkyTexture_IarrayB == null)
				cb_setSkyTexture_IarrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIL_V) n_SetSkyTexture_IarrayB);
			return cb_setSkyTexture_IarrayB;
		}

		/// <summary>
		/// Java passes an int and a byte[] reference. The managed override receives a copied byte
		/// array, not the Java array itself.
		/// </summary>
		static void n_SetSkyTexture_IarrayB (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
		{
			global::Com.Renlera.Base.AE.Gmap.GLMapEngine __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// GetArray copies the Java bytes into a new managed byte array. A zero handle gives
			// null.
			byte[]? p1 = (byte[]?) JNIEnv.GetArray (native_p1, JniHandleOwnership.DoNotTransfer, typeof (byte));
			// The virtual call lets a managed override of SetSkyTexture handle the texture bytes
			// sent from Java.
			__this.SetSkyTexture (p0, p1);
			// Copies the managed bytes back into the Java array so the Java caller sees any change
			// the override made. This is skipped when Java passed null.
			if (p1 != null)
				JNIEnv.CopyArray (p1, native_p1);
		}
#pragma warning restore 0169
	}
}
