/*
 * Exposes a Java overlay-layer class to C# through JNI, and lets Java reach managed overrides and
 * listeners. Each Java method is reached through three pieces. A public or protected wrapper turns
 * the arguments into JNI values and invokes the Java method through the shared _members cache. A
 * static n_ callback is what Java calls when a managed subclass overrides that method. A lazily
 * built delegate, whose getter is named in the method's Register attribute, connects the two. The
 * nested NativeFunCallListener interface is served by an invoker, which wraps Java objects that
 * implement it, and by an implementor, a Java-visible object that forwards each listener call to a
 * C# delegate or event.
 */
using Android.Runtime;
using System;
using System.Runtime.CompilerServices;
using Com.Amap.Api.Maps.Model;

namespace Com.Renlera.Base.Amap.Mapcore
{
	/// <summary>
	/// Java-side native overlay layer implementation.
	/// </summary>
	[global::Android.Runtime.Register ("com/renlera/base/amap/mapcore/AMapNativeGlOverlayLayer", DoNotGenerateAcw=true)]
	public class AMapNativeGlOverlayLayer : global::Com.Renlera.Base.Amap.Mapcore.NativeBase {
		/// <summary>
		/// Caches JNI class and member lookups for the Java class named here. Every field and
		/// method access below passes an id of the form name.signature, so a wrong signature shows
		/// up only when that member is first used.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members =
			new global::Android.Runtime.XAPeerMembers ("com/renlera/base/amap/mapcore/AMapNativeGlOverlayLayer", typeof (AMapNativeGlOverlayLayer));

		/// <summary>
		/// Wraps the Java field mNative, and the J in the id marks it as a Java long. Each get and
		/// set crosses JNI to read or write the field on the Java object, so nothing is cached on
		/// the managed side and each read returns whatever Java holds at that moment.
		/// </summary>
		[global::Android.Runtime.Register ("mNative")]
		protected long MNative {
			get {
				const string __id = "mNative.J";

				var __v = _members.InstanceFields.GetInt64Value (__id, this);
				return __v;
			}
			set {
				const string __id = "mNative.J";

				try {
					// Writes the value straight into the Java field. The try/finally has no
					// cleanup, because a long leaves no reference to free.
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2072:Target parameter argument does not satisfy 'DynamicallyAccessedMembersAttribute' in call to target method. The return value of the source method does not have matching annotations.", Justification = "Types preserved by [Register]/MCW")]
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when a Java object already exists and needs a managed wrapper. transfer says
		/// whether this wrapper takes over the given reference or leaves it with the caller.
		/// </summary>
		protected AMapNativeGlOverlayLayer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe AMapNativeGlOverlayLayer () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "()V";

			// A non-zero handle means this peer is already bound to a Java object, so creation is
			// skipped. Going on would bind it to a second Java object.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				// Passing the runtime type lets a managed subclass get an instance of its own Java
				// class rather than of this base class.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
				// The new local reference is handed to this wrapper, which takes ownership of it.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the Java constructor only after the handle is bound, so Java code called
				// from that constructor can already find this managed peer.
				_members.InstanceMethods.FinishCreateInstance (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for Java's getNative callback, built on first request and then reused. The
		/// static field keeps it reachable for as long as Java may call it.
		/// </summary>
		static Delegate? cb_getNative;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute of Native. The runtime asks for it when a managed
		/// subclass overrides Native, so Java calls to getNative land in n_GetNative.
		/// </summary>
		static Delegate GetGetNativeHandler ()
		{
			if (cb_getNative == null)
				cb_getNative = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_J) n_GetNative);
			return cb_getNative;
		}

		/// <summary>
		/// Entry point from Java. It finds the managed peer for the Java this without taking over
		/// its reference, then reads the virtual Native property so that a subclass override runs.
		/// </summary>
		static long n_GetNative (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Mapcore.AMapNativeGlOverlayLayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Native;
		}
#pragma warning restore 0169

		/// <summary>
		/// Returns the long given by the Java method getNative(), invoked virtually. That is a
		/// method call, not a direct read of the mNative field that MNative exposes.
		/// </summary>
		protected override unsafe long Native {
			[global::Android.Runtime.Register ("getNative", "()J", "GetGetNativeHandler")]
			get {
				const string __id = "getNative.()J";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for Java clear calls, built by the handler getter below.
		/// </summary>
		static Delegate? cb_clear_arrayLjava_lang_String_;
#pragma warning disable 0169
		static Delegate GetClear_arrayLjava_lang_String_Handler ()
		{
			if (cb_clear_arrayLjava_lang_String_ == null)
				cb_clear_arrayLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Clear_arrayLjava_lang_String_);
			return cb_clear_arrayLjava_lang_String_;
		}

		/// <summary>
		/// Java calls here when a managed subclass overrides clear. The Java String[] is copied
		/// into a managed array, the override runs, and element changes are copied back into the
		/// Java array so the Java caller sees them.
		/// </summary>
		static void n_Clear_arrayLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Mapcore.AMapNativeGlOverlayLayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = (string[]?) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (string));
			__this.Clear (p0!);
			// Copy back only when an array exists, since the override may have changed its
			// elements.
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("clear", "([Ljava/lang/String;)V", "GetClear_arrayLjava_lang_String_Handler")]
		public virtual unsafe void Clear (params string[]? p0)
		{
			const string __id = "clear.([Ljava/lang/String;)V";
			// Builds a Java array copy of p0 as a local reference before the call.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			try {
				// One JNI argument slot on the stack, holding the array reference.
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Copy-back and release happen only for a non-null p0. They sit in finally, so the
				// local reference is freed even if the Java call throws.
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
				// Keeps the managed array reachable until all JNI work on it is finished.
				global::System.GC.KeepAlive (p0);
			}
		}

		static Delegate? cb_contain_Lcom_amap_api_maps_model_LatLng_I;
#pragma warning disable 0169
		static Delegate GetContain_Lcom_amap_api_maps_model_LatLng_IHandler ()
		{
			if (cb_contain_Lcom_amap_api_maps_model_LatLng_I == null)
				cb_contain_Lcom_amap_api_maps_model_LatLng_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_L) n_Contain_Lcom_amap_api_maps_model_LatLng_I);
			return cb_contain_Lcom_amap_api_maps_model_LatLng_I;
		}

		/// <summary>
		/// Java entry for a managed override of contain. The LatLng is wrapped without taking its
		/// reference and the int passes through. The managed string result becomes a new Java
		/// string, returned to Java as a local reference.
		/// </summary>
		static IntPtr n_Contain_Lcom_amap_api_maps_model_LatLng_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Mapcore.AMapNativeGlOverlayLayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.LatLng> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.NewString (__this.Contain (p0!, p1));
			return __ret;
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("contain", "(Lcom/amap/api/maps/model/LatLng;I)Ljava/lang/String;", "GetContain_Lcom_amap_api_maps_model_LatLng_IHandler")]
		public virtual unsafe string? Contain (global::Com.Amap.Api.Maps.Model.LatLng? p0, int p1)
		{
			const string __id = "contain.(Lcom/amap/api/maps/model/LatLng;I)Ljava/lang/String;";
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				// A null LatLng becomes IntPtr.Zero, which Java sees as null.
				__args [0] = new global::Java.Interop.JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new global::Java.Interop.JniArgumentValue (p1);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// TransferLocalRef lets the conversion free the returned local reference after the
				// text has been copied.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps p0 alive until the call returns, so its Java handle cannot be released by
				// a finalizer in the middle of the call.
				global::System.GC.KeepAlive (p0);
			}
		}

		static Delegate? cb_createNative;
#pragma warning disable 0169
		static Delegate GetCreateNativeHandler ()
		{
			if (cb_createNative == null)
				cb_createNative = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_CreateNative);
			return cb_createNative;
		}

		/// <summary>
		/// Java entry for a managed override of the no-argument createNative.
		/// </summary>
		static void n_CreateNative (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Mapcore.AMapNativeGlOverlayLayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.CreateNative ();
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("createNative", "()V", "GetCreateNativeHandler")]
		protected override unsafe void CreateNative ()
		{
			const string __id = "createNative.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		static Delegate? cb_createNative_J;
#pragma warning disable 0169
		static Delegate GetCreateNative_JHandler ()
		{
			if (cb_createNative_J == null)
				cb_createNative_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJ_V) n_CreateNative_J);
			return cb_createNative_J;
		}

		/// <summary>
		/// Java entry for the createNative(long) overload. The long arrives as a plain value, with
		/// no reference to manage.
		/// </summary>
		static void n_CreateNative_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Mapcore.AMapNativeGlOverlayLayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.CreateNative (p0);
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("createNative", "(J)V", "GetCreateNative_JHandler")]
		public virtual unsafe void CreateNative (long p0)
		{
			const string __id = "createNative.(J)V";
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		static Delegate? cb_createOverlay_Ljava_lang_String_Lcom_amap_api_maps_model_BaseOptions_;
#pragma warning disable 0169
		static Delegate GetCreateOverlay_Ljava_lang_String_Lcom_amap_api_maps_model_BaseOptions_Handler ()
		{
			if (cb_createOverlay_Ljava_lang_String_Lcom_amap_api_maps_model_BaseOptions_ == null)
				cb_createOverlay_Ljava_lang_String_Lcom_amap_api_maps_model_BaseOptions_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_CreateOverlay_Ljava_lang_String_Lcom_amap_api_maps_model_BaseOptions_);
			return cb_createOverlay_Ljava_lang_String_Lcom_amap_api_maps_model_BaseOptions_;
		}

		/// <summary>
		/// Java entry for createOverlay. The Java string is copied into a managed string, and the
		/// options object is wrapped without taking ownership of its reference.
		/// </summary>
		static void n_CreateOverlay_Ljava_lang_String_Lcom_amap_api_maps_model_BaseOptions_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Mapcore.AMapNativeGlOverlayLayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			var p1 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.BaseOptions> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.CreateOverlay (p0, p1);
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("createOverlay", "(Ljava/lang/String;Lcom/amap/api/maps/model/BaseOptions;)V", "GetCreateOverlay_Ljava_lang_String_Lcom_amap_api_maps_model_BaseOptions_Handler")]
		public virtual unsafe void CreateOverlay (string? p0, global::Com.Amap.Api.Maps.Model.BaseOptions? p1)
		{
			const string __id = "createOverlay.(Ljava/lang/String;Lcom/amap/api/maps/model/BaseOptions;)V";
			// Creates a new Java string as a local reference, which finally frees whatever the
			// call does.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_p0);
				__args [1] = new global::Java.Interop.JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				// Keeps the options wrapper alive until Java has used its handle.
				global::System.GC.KeepAlive (p1);
			}
		}

		static Delegate? cb_finalizeNative;
#pragma warning disable 0169
		static Delegate GetFinalizeNativeHandler ()
		{
			if (cb_finalizeNative == null)
				cb_finalizeNative = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_FinalizeNative);
			return cb_finalizeNative;
		}

		/// <summary>
		/// Java entry for a managed override of finalizeNative.
		/// </summary>
		static void n_FinalizeNative (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Mapcore.AMapNativeGlOverlayLayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.FinalizeNative ();
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("finalizeNative", "()V", "GetFinalizeNativeHandler")]
		protected override unsafe void FinalizeNative ()
		{
			const string __id = "finalizeNative.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		static Delegate? cb_getCurrentParticleNum_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetCurrentParticleNum_Ljava_lang_String_Handler ()
		{
			if (cb_getCurrentParticleNum_Ljava_lang_String_ == null)
				cb_getCurrentParticleNum_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_I) n_GetCurrentParticleNum_Ljava_lang_String_);
			return cb_getCurrentParticleNum_Ljava_lang_String_;
		}

		/// <summary>
		/// Java entry for getCurrentParticleNum. It converts the Java string, calls the managed
		/// method and returns its int unchanged.
		/// </summary>
		static int n_GetCurrentParticleNum_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Mapcore.AMapNativeGlOverlayLayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.GetCurrentParticleNum (p0);
			return __ret;
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("getCurrentParticleNum", "(Ljava/lang/String;)I", "GetGetCurrentParticleNum_Ljava_lang_String_Handler")]
		public virtual unsafe int GetCurrentParticleNum (string? p0)
		{
			const string __id = "getCurrentParticleNum.(Ljava/lang/String;)I";
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_p0);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
				// Frees the string's local reference after the call, even if the call threw.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate? cb_getNativeProperties_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object_;
#pragma warning disable 0169
		static Delegate GetGetNativeProperties_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object_Handler ()
		{
			if (cb_getNativeProperties_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object_ == null)
				cb_getNativeProperties_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_L) n_GetNativeProperties_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object_);
			return cb_getNativeProperties_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object_;
		}

		/// <summary>
		/// Java entry for getNativeProperties. Both strings are copied and the Object[] becomes a
		/// managed array. The managed result becomes a local reference for Java, and element
		/// changes are copied back before returning.
		/// </summary>
		static IntPtr n_GetNativeProperties_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Mapcore.AMapNativeGlOverlayLayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			var p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			var p2 = (global::Java.Lang.Object[]?) JNIEnv.GetArray (native_p2, JniHandleOwnership.DoNotTransfer, typeof (global::Java.Lang.Object));
			// ToLocalJniHandle hands Java a local reference to the returned object.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetNativeProperties (p0, p1, p2));
			// Copy back only when an array came in, since the override may have replaced elements.
			if (p2 != null)
				JNIEnv.CopyArray<global::Java.Lang.Object> (p2, native_p2);
			return __ret;
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("getNativeProperties", "(Ljava/lang/String;Ljava/lang/String;[Ljava/lang/Object;)Ljava/lang/Object;", "GetGetNativeProperties_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object_Handler")]
		public virtual unsafe global::Java.Lang.Object? GetNativeProperties (string? p0, string? p1, global::Java.Lang.Object[]? p2)
		{
			const string __id = "getNativeProperties.(Ljava/lang/String;Ljava/lang/String;[Ljava/lang/Object;)Ljava/lang/Object;";
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			// Three local references are made here and finally releases all of them; the array's
			// only when p2 is not null.
			IntPtr native_p2 = JNIEnv.NewArray<global::Java.Lang.Object> (p2);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [3];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_p0);
				__args [1] = new global::Java.Interop.JniArgumentValue (native_p1);
				__args [2] = new global::Java.Interop.JniArgumentValue (native_p2);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Wraps the returned reference as a Java.Lang.Object and takes over its local
				// reference.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
				if (p2 != null) {
					JNIEnv.CopyArray<global::Java.Lang.Object> (native_p2, p2);
					JNIEnv.DeleteLocalRef (native_p2);
				}
				// Keeps p2 reachable until the copy-back is done.
				global::System.GC.KeepAlive (p2);
			}
		}

		static Delegate? cb_removeOverlay_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetRemoveOverlay_Ljava_lang_String_Handler ()
		{
			if (cb_removeOverlay_Ljava_lang_String_ == null)
				cb_removeOverlay_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_RemoveOverlay_Ljava_lang_String_);
			return cb_removeOverlay_Ljava_lang_String_;
		}

		/// <summary>
		/// Java entry for removeOverlay. The Java string becomes a managed string before the
		/// managed method runs.
		/// </summary>
		static void n_RemoveOverlay_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Mapcore.AMapNativeGlOverlayLayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.RemoveOverlay (p0);
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("removeOverlay", "(Ljava/lang/String;)V", "GetRemoveOverlay_Ljava_lang_String_Handler")]
		public virtual unsafe void RemoveOverlay (string? p0)
		{
			const string __id = "removeOverlay.(Ljava/lang/String;)V";
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate? cb_render_IIZ;
#pragma warning disable 0169
		static Delegate GetRender_IIZHandler ()
		{
			if (cb_render_IIZ == null)
				cb_render_IIZ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIIZ_V) n_Render_IIZ);
			return cb_render_IIZ;
		}

		/// <summary>
		/// Java entry for render. Two ints and a bool arrive as plain values and go straight to the
		/// managed method.
		/// </summary>
		static void n_Render_IIZ (IntPtr jnienv, IntPtr native__this, int p0, int p1, bool p2)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Mapcore.AMapNativeGlOverlayLayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Render (p0, p1, p2);
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("render", "(IIZ)V", "GetRender_IIZHandler")]
		public virtual unsafe void Render (int p0, int p1, bool p2)
		{
			const string __id = "render.(IIZ)V";
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [3];
				__args [0] = new global::Java.Interop.JniArgumentValue (p0);
				__args [1] = new global::Java.Interop.JniArgumentValue (p1);
				__args [2] = new global::Java.Interop.JniArgumentValue (p2);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		static Delegate? cb_setAMapEngine_J;
#pragma warning disable 0169
		static Delegate GetSetAMapEngine_JHandler ()
		{
			if (cb_setAMapEngine_J == null)
				cb_setAMapEngine_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJ_V) n_SetAMapEngine_J);
			return cb_setAMapEngine_J;
		}

		/// <summary>
		/// Java entry for setAMapEngine, which passes the long through unchanged.
		/// </summary>
		static void n_SetAMapEngine_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Mapcore.AMapNativeGlOverlayLayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetAMapEngine (p0);
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("setAMapEngine", "(J)V", "GetSetAMapEngine_JHandler")]
		public virtual unsafe void SetAMapEngine (long p0)
		{
			const string __id = "setAMapEngine.(J)V";
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		static Delegate? cb_setNativeFunCallListener_Lcom_renlera_base_amap_mapcore_AMapNativeGlOverlayLayer_NativeFunCallListener_;
#pragma warning disable 0169
		static Delegate GetSetNativeFunCallListener_Lcom_renlera_base_amap_mapcore_AMapNativeGlOverlayLayer_NativeFunCallListener_Handler ()
		{
			if (cb_setNativeFunCallListener_Lcom_renlera_base_amap_mapcore_AMapNativeGlOverlayLayer_NativeFunCallListener_ == null)
				cb_setNativeFunCallListener_Lcom_renlera_base_amap_mapcore_AMapNativeGlOverlayLayer_NativeFunCallListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetNativeFunCallListener_Lcom_renlera_base_amap_mapcore_AMapNativeGlOverlayLayer_NativeFunCallListener_);
			return cb_setNativeFunCallListener_Lcom_renlera_base_amap_mapcore_AMapNativeGlOverlayLayer_NativeFunCallListener_;
		}

		/// <summary>
		/// Java entry for setNativeFunCallListener. The listener reference is wrapped as
		/// INativeFunCallListener through the runtime's object lookup.
		/// </summary>
		static void n_SetNativeFunCallListener_Lcom_renlera_base_amap_mapcore_AMapNativeGlOverlayLayer_NativeFunCallListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Mapcore.AMapNativeGlOverlayLayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Mapcore.AMapNativeGlOverlayLayer.INativeFunCallListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetNativeFunCallListener (p0);
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("setNativeFunCallListener", "(Lcom/renlera/base/amap/mapcore/AMapNativeGlOverlayLayer$NativeFunCallListener;)V", "GetSetNativeFunCallListener_Lcom_renlera_base_amap_mapcore_AMapNativeGlOverlayLayer_NativeFunCallListener_Handler")]
		public virtual unsafe void SetNativeFunCallListener (global::Com.Renlera.Base.Amap.Mapcore.AMapNativeGlOverlayLayer.INativeFunCallListener? p0)
		{
			const string __id = "setNativeFunCallListener.(Lcom/renlera/base/amap/mapcore/AMapNativeGlOverlayLayer$NativeFunCallListener;)V";
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the listener wrapper alive until Java has received its handle.
				global::System.GC.KeepAlive (p0);
			}
		}

		static Delegate? cb_updateOptions_Ljava_lang_String_Lcom_amap_api_maps_model_BaseOptions_;
#pragma warning disable 0169
		static Delegate GetUpdateOptions_Ljava_lang_String_Lcom_amap_api_maps_model_BaseOptions_Handler ()
		{
			if (cb_updateOptions_Ljava_lang_String_Lcom_amap_api_maps_model_BaseOptions_ == null)
				cb_updateOptions_Ljava_lang_String_Lcom_amap_api_maps_model_BaseOptions_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_UpdateOptions_Ljava_lang_String_Lcom_amap_api_maps_model_BaseOptions_);
			return cb_updateOptions_Ljava_lang_String_Lcom_amap_api_maps_model_BaseOptions_;
		}

		static void n_UpdateOptions_Ljava_lang_String_Lcom_amap_api_maps_model_BaseOptions_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Mapcore.AMapNativeGlOverlayLayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			var p1 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.BaseOptions> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.UpdateOptions (p0, p1);
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("updateOptions", "(Ljava/lang/String;Lcom/amap/api/maps/model/BaseOptions;)V", "GetUpdateOptions_Ljava_lang_String_Lcom_amap_api_maps_model_BaseOptions_Handler")]
		public virtual unsafe void UpdateOptions (string? p0, global::Com.Amap.Api.Maps.Model.BaseOptions? p1)
		{
			const string __id = "updateOptions.(Ljava/lang/String;Lcom/amap/api/maps/model/BaseOptions;)V";
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_p0);
				__args [1] = new global::Java.Interop.JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				global::System.GC.KeepAlive (p1);
			}
		}

		/// <summary>
		/// Weak slot for the implementor behind the GetBuildInImageData property. It does not keep
		/// that implementor alive.
		/// </summary>
		WeakReference? weak_implementor_GetBuildInImageData;
		/// <summary>
		/// Returns the implementor only while the weak reference still has a live target. Otherwise
		/// it returns null, as if none had been set.
		/// </summary>
		INativeFunCallListenerImplementor? ImplGetBuildInImageData {
			get {
				if (weak_implementor_GetBuildInImageData == null || !weak_implementor_GetBuildInImageData.IsAlive)
					return null;
				return weak_implementor_GetBuildInImageData.Target as INativeFunCallListenerImplementor;
			}
			// trackResurrection is true, so the reference keeps tracking its target after
			// finalization until the target is actually reclaimed.
			set { weak_implementor_GetBuildInImageData = new WeakReference (value, true); }
		}

		/// <summary>
		/// Reads the GetBuildInImageData handler from the implementor in the weak slot, or returns
		/// null when there is none.
		/// </summary>
		public NativeFunCallGetBuildInImageDataHandler? GetBuildInImageData {
			get {
				INativeFunCallListenerImplementor? __h = ImplGetBuildInImageData;
				return __h == null ? null : __h.GetBuildInImageDataHandler;
			}
			set {
				INativeFunCallListenerImplementor? __h = ImplGetBuildInImageData;
				if (__h == null) {
					__h = new INativeFunCallListenerImplementor (this);
					ImplGetBuildInImageData = __h;
				} else
					__h.GetBuildInImageDataHandler = value;
			}
		}

		/// <summary>
		/// Same weak-slot pattern as GetBuildInImageData, for the GetCustomImageData callback, with
		/// its own slot.
		/// </summary>
		WeakReference? weak_implementor_GetCustomImageData;
		INativeFunCallListenerImplementor? ImplGetCustomImageData {
			get {
				if (weak_implementor_GetCustomImageData == null || !weak_implementor_GetCustomImageData.IsAlive)
					return null;
				return weak_implementor_GetCustomImageData.Target as INativeFunCallListenerImplementor;
			}
			set { weak_implementor_GetCustomImageData = new WeakReference (value, true); }
		}

		/// <summary>
		/// Reads the GetCustomImageData handler through its own weak slot, or returns null when the
		/// implementor is gone.
		/// </summary>
		public NativeFunCallGetCustomImageDataHandler? GetCustomImageData {
			get {
				INativeFunCallListenerImplementor? __h = ImplGetCustomImageData;
				return __h == null ? null : __h.GetCustomImageDataHandler;
			}
			set {
				INativeFunCallListenerImplementor? __h = ImplGetCustomImageData;
				if (__h == null) {
					__h = new INativeFunCallListenerImplementor (this);
					ImplGetCustomImageData = __h;
				} else
					__h.GetCustomImageDataHandler = value;
			}
		}

		/// <summary>
		/// Weak slot for the GetInfoContents callback, separate from the others.
		/// </summary>
		WeakReference? weak_implementor_GetInfoContents;
		INativeFunCallListenerImplementor? ImplGetInfoContents {
			get {
				if (weak_implementor_GetInfoContents == null || !weak_implementor_GetInfoContents.IsAlive)
					return null;
				return weak_implementor_GetInfoContents.Target as INativeFunCallListenerImplementor;
			}
			set { weak_implementor_GetInfoContents = new WeakReference (value, true); }
		}

		/// <summary>
		/// Reads the GetInfoContents handler through its own weak slot, or returns null when the
		/// implementor is gone.
		/// </summary>
		public NativeFunCallGetInfoContentsHandler? GetInfoContents {
			get {
				INativeFunCallListenerImplementor? __h = ImplGetInfoContents;
				return __h == null ? null : __h.GetInfoContentsHandler;
			}
			set {
				INativeFunCallListenerImplementor? __h = ImplGetInfoContents;
				if (__h == null) {
					__h = new INativeFunCallListenerImplementor (this);
					ImplGetInfoContents = __h;
				} else
					__h.GetInfoContentsHandler = value;
			}
		}

		/// <summary>
		/// Weak slot for the GetInfoWindow callback.
		/// </summary>
		WeakReference? weak_implementor_GetInfoWindow;
		INativeFunCallListenerImplementor? ImplGetInfoWindow {
			get {
				if (weak_implementor_GetInfoWindow == null || !weak_implementor_GetInfoWindow.IsAlive)
					return null;
				return weak_implementor_GetInfoWindow.Target as INativeFunCallListenerImplementor;
			}
			set { weak_implementor_GetInfoWindow = new WeakReference (value, true); }
		}

		/// <summary>
		/// Reads the GetInfoWindow handler through its weak slot, or returns null when there is no
		/// live implementor.
		/// </summary>
		public NativeFunCallGetInfoWindowHandler? GetInfoWindow {
			get {
				INativeFunCallListenerImplementor? __h = ImplGetInfoWindow;
				return __h == null ? null : __h.GetInfoWindowHandler;
			}
			set {
				INativeFunCallListenerImplementor? __h = ImplGetInfoWindow;
				if (__h == null) {
					__h = new INativeFunCallListenerImplementor (this);
					ImplGetInfoWindow = __h;
				} else
					__h.GetInfoWindowHandler = value;
			}
		}

		/// <summary>
		/// Weak slot for the GetInfoWindowClick callback.
		/// </summary>
		WeakReference? weak_implementor_GetInfoWindowClick;
		INativeFunCallListenerImplementor? ImplGetInfoWindowClick {
			get {
				if (weak_implementor_GetInfoWindowClick == null || !weak_implementor_GetInfoWindowClick.IsAlive)
					return null;
				return weak_implementor_GetInfoWindowClick.Target as INativeFunCallListenerImplementor;
			}
			set { weak_implementor_GetInfoWindowClick = new WeakReference (value, true); }
		}

		/// <summary>
		/// Reads the GetInfoWindowClick handler through its weak slot, or returns null when there
		/// is no live implementor.
		/// </summary>
		public NativeFunCallGetInfoWindowClickHandler? GetInfoWindowClick {
			get {
				INativeFunCallListenerImplementor? __h = ImplGetInfoWindowClick;
				return __h == null ? null : __h.GetInfoWindowClickHandler;
			}
			set {
				INativeFunCallListenerImplementor? __h = ImplGetInfoWindowClick;
				if (__h == null) {
					__h = new INativeFunCallListenerImplementor (this);
					ImplGetInfoWindowClick = __h;
				} else
					__h.GetInfoWindowClickHandler = value;
			}
		}

		/// <summary>
		/// Weak slot for the GetInfoWindowUpdateOffsetTime callback, the only one here whose
		/// handler returns a long.
		/// </summary>
		WeakReference? weak_implementor_GetInfoWindowUpdateOffsetTime;
		INativeFunCallListenerImplementor? ImplGetInfoWindowUpdateOffsetTime {
			get {
				if (weak_implementor_GetInfoWindowUpdateOffsetTime == null || !weak_implementor_GetInfoWindowUpdateOffsetTime.IsAlive)
					return null;
				return weak_implementor_GetInfoWindowUpdateOffsetTime.Target as INativeFunCallListenerImplementor;
			}
			set { weak_implementor_GetInfoWindowUpdateOffsetTime = new WeakReference (value, true); }
		}

		/// <summary>
		/// Reads the GetInfoWindowUpdateOffsetTime handler through its weak slot, or returns null
		/// when there is no live implementor.
		/// </summary>
		public NativeFunCallGetInfoWindowUpdateOffsetTimeHandler? GetInfoWindowUpdateOffsetTime {
			get {
				INativeFunCallListenerImplementor? __h = ImplGetInfoWindowUpdateOffsetTime;
				return __h == null ? null : __h.GetInfoWindowUpdateOffsetTimeHandler;
			}
			set {
				INativeFunCallListenerImplementor? __h = ImplGetInfoWindowUpdateOffsetTime;
				if (__h == null) {
					__h = new INativeFunCallListenerImplementor (this);
					ImplGetInfoWindowUpdateOffsetTime = __h;
				} else
					__h.GetInfoWindowUpdateOffsetTimeHandler = value;
			}
		}

		/// <summary>
		/// Weak slot for the GetOverturnInfoWindow callback.
		/// </summary>
		WeakReference? weak_implementor_GetOverturnInfoWindow;
		INativeFunCallListenerImplementor? ImplGetOverturnInfoWindow {
			get {
				if (weak_implementor_GetOverturnInfoWindow == null || !weak_implementor_GetOverturnInfoWindow.IsAlive)
					return null;
				return weak_implementor_GetOverturnInfoWindow.Target as INativeFunCallListenerImplementor;
			}
			set { weak_implementor_GetOverturnInfoWindow = new WeakReference (value, true); }
		}

		/// <summary>
		/// Reads the GetOverturnInfoWindow handler through its weak slot, or returns null when
		/// there is no live implementor.
		/// </summary>
		public NativeFunCallGetOverturnInfoWindowHandler? GetOverturnInfoWindow {
			get {
				INativeFunCallListenerImplementor? __h = ImplGetOverturnInfoWindow;
				return __h == null ? null : __h.GetOverturnInfoWindowHandler;
			}
			set {
				INativeFunCallListenerImplementor? __h = ImplGetOverturnInfoWindow;
				if (__h == null) {
					__h = new INativeFunCallListenerImplementor (this);
					ImplGetOverturnInfoWindow = __h;
				} else
					__h.GetOverturnInfoWindowHandler = value;
			}
		}

		/// <summary>
		/// Weak slot for the GetOverturnInfoWindowClick callback.
		/// </summary>
		WeakReference? weak_implementor_GetOverturnInfoWindowClick;
		INativeFunCallListenerImplementor? ImplGetOverturnInfoWindowClick {
			get {
				if (weak_implementor_GetOverturnInfoWindowClick == null || !weak_implementor_GetOverturnInfoWindowClick.IsAlive)
					return null;
				return weak_implementor_GetOverturnInfoWindowClick.Target as INativeFunCallListenerImplementor;
			}
			set { weak_implementor_GetOverturnInfoWindowClick = new WeakReference (value, true); }
		}

		/// <summary>
		/// Reads the GetOverturnInfoWindowClick handler through its weak slot, or returns null when
		/// there is no live implementor.
		/// </summary>
		public NativeFunCallGetOverturnInfoWindowClickHandler? GetOverturnInfoWindowClick {
			get {
				INativeFunCallListenerImplementor? __h = ImplGetOverturnInfoWindowClick;
				return __h == null ? null : __h.GetOverturnInfoWindowClickHandler;
			}
			set {
				INativeFunCallListenerImplementor? __h = ImplGetOverturnInfoWindowClick;
				if (__h == null) {
					__h = new INativeFunCallListenerImplementor (this);
					ImplGetOverturnInfoWindowClick = __h;
				} else
					__h.GetOverturnInfoWindowClickHandler = value;
			}
		}

		/// <summary>
		/// Single weak slot shared by the RedrawInfowindow and SetRunLowFrame events. Handlers of
		/// both go into one implementor and one listener registration.
		/// </summary>
		WeakReference? weak_implementor_SetNativeFunCallListener;

		/// <summary>
		/// Adding a handler reuses the implementor in the shared slot, or creates one through
		/// __CreateINativeFunCallListenerImplementor and registers it with
		/// SetNativeFunCallListener. The handler is then appended to OnRedrawInfowindowHandler.
		/// </summary>
		public event EventHandler RedrawInfowindow {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<INativeFunCallListener, INativeFunCallListenerImplementor>(
						ref weak_implementor_SetNativeFunCallListener,
						__CreateINativeFunCallListenerImplementor,
						SetNativeFunCallListener,
						__h => __h.OnRedrawInfowindowHandler += value);
			}
			remove {
				// Removing a handler detaches it from OnRedrawInfowindowHandler. __IsEmpty and a
				// call that passes null to SetNativeFunCallListener let the helper drop the
				// Java-side registration once no handler field of the implementor is set.
				global::Java.Interop.EventHelper.RemoveEventHandler<INativeFunCallListener, INativeFunCallListenerImplementor>(
						ref weak_implementor_SetNativeFunCallListener,
						INativeFunCallListenerImplementor.__IsEmpty,
						__v => SetNativeFunCallListener (null),
						__h => __h.OnRedrawInfowindowHandler -= value);
			}
		}

		/// <summary>
		/// Same shared-slot scheme as RedrawInfowindow, for Java onSetRunLowFrame. Each call
		/// reaches handlers as SetRunLowFrameEventArgs carrying the bool.
		/// </summary>
		public event EventHandler<SetRunLowFrameEventArgs> SetRunLowFrame {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<INativeFunCallListener, INativeFunCallListenerImplementor>(
						ref weak_implementor_SetNativeFunCallListener,
						__CreateINativeFunCallListenerImplementor,
						SetNativeFunCallListener,
						__h => __h.OnSetRunLowFrameHandler += value);
			}
			remove {
				// Removing a SetRunLowFrame handler leaves the registration in place while any
				// RedrawInfowindow handler remains, because __IsEmpty checks every handler field.
				global::Java.Interop.EventHelper.RemoveEventHandler<INativeFunCallListener, INativeFunCallListenerImplementor>(
						ref weak_implementor_SetNativeFunCallListener,
						INativeFunCallListenerImplementor.__IsEmpty,
						__v => SetNativeFunCallListener (null),
						__h => __h.OnSetRunLowFrameHandler -= value);
			}
		}

		/// <summary>
		/// Passes this layer as sender, so event handlers receive the layer as their sender
		/// argument.
		/// </summary>
		INativeFunCallListenerImplementor __CreateINativeFunCallListenerImplementor ()
		{
			return new INativeFunCallListenerImplementor (this);
		}

		/// <summary>
		/// Managed view of a Java object that implements NativeFunCallListener. Each interface
		/// method is looked up and called on the wrapped object through raw JNI.
		/// </summary>
		[global::Android.Runtime.Register ("com/renlera/base/amap/mapcore/AMapNativeGlOverlayLayer$NativeFunCallListener", DoNotGenerateAcw=true)]
		internal class INativeFunCallListenerInvoker : global::Java.Lang.Object, INativeFunCallListener {
			static readonly global::Java.Interop.JniPeerMembers _members =
				new global::Android.Runtime.XAPeerMembers ("com/renlera/base/amap/mapcore/AMapNativeGlOverlayLayer$NativeFunCallListener", typeof (INativeFunCallListenerInvoker));

			/// <summary>
			/// Global reference to the wrapped object's own class, not the interface class. Method
			/// IDs are resolved against it, and Dispose releases it.
			/// </summary>
			nint class_ref;

			/// <summary>
			/// The interface's class, used by Validate to check the incoming object.
			/// </summary>
			static IntPtr java_class_ref
			{
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				// Reports the object's concrete class, held in class_ref.
				get { return class_ref; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Converts a JNI handle to the interface type through the runtime's object lookup.
			/// </summary>
			public static global::Com.Renlera.Base.Amap.Mapcore.AMapNativeGlOverlayLayer.INativeFunCallListener? GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Mapcore.AMapNativeGlOverlayLayer.INativeFunCallListener> (handle, transfer);
			}

			static IntPtr Validate (IntPtr handle)
			{
				// Runs inside the base constructor call. An object that does not implement the
				// interface is therefore rejected with InvalidCastException before any wrapper is
				// bound to it.
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException ($"Unable to convert instance of type '{JNIEnv.GetClassNameFromInstance (handle)}' to type 'com.renlera.base.amap.mapcore.AMapNativeGlOverlayLayer.NativeFunCallListener'.");
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				// Deletes the global class reference once and zeroes it, so a second Dispose does
				// not delete it again.
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public INativeFunCallListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass gives a local reference that is valid only in the current JNI
				// frame. It is promoted to a global reference so class_ref stays valid for later
				// calls, and then the local one is freed.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			static Delegate? cb_getBuildInImageData_I;
#pragma warning disable 0169
			static Delegate GetGetBuildInImageData_IHandler ()
			{
				if (cb_getBuildInImageData_I == null)
					cb_getBuildInImageData_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_GetBuildInImageData_I);
				return cb_getBuildInImageData_I;
			}

			/// <summary>
			/// Java enters here when any managed implementation of the interface is called, because
			/// the interface's Register attributes name these handler getters on the invoker. The
			/// int passes through, and the returned descriptor goes back as a local reference.
			/// </summary>
			static IntPtr n_GetBuildInImageData_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				global::Com.Renlera.Base.Amap.Mapcore.AMapNativeGlOverlayLayer.INativeFunCallListener __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Mapcore.AMapNativeGlOverlayLayer.INativeFunCallListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				return JNIEnv.ToLocalJniHandle (__this.GetBuildInImageData (p0));
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID cached per invoker on first use; zero means it has not been looked up yet.
			/// </summary>
			IntPtr id_getBuildInImageData_I;
			/// <summary>
			/// Calls getBuildInImageData on the wrapped Java object with one int. It wraps the
			/// BitmapDescriptor it returns and takes over the returned local reference.
			/// </summary>
			public unsafe global::Com.Amap.Api.Maps.Model.BitmapDescriptor? GetBuildInImageData (int p0)
			{
				if (id_getBuildInImageData_I == IntPtr.Zero)
					id_getBuildInImageData_I = JNIEnv.GetMethodID (class_ref, "getBuildInImageData", "(I)Lcom/amap/api/maps/model/BitmapDescriptor;");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.BitmapDescriptor> (JNIEnv.CallObjectMethod  (Handle, id_getBuildInImageData_I, __args), JniHandleOwnership.TransferLocalRef);
			}

			static Delegate? cb_getCustomImageData_Lcom_amap_api_maps_model_ImageOptions_;
#pragma warning disable 0169
			static Delegate GetGetCustomImageData_Lcom_amap_api_maps_model_ImageOptions_Handler ()
			{
				if (cb_getCustomImageData_Lcom_amap_api_maps_model_ImageOptions_ == null)
					cb_getCustomImageData_Lcom_amap_api_maps_model_ImageOptions_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetCustomImageData_Lcom_amap_api_maps_model_ImageOptions_);
				return cb_getCustomImageData_Lcom_amap_api_maps_model_ImageOptions_;
			}

			static IntPtr n_GetCustomImageData_Lcom_amap_api_maps_model_ImageOptions_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Renlera.Base.Amap.Mapcore.AMapNativeGlOverlayLayer.INativeFunCallListener __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Mapcore.AMapNativeGlOverlayLayer.INativeFunCallListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Wraps the options object without taking its reference. The ! only silences the
				// null warning, so a null from Java still reaches the managed method as null.
				global::Com.Amap.Api.Maps.Model.ImageOptions? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.ImageOptions> (native_p0, JniHandleOwnership.DoNotTransfer)!;
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetCustomImageData (p0));
				return __ret;
			}
#pragma warning restore 0169

			IntPtr id_getCustomImageData_Lcom_amap_api_maps_model_ImageOptions_;
			/// <summary>
			/// Passes the options object as the single JNI argument and wraps the returned
			/// descriptor.
			/// </summary>
			public unsafe global::Com.Amap.Api.Maps.Model.BitmapDescriptor? GetCustomImageData (global::Com.Amap.Api.Maps.Model.ImageOptions? p0)
			{
				if (id_getCustomImageData_Lcom_amap_api_maps_model_ImageOptions_ == IntPtr.Zero)
					id_getCustomImageData_Lcom_amap_api_maps_model_ImageOptions_ = JNIEnv.GetMethodID (class_ref, "getCustomImageData", "(Lcom/amap/api/maps/model/ImageOptions;)Lcom/amap/api/maps/model/BitmapDescriptor;");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				global::Com.Amap.Api.Maps.Model.BitmapDescriptor? __ret = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.BitmapDescriptor> (JNIEnv.CallObjectMethod  (Handle, id_getCustomImageData_Lcom_amap_api_maps_model_ImageOptions_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			}

			static Delegate? cb_getInfoContents_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetGetInfoContents_Ljava_lang_String_Handler ()
			{
				if (cb_getInfoContents_Ljava_lang_String_ == null)
					cb_getInfoContents_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetInfoContents_Ljava_lang_String_);
				return cb_getInfoContents_Ljava_lang_String_;
			}

			static IntPtr n_GetInfoContents_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Renlera.Base.Amap.Mapcore.AMapNativeGlOverlayLayer.INativeFunCallListener __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Mapcore.AMapNativeGlOverlayLayer.INativeFunCallListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Copies the Java string into a managed string before the managed method runs, and
				// sends the returned descriptor back as a local reference.
				string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetInfoContents (p0));
				return __ret;
			}
#pragma warning restore 0169

			IntPtr id_getInfoContents_Ljava_lang_String_;
			/// <summary>
			/// Creates a Java string for p0, calls getInfoContents on the wrapped object and wraps
			/// the descriptor. Then it frees the string's local reference.
			/// </summary>
			public unsafe global::Com.Amap.Api.Maps.Model.BitmapDescriptor? GetInfoContents (string? p0)
			{
				if (id_getInfoContents_Ljava_lang_String_ == IntPtr.Zero)
					id_getInfoContents_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getInfoContents", "(Ljava/lang/String;)Lcom/amap/api/maps/model/BitmapDescriptor;");
				IntPtr native_p0 = JNIEnv.NewString (p0);
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				global::Com.Amap.Api.Maps.Model.BitmapDescriptor? __ret = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.BitmapDescriptor> (JNIEnv.CallObjectMethod  (Handle, id_getInfoContents_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.DeleteLocalRef (native_p0);
				return __ret;
			}

			static Delegate? cb_getInfoWindow_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetGetInfoWindow_Ljava_lang_String_Handler ()
			{
				if (cb_getInfoWindow_Ljava_lang_String_ == null)
					cb_getInfoWindow_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetInfoWindow_Ljava_lang_String_);
				return cb_getInfoWindow_Ljava_lang_String_;
			}

			static IntPtr n_GetInfoWindow_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Renlera.Base.Amap.Mapcore.AMapNativeGlOverlayLayer.INativeFunCallListener __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Mapcore.AMapNativeGlOverlayLayer.INativeFunCallListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Same string-in, descriptor-out shape as the getInfoContents entry, for
				// getInfoWindow.
				string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetInfoWindow (p0));
				return __ret;
			}
#pragma warning restore 0169

			IntPtr id_getInfoWindow_Ljava_lang_String_;
			/// <summary>
			/// Calls getInfoWindow on the wrapped object with a temporary Java string, which is
			/// freed after the call.
			/// </summary>
			public unsafe global::Com.Amap.Api.Maps.Model.BitmapDescriptor? GetInfoWindow (string? p0)
			{
				if (id_getInfoWindow_Ljava_lang_String_ == IntPtr.Zero)
					id_getInfoWindow_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getInfoWindow", "(Ljava/lang/String;)Lcom/amap/api/maps/model/BitmapDescriptor;");
				IntPtr native_p0 = JNIEnv.NewString (p0);
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				global::Com.Amap.Api.Maps.Model.BitmapDescriptor? __ret = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.BitmapDescriptor> (JNIEnv.CallObjectMethod  (Handle, id_getInfoWindow_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.DeleteLocalRef (native_p0);
				return __ret;
			}

			static Delegate? cb_getInfoWindowClick_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetGetInfoWindowClick_Ljava_lang_String_Handler ()
			{
				if (cb_getInfoWindowClick_Ljava_lang_String_ == null)
					cb_getInfoWindowClick_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetInfoWindowClick_Ljava_lang_String_);
				return cb_getInfoWindowClick_Ljava_lang_String_;
			}

			static IntPtr n_GetInfoWindowClick_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Renlera.Base.Amap.Mapcore.AMapNativeGlOverlayLayer.INativeFunCallListener __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Mapcore.AMapNativeGlOverlayLayer.INativeFunCallListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Same string-in, descriptor-out shape, for getInfoWindowClick.
				string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetInfoWindowClick (p0));
				return __ret;
			}
#pragma warning restore 0169

			IntPtr id_getInfoWindowClick_Ljava_lang_String_;
			/// <summary>
			/// Calls getInfoWindowClick on the wrapped object with a temporary Java string, which
			/// is freed after the call.
			/// </summary>
			public unsafe global::Com.Amap.Api.Maps.Model.BitmapDescriptor? GetInfoWindowClick (string? p0)
			{
				if (id_getInfoWindowClick_Ljava_lang_String_ == IntPtr.Zero)
					id_getInfoWindowClick_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getInfoWindowClick", "(Ljava/lang/String;)Lcom/amap/api/maps/model/BitmapDescriptor;");
				IntPtr native_p0 = JNIEnv.NewString (p0);
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				global::Com.Amap.Api.Maps.Model.BitmapDescriptor? __ret = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.BitmapDescriptor> (JNIEnv.CallObjectMethod  (Handle, id_getInfoWindowClick_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.DeleteLocalRef (native_p0);
				return __ret;
			}

			static Delegate? cb_getInfoWindowUpdateOffsetTime_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetGetInfoWindowUpdateOffsetTime_Ljava_lang_String_Handler ()
			{
				if (cb_getInfoWindowUpdateOffsetTime_Ljava_lang_String_ == null)
					cb_getInfoWindowUpdateOffsetTime_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_J) n_GetInfoWindowUpdateOffsetTime_Ljava_lang_String_);
				return cb_getInfoWindowUpdateOffsetTime_Ljava_lang_String_;
			}

			static long n_GetInfoWindowUpdateOffsetTime_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Renlera.Base.Amap.Mapcore.AMapNativeGlOverlayLayer.INativeFunCallListener __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Mapcore.AMapNativeGlOverlayLayer.INativeFunCallListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				// Returns the long unchanged, since there is no reference to convert.
				long __ret = __this.GetInfoWindowUpdateOffsetTime (p0);
				return __ret;
			}
#pragma warning restore 0169

			IntPtr id_getInfoWindowUpdateOffsetTime_Ljava_lang_String_;
			/// <summary>
			/// Calls getInfoWindowUpdateOffsetTime with one string and returns the Java long
			/// directly, with no object wrapping.
			/// </summary>
			public unsafe long GetInfoWindowUpdateOffsetTime (string? p0)
			{
				if (id_getInfoWindowUpdateOffsetTime_Ljava_lang_String_ == IntPtr.Zero)
					id_getInfoWindowUpdateOffsetTime_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getInfoWindowUpdateOffsetTime", "(Ljava/lang/String;)J");
				IntPtr native_p0 = JNIEnv.NewString (p0);
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				long __ret = JNIEnv.CallLongMethod  (Handle, id_getInfoWindowUpdateOffsetTime_Ljava_lang_String_, __args);
				JNIEnv.DeleteLocalRef (native_p0);
				return __ret;
			}

			static Delegate? cb_getOverturnInfoWindow_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetGetOverturnInfoWindow_Ljava_lang_String_Handler ()
			{
				if (cb_getOverturnInfoWindow_Ljava_lang_String_ == null)
					cb_getOverturnInfoWindow_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetOverturnInfoWindow_Ljava_lang_String_);
				return cb_getOverturnInfoWindow_Ljava_lang_String_;
			}

			static IntPtr n_GetOverturnInfoWindow_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Renlera.Base.Amap.Mapcore.AMapNativeGlOverlayLayer.INativeFunCallListener __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Mapcore.AMapNativeGlOverlayLayer.INativeFunCallListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Same string-in, descriptor-out shape, for getOverturnInfoWindow.
				string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetOverturnInfoWindow (p0));
				return __ret;
			}
#pragma warning restore 0169

			IntPtr id_getOverturnInfoWindow_Ljava_lang_String_;
			/// <summary>
			/// Calls getOverturnInfoWindow on the wrapped object with a temporary Java string,
			/// which is freed after the call.
			/// </summary>
			public unsafe global::Com.Amap.Api.Maps.Model.BitmapDescriptor? GetOverturnInfoWindow (string? p0)
			{
				if (id_getOverturnInfoWindow_Ljava_lang_String_ == IntPtr.Zero)
					id_getOverturnInfoWindow_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getOverturnInfoWindow", "(Ljava/lang/String;)Lcom/amap/api/maps/model/BitmapDescriptor;");
				IntPtr native_p0 = JNIEnv.NewString (p0);
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				global::Com.Amap.Api.Maps.Model.BitmapDescriptor? __ret = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.BitmapDescriptor> (JNIEnv.CallObjectMethod  (Handle, id_getOverturnInfoWindow_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.DeleteLocalRef (native_p0);
				return __ret;
			}

			static Delegate? cb_getOverturnInfoWindowClick_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetGetOverturnInfoWindowClick_Ljava_lang_String_Handler ()
			{
				if (cb_getOverturnInfoWindowClick_Ljava_lang_String_ == null)
					cb_getOverturnInfoWindowClick_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetOverturnInfoWindowClick_Ljava_lang_String_);
				return cb_getOverturnInfoWindowClick_Ljava_lang_String_;
			}

			static IntPtr n_GetOverturnInfoWindowClick_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Renlera.Base.Amap.Mapcore.AMapNativeGlOverlayLayer.INativeFunCallListener __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Mapcore.AMapNativeGlOverlayLayer.INativeFunCallListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Same string-in, descriptor-out shape, for getOverturnInfoWindowClick.
				string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetOverturnInfoWindowClick (p0));
				return __ret;
			}
#pragma warning restore 0169

			IntPtr id_getOverturnInfoWindowClick_Ljava_lang_String_;
			/// <summary>
			/// Calls getOverturnInfoWindowClick on the wrapped object with a temporary Java string,
			/// which is freed after the call.
			/// </summary>
			public unsafe global::Com.Amap.Api.Maps.Model.BitmapDescriptor? GetOverturnInfoWindowClick (string? p0)
			{
				if (id_getOverturnInfoWindowClick_Ljava_lang_String_ == IntPtr.Zero)
					id_getOverturnInfoWindowClick_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getOverturnInfoWindowClick", "(Ljava/lang/String;)Lcom/amap/api/maps/model/BitmapDescriptor;");
				IntPtr native_p0 = JNIEnv.NewString (p0);
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				global::Com.Amap.Api.Maps.Model.BitmapDescriptor? __ret = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.BitmapDescriptor> (JNIEnv.CallObjectMethod  (Handle, id_getOverturnInfoWindowClick_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.DeleteLocalRef (native_p0);
				return __ret;
			}

			static Delegate? cb_onRedrawInfowindow;
#pragma warning disable 0169
			static Delegate GetOnRedrawInfowindowHandler ()
			{
				if (cb_onRedrawInfowindow == null)
					cb_onRedrawInfowindow = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnRedrawInfowindow);
				return cb_onRedrawInfowindow;
			}

			static void n_OnRedrawInfowindow (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Renlera.Base.Amap.Mapcore.AMapNativeGlOverlayLayer.INativeFunCallListener __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Mapcore.AMapNativeGlOverlayLayer.INativeFunCallListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Java entry for onRedrawInfowindow, which takes no arguments.
				__this.OnRedrawInfowindow ();
			}
#pragma warning restore 0169

			IntPtr id_onRedrawInfowindow;
			/// <summary>
			/// Calls onRedrawInfowindow on the wrapped object with no argument array.
			/// </summary>
			public void OnRedrawInfowindow ()
			{
				if (id_onRedrawInfowindow == IntPtr.Zero)
					id_onRedrawInfowindow = JNIEnv.GetMethodID (class_ref, "onRedrawInfowindow", "()V");
				JNIEnv.CallVoidMethod (Handle, id_onRedrawInfowindow);
			}

			static Delegate? cb_onSetRunLowFrame_Z;
#pragma warning disable 0169
			static Delegate GetOnSetRunLowFrame_ZHandler ()
			{
				if (cb_onSetRunLowFrame_Z == null)
					cb_onSetRunLowFrame_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_OnSetRunLowFrame_Z);
				return cb_onSetRunLowFrame_Z;
			}

			static void n_OnSetRunLowFrame_Z (IntPtr jnienv, IntPtr native__this, bool p0)
			{
				global::Com.Renlera.Base.Amap.Mapcore.AMapNativeGlOverlayLayer.INativeFunCallListener __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Mapcore.AMapNativeGlOverlayLayer.INativeFunCallListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Java entry for onSetRunLowFrame, which passes the bool straight on.
				__this.OnSetRunLowFrame (p0);
			}
#pragma warning restore 0169

			IntPtr id_onSetRunLowFrame_Z;
			/// <summary>
			/// Calls onSetRunLowFrame with one bool packed in a JValue.
			/// </summary>
			public unsafe void OnSetRunLowFrame (bool p0)
			{
				if (id_onSetRunLowFrame_Z == IntPtr.Zero)
					id_onSetRunLowFrame_Z = JNIEnv.GetMethodID (class_ref, "onSetRunLowFrame", "(Z)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod  (Handle, id_onSetRunLowFrame_Z, __args);
			}
		}

		/// <summary>
		/// Handler types for the value-returning listener methods. Each matches one method of
		/// INativeFunCallListener, and the implementor calls the one set for that method.
		/// </summary>
		public delegate global::Com.Amap.Api.Maps.Model.BitmapDescriptor? NativeFunCallGetBuildInImageDataHandler (int p0);
		public delegate global::Com.Amap.Api.Maps.Model.BitmapDescriptor? NativeFunCallGetCustomImageDataHandler (global::Com.Amap.Api.Maps.Model.ImageOptions p0);
		public delegate global::Com.Amap.Api.Maps.Model.BitmapDescriptor? NativeFunCallGetInfoContentsHandler (string p0);
		public delegate global::Com.Amap.Api.Maps.Model.BitmapDescriptor? NativeFunCallGetInfoWindowClickHandler (string p0);
		public delegate global::Com.Amap.Api.Maps.Model.BitmapDescriptor? NativeFunCallGetInfoWindowHandler (string p0);
		/// <summary>
		/// The only handler type here that returns a long rather than a BitmapDescriptor.
		/// </summary>
		public delegate long NativeFunCallGetInfoWindowUpdateOffsetTimeHandler (string p0);
		public delegate global::Com.Amap.Api.Maps.Model.BitmapDescriptor? NativeFunCallGetOverturnInfoWindowClickHandler (string p0);
		public delegate global::Com.Amap.Api.Maps.Model.BitmapDescriptor? NativeFunCallGetOverturnInfoWindowHandler (string p0);
		/// <summary>
		/// Names INativeFunCallListenerInvoker as the type the runtime uses to wrap Java objects
		/// that implement this interface.
		/// </summary>
		[global::Android.Runtime.Register ("com/renlera/base/amap/mapcore/AMapNativeGlOverlayLayer$NativeFunCallListener", "", "Com.Renlera.Base.Amap.Mapcore.AMapNativeGlOverlayLayer/INativeFunCallListenerInvoker")]
		public interface INativeFunCallListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {
			/// <summary>
			/// Each member's Register attribute gives the Java name, the JNI signature, and the
			/// handler getter on the invoker in the assembly named after the comma.
			/// </summary>
			[global::Android.Runtime.Register ("getBuildInImageData", "(I)Lcom/amap/api/maps/model/BitmapDescriptor;", "GetGetBuildInImageData_IHandler:Com.Renlera.Base.Amap.Mapcore.AMapNativeGlOverlayLayer/INativeFunCallListenerInvoker, MapBinding")]
			unsafe global::Com.Amap.Api.Maps.Model.BitmapDescriptor? GetBuildInImageData (int p0);

			[global::Android.Runtime.Register ("getCustomImageData", "(Lcom/amap/api/maps/model/ImageOptions;)Lcom/amap/api/maps/model/BitmapDescriptor;", "GetGetCustomImageData_Lcom_amap_api_maps_model_ImageOptions_Handler:Com.Renlera.Base.Amap.Mapcore.AMapNativeGlOverlayLayer/INativeFunCallListenerInvoker, MapBinding")]
			unsafe global::Com.Amap.Api.Maps.Model.BitmapDescriptor? GetCustomImageData (global::Com.Amap.Api.Maps.Model.ImageOptions? p0);

			[global::Android.Runtime.Register ("getInfoContents", "(Ljava/lang/String;)Lcom/amap/api/maps/model/BitmapDescriptor;", "GetGetInfoContents_Ljava_lang_String_Handler:Com.Renlera.Base.Amap.Mapcore.AMapNativeGlOverlayLayer/INativeFunCallListenerInvoker, MapBinding")]
			unsafe global::Com.Amap.Api.Maps.Model.BitmapDescriptor? GetInfoContents (string? p0);

			[global::Android.Runtime.Register ("getInfoWindow", "(Ljava/lang/String;)Lcom/amap/api/maps/model/BitmapDescriptor;", "GetGetInfoWindow_Ljava_lang_String_Handler:Com.Renlera.Base.Amap.Mapcore.AMapNativeGlOverlayLayer/INativeFunCallListenerInvoker, MapBinding")]
			unsafe global::Com.Amap.Api.Maps.Model.BitmapDescriptor? GetInfoWindow (string? p0);

			[global::Android.Runtime.Register ("getInfoWindowClick", "(Ljava/lang/String;)Lcom/amap/api/maps/model/BitmapDescriptor;", "GetGetInfoWindowClick_Ljava_lang_String_Handler:Com.Renlera.Base.Amap.Mapcore.AMapNativeGlOverlayLayer/INativeFunCallListenerInvoker, MapBinding")]
			unsafe global::Com.Amap.Api.Maps.Model.BitmapDescriptor? GetInfoWindowClick (string? p0);

			[global::Android.Runtime.Register ("getInfoWindowUpdateOffsetTime", "(Ljava/lang/String;)J", "GetGetInfoWindowUpdateOffsetTime_Ljava_lang_String_Handler:Com.Renlera.Base.Amap.Mapcore.AMapNativeGlOverlayLayer/INativeFunCallListenerInvoker, MapBinding")]
			unsafe long GetInfoWindowUpdateOffsetTime (string? p0);

			[global::Android.Runtime.Register ("getOverturnInfoWindow", "(Ljava/lang/String;)Lcom/amap/api/maps/model/BitmapDescriptor;", "GetGetOverturnInfoWindow_Ljava_lang_String_Handler:Com.Renlera.Base.Amap.Mapcore.AMapNativeGlOverlayLayer/INativeFunCallListenerInvoker, MapBinding")]
			unsafe global::Com.Amap.Api.Maps.Model.BitmapDescriptor? GetOverturnInfoWindow (string? p0);

			[global::Android.Runtime.Register ("getOverturnInfoWindowClick", "(Ljava/lang/String;)Lcom/amap/api/maps/model/BitmapDescriptor;", "GetGetOverturnInfoWindowClick_Ljava_lang_String_Handler:Com.Renlera.Base.Amap.Mapcore.AMapNativeGlOverlayLayer/INativeFunCallListenerInvoker, MapBinding")]
			unsafe global::Com.Amap.Api.Maps.Model.BitmapDescriptor? GetOverturnInfoWindowClick (string? p0);

			[global::Android.Runtime.Register ("onRedrawInfowindow", "()V", "GetOnRedrawInfowindowHandler:Com.Renlera.Base.Amap.Mapcore.AMapNativeGlOverlayLayer/INativeFunCallListenerInvoker, MapBinding")]
			void OnRedrawInfowindow ();

			[global::Android.Runtime.Register ("onSetRunLowFrame", "(Z)V", "GetOnSetRunLowFrame_ZHandler:Com.Renlera.Base.Amap.Mapcore.AMapNativeGlOverlayLayer/INativeFunCallListenerInvoker, MapBinding")]
			void OnSetRunLowFrame (bool p0);
		}

		/// <summary>
		/// Carries the bool passed to Java onSetRunLowFrame to SetRunLowFrame event handlers.
		/// </summary>
		public class SetRunLowFrameEventArgs : global::System.EventArgs
		{

			public SetRunLowFrameEventArgs (bool p0)
			{
				this.p0 = p0;
			}

			bool p0;
			/// <summary>
			/// Read-only, fixed when the event args are built.
			/// </summary>
			public bool P0 {
				get { return p0; }
			}
		}

		/// <summary>
		/// Managed object with a Java counterpart under the registered class name. Listener calls
		/// on that counterpart come to these methods, which forward them to delegate fields.
		/// </summary>
		[global::Android.Runtime.Register ("mono/com/renlera/base/amap/mapcore/AMapNativeGlOverlayLayer_NativeFunCallListenerImplementor")]
		internal sealed class INativeFunCallListenerImplementor : global::Java.Lang.Object, INativeFunCallListener {
			/// <summary>
			/// The object passed as sender to event handlers. It is the layer when this implementor
			/// is created through __CreateINativeFunCallListenerImplementor.
			/// </summary>
			object sender;

			/// <summary>
			/// Creates the Java counterpart first and binds its local reference to this object,
			/// then runs the Java no-argument constructor.
			/// </summary>
			public INativeFunCallListenerImplementor (object sender) :
				base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/renlera/base/amap/mapcore/AMapNativeGlOverlayLayer_NativeFunCallListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
				this.sender = sender;
			}

			public NativeFunCallGetBuildInImageDataHandler? GetBuildInImageDataHandler;
			public global::Com.Amap.Api.Maps.Model.BitmapDescriptor? GetBuildInImageData (int p0)
			{
				// Reads the field once into a local, so a handler cleared between the check and
				// the call cannot cause a null call. With no handler, the result is null.
				var __h = GetBuildInImageDataHandler;
				return __h != null ? __h (p0) : default;
			}

			public NativeFunCallGetCustomImageDataHandler? GetCustomImageDataHandler;
			public global::Com.Amap.Api.Maps.Model.BitmapDescriptor? GetCustomImageData (global::Com.Amap.Api.Maps.Model.ImageOptions p0)
			{
				var __h = GetCustomImageDataHandler;
				// With no handler set, Java receives a null descriptor.
				return __h != null ? __h (p0) : default;
			}

			public NativeFunCallGetInfoContentsHandler? GetInfoContentsHandler;
			public global::Com.Amap.Api.Maps.Model.BitmapDescriptor? GetInfoContents (string p0)
			{
				var __h = GetInfoContentsHandler;
				// With no handler set, Java receives a null descriptor.
				return __h != null ? __h (p0) : default;
			}

			public NativeFunCallGetInfoWindowHandler? GetInfoWindowHandler;
			public global::Com.Amap.Api.Maps.Model.BitmapDescriptor? GetInfoWindow (string p0)
			{
				var __h = GetInfoWindowHandler;
				return __h != null ? __h (p0) : default;
			}

			public NativeFunCallGetInfoWindowClickHandler? GetInfoWindowClickHandler;
			public global::Com.Amap.Api.Maps.Model.BitmapDescriptor? GetInfoWindowClick (string p0)
			{
				var __h = GetInfoWindowClickHandler;
				return __h != null ? __h (p0) : default;
			}

			public NativeFunCallGetInfoWindowUpdateOffsetTimeHandler? GetInfoWindowUpdateOffsetTimeHandler;
			public long GetInfoWindowUpdateOffsetTime (string p0)
			{
				var __h = GetInfoWindowUpdateOffsetTimeHandler;
				// default for long is 0, so with no handler set Java gets 0.
				return __h != null ? __h (p0) : default;
			}

			public NativeFunCallGetOverturnInfoWindowHandler? GetOverturnInfoWindowHandler;
			public global::Com.Amap.Api.Maps.Model.BitmapDescriptor? GetOverturnInfoWindow (string p0)
			{
				var __h = GetOverturnInfoWindowHandler;
				return __h != null ? __h (p0) : default;
			}

			public NativeFunCallGetOverturnInfoWindowClickHandler? GetOverturnInfoWindowClickHandler;
			public global::Com.Amap.Api.Maps.Model.BitmapDescriptor? GetOverturnInfoWindowClick (string p0)
			{
				var __h = GetOverturnInfoWindowClickHandler;
				return __h != null ? __h (p0) : default;
			}

			public EventHandler? OnRedrawInfowindowHandler;
			public void OnRedrawInfowindow ()
			{
				var __h = OnRedrawInfowindowHandler;
				if (__h != null)
					__h (sender, new EventArgs ());
			}

			public EventHandler<SetRunLowFrameEventArgs>? OnSetRunLowFrameHandler;
			public void OnSetRunLowFrame (bool p0)
			{
				var __h = OnSetRunLowFrameHandler;
				// Wraps the bool in SetRunLowFrameEventArgs. For example, onSetRunLowFrame(true)
				// reaches handlers with P0 equal to true.
				if (__h != null)
					__h (sender, new SetRunLowFrameEventArgs (p0));
			}

			/// <summary>
			/// True only when all ten handler fields are null. A single remaining handler of any
			/// kind keeps the listener registered through the events' remove path.
			/// </summary>
			internal static bool __IsEmpty (INativeFunCallListenerImplementor value)
			{
				return value.GetBuildInImageDataHandler == null && value.GetCustomImageDataHandler == null && value.GetInfoContentsHandler == null && value.GetInfoWindowHandler == null && value.GetInfoWindowClickHandler == null && value.GetInfoWindowUpdateOffsetTimeHandler == null && value.GetOverturnInfoWindowHandler == null && value.GetOverturnInfoWindowClickHandler == null && value.OnRedrawInfowindowHandler == null && value.OnSetRunLowFrameHandler == null;
			}
		}
	}
}
