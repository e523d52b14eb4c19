/*
 * Exposes a Java loader class and its nested request-parameter holder to .NET through JNI.
 * ADataRequestParam turns Java instance fields into properties, and each get or set looks the
 * field up by name and JNI signature in the class's static _members table. AMapLoader's
 * constructor passes an int, a GLMapEngine and an ADataRequestParam to the Java constructor. Its
 * public and protected methods call the matching Java methods. Each method also has a cached
 * delegate and a static n_ callback, so when Java calls that method on an object whose managed
 * subclass overrides it, the override runs.
 */
using Android.Util;
using Android.Runtime;
using Java.Interop;
using System;
using Java.Lang;
using Android.Opengl;
using Java.Net;
using Java.IO;

namespace Com.Renlera.Base.Amap.Mapcore.Maploader
{
	[global::Android.Runtime.Register ("com/renlera/base/amap/mapcore/maploader/AMapLoader", DoNotGenerateAcw=true)]
	public partial class AMapLoader : global::Java.Lang.Object {
		[global::Android.Runtime.Register ("com/renlera/base/amap/mapcore/maploader/AMapLoader$ADataRequestParam", DoNotGenerateAcw=true)]
		public partial class ADataRequestParam : global::Java.Lang.Object {
			/// <summary>
			/// Reads and writes the Java byte[] field enCodeString; the getter wraps the returned
			/// array reference in a JavaArray&lt;byte&gt; list, which takes over the local
			/// reference it is given.
			/// </summary>
			[global::Android.Runtime.Register ("enCodeString")]
			public unsafe global::System.Collections.Generic.IList<byte> EnCodeString {
				get {
					// Field IDs are keyed as "name.JNI-signature", and [B means byte[], so the key
					// must match the Java field's type exactly for the lookup to succeed.
					const string __id = "enCodeString.[B";
					try {
						 JniObjectReference __r = _members.InstanceFields.GetObjectValue (__id, this);
						 return global::Android.Runtime.JavaArray<byte>.FromJniHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
				set {
					const string __id = "enCodeString.[B";
					// The value becomes a new Java array held by a local reference; SetValue
					// stores it in the field but does not take that reference, so finally deletes
					// it, even when SetValue throws.
					var __dest = JavaArray<byte>.ToLocalJniHandle (value);
					try {
						_members.InstanceFields.SetValue (__id, this, new JniObjectReference (__dest));
					} finally {
						JNIEnv.DeleteLocalRef (__dest);
					}
				}
			}

			/// <summary>
			/// J is the JNI signature for long, so the field is read and written as a 64-bit value
			/// with no conversion.
			/// </summary>
			[global::Android.Runtime.Register ("handler")]
			public unsafe long Handler {
				get {
					const string __id = "handler.J";
					try {
						var __rm = _members.InstanceFields.GetInt64Value (__id, this);
						return __rm;
					} finally {
					}
				}
				set {
					const string __id = "handler.J";
					try {
						_members.InstanceFields.SetValue (__id, this, value);
					} finally {
					}
				}
			}

			/// <summary>
			/// nCompress and nRequestType are plain Java int fields (signature I), accessed the
			/// same way as handler.
			/// </summary>
			[global::Android.Runtime.Register ("nCompress")]
			public unsafe int NCompress {
				get {
					const string __id = "nCompress.I";
					try {
						var __rm = _members.InstanceFields.GetInt32Value (__id, this);
						return __rm;
					} finally {
					}
				}
				set {
					const string __id = "nCompress.I";
					try {
						_members.InstanceFields.SetValue (__id, this, value);
					} finally {
					}
				}
			}

			[global::Android.Runtime.Register ("nRequestType")]
			public unsafe int NRequestType {
				get {
					const string __id = "nRequestType.I";
					try {
						var __rm = _members.InstanceFields.GetInt32Value (__id, this);
						return __rm;
					} finally {
					}
				}
				set {
					const string __id = "nRequestType.I";
					try {
						_members.InstanceFields.SetValue (__id, this, value);
					} finally {
					}
				}
			}

			/// <summary>
			/// The getter turns the Java string into a managed string and releases the local
			/// reference it received.
			/// </summary>
			[global::Android.Runtime.Register ("requestBaseUrl")]
			public unsafe string? RequestBaseUrl {
				get {
					const string __id = "requestBaseUrl.Ljava/lang/String;";
					try {
						 JniObjectReference __r = _members.InstanceFields.GetObjectValue (__id, this);
						 return JNIEnv.GetString (__r.Handle, JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
				set {
					const string __id = "requestBaseUrl.Ljava/lang/String;";
					// NewString creates a local reference that must be deleted after SetValue,
					// just as for the byte[] field.
					var __dest = JNIEnv.NewString (value);
					try {
						_members.InstanceFields.SetValue (__id, this, new JniObjectReference (__dest));
					} finally {
						JNIEnv.DeleteLocalRef (__dest);
					}
				}
			}

			/// <summary>
			/// Handled exactly like requestBaseUrl; only the field ID differs.
			/// </summary>
			[global::Android.Runtime.Register ("requestUrl")]
			public unsafe string? RequestUrl {
				get {
					const string __id = "requestUrl.Ljava/lang/String;";
					try {
						 JniObjectReference __r = _members.InstanceFields.GetObjectValue (__id, this);
						 return JNIEnv.GetString (__r.Handle, JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
				set {
					const string __id = "requestUrl.Ljava/lang/String;";
					var __dest = JNIEnv.NewString (value);
					try {
						_members.InstanceFields.SetValue (__id, this, new JniObjectReference (__dest));
					} finally {
						JNIEnv.DeleteLocalRef (__dest);
					}
				}
			}

			/// <summary>
			/// JNI class handle of the nested Java class, taken from the shared member table.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Returns this class's own member table, so base-class code resolves fields and
			/// methods against this Java class.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CA1510:Use ArgumentNullException throw helper",
				Justification = "Throw expression is not compatible with older Xamarin.Android toolchains.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// ThresholdClass and ThresholdType both come from _members and report this class's JNI
			/// handle and managed type to the Java.Lang.Object base.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Used by the runtime to wrap a Java object that already exists; transfer says whether
			/// this wrapper takes over the passed reference.
			/// </summary>
			protected ADataRequestParam (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			[global::Android.Runtime.Register (".ctor", "()V", "")]
			public unsafe ADataRequestParam () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// A non-zero Handle means a Java-side activation has already bound this wrapper to
				// an object, so no second Java instance is created.
				if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
					return;

				try {
					// StartCreateInstance picks the Java class from the runtime type, so a managed
					// subclass gets its own Java peer. SetHandle must bind the handle before
					// FinishCreateInstance runs the Java constructor, because that constructor may
					// call back into managed overrides.
					var __r = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
				} finally {
				}
			}

			/// <summary>
			/// Per-class cache of the JNI class, field and method IDs, keyed by the strings used
			/// above; every accessor in this nested class goes through it.
			/// </summary>
			static readonly JniPeerMembers _members =
				new XAPeerMembers ("com/renlera/base/amap/mapcore/maploader/AMapLoader$ADataRequestParam", typeof (AMapLoader.ADataRequestParam));
		}

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CA1510:Use ArgumentNullException throw helper",
			Justification = "Throw expression is not compatible with older Xamarin.Android toolchains.")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected AMapLoader (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register (".ctor", "(ILcom/renlera/base/ae/gmap/GLMapEngine;Lcom/renlera/base/amap/mapcore/maploader/AMapLoader$ADataRequestParam;)V", "")]
		public unsafe AMapLoader (int p0, global::Com.Renlera.Base.AE.Gmap.GLMapEngine? p1, global::Com.Renlera.Base.Amap.Mapcore.Maploader.AMapLoader.ADataRequestParam? p2) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when the wrapper is already bound, as in ADataRequestParam's
			// constructor.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				// Arguments go into a stack-allocated JNI array in Java parameter order; a null
				// engine or request param is sent as a null Java reference.
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [3];
				__args [0] = new global::Java.Interop.JniArgumentValue (p0);
				__args [1] = new global::Java.Interop.JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				__args [2] = new global::Java.Interop.JniArgumentValue ((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(ILcom/renlera/base/ae/gmap/GLMapEngine;Lcom/renlera/base/amap/mapcore/maploader/AMapLoader$ADataRequestParam;)V", this.GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(ILcom/renlera/base/ae/gmap/GLMapEngine;Lcom/renlera/base/amap/mapcore/maploader/AMapLoader$ADataRequestParam;)V", this, __args);
			} finally {
				// Keeps both managed wrappers alive until the Java constructor returns, so their
				// handles cannot be released partway through the call.
				GC.KeepAlive (p1);
				GC.KeepAlive (p2);
			}
		}

		/// <summary>
		/// Delegate for the Java-to-managed doCancel callback, created on first use and reused
		/// afterwards.
		/// </summary>
		static Delegate? cb_doCancel;
#pragma warning disable 0169
		/// <summary>
		/// Named in DoCancel's Register attribute; the runtime calls it when a managed subclass's
		/// Java peer registers its native methods.
		/// </summary>
		static Delegate GetDoCancelHandler ()
		{
			if (cb_doCancel == null)
				cb_doCancel = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_DoCancel);
			return cb_doCancel;
		}

		/// <summary>
		/// Runs when Java calls doCancel on a peer whose managed type overrides DoCancel. It finds
		/// the existing wrapper for native__this without taking the reference, then calls the
		/// override virtually.
		/// </summary>
		static void n_DoCancel (nint jnienv, nint native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AMapLoader> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			__this.DoCancel ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore.maploader']/class[@name='AMapLoader']/method[@name='doCancel' and count(parameter)=0]"
		[Register ("doCancel", "()V", "GetDoCancelHandler")]
		public virtual unsafe void DoCancel ()
		{
			const string __id = "doCancel.()V";
			try {
				// InvokeVirtualVoidMethod calls the Java method virtually when this is exactly
				// AMapLoader and non-virtually otherwise, so an override that calls
				// base.DoCancel() reaches the Java implementation instead of looping back through
				// n_DoCancel.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		static Delegate? cb_doCancelAndNotify;
#pragma warning disable 0169
		static Delegate GetDoCancelAndNotifyHandler ()
		{
			if (cb_doCancelAndNotify == null)
				cb_doCancelAndNotify = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_DoCancelAndNotify);
			return cb_doCancelAndNotify;
		}

		/// <summary>
		/// Same callback pattern as n_DoCancel, for doCancelAndNotify; n_DoRequest, n_OnFinish and
		/// n_OnStop follow it too.
		/// </summary>
		static void n_DoCancelAndNotify (nint jnienv, nint native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AMapLoader> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			__this.DoCancelAndNotify ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore.maploader']/class[@name='AMapLoader']/method[@name='doCancelAndNotify' and count(parameter)=0]"
		[Register ("doCancelAndNotify", "()V", "GetDoCancelAndNotifyHandler")]
		public virtual unsafe void DoCancelAndNotify ()
		{
			// DoCancelAndNotify, DoRequest, OnFinish and OnStop follow the same
			// virtual/non-virtual dispatch rule as DoCancel.
			const string __id = "doCancelAndNotify.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		static Delegate? cb_doRequest;
#pragma warning disable 0169
		static Delegate GetDoRequestHandler ()
		{
			if (cb_doRequest == null)
				cb_doRequest = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_DoRequest);
			return cb_doRequest;
		}

		static void n_DoRequest (nint jnienv, nint native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AMapLoader> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			__this.DoRequest ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore.maploader']/class[@name='AMapLoader']/method[@name='doRequest' and count(parameter)=0]"
		[Register ("doRequest", "()V", "GetDoRequestHandler")]
		public virtual unsafe void DoRequest ()
		{
			const string __id = "doRequest.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		static Delegate? cb_getRequestParams_Ljava_lang_String_ZI;
#pragma warning disable 0169
		static Delegate GetGetRequestParams_Ljava_lang_String_ZIHandler ()
		{
			if (cb_getRequestParams_Ljava_lang_String_ZI == null)
				cb_getRequestParams_Ljava_lang_String_ZI = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLZI_L) n_GetRequestParams_Ljava_lang_String_ZI);
			return cb_getRequestParams_Ljava_lang_String_ZI;
		}

		/// <summary>
		/// Turns the Java string argument into a managed string without taking ownership and calls
		/// the override. The result goes back as a new local reference that the JNI caller
		/// receives.
		/// </summary>
		static IntPtr n_GetRequestParams_Ljava_lang_String_ZI (nint jnienv, nint native__this, nint native_p0, bool p1, int p2)
		{
			var __this = global::Java.Lang.Object.GetObject<AMapLoader> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			var p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer)!;
			IntPtr __ret = JNIEnv.NewString (__this.GetRequestParams (p0, p1, p2));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore.maploader']/class[@name='AMapLoader']/method[@name='getRequestParams' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='boolean'] and parameter[3][@type='int']]"
		[Register ("getRequestParams", "(Ljava/lang/String;ZI)Ljava/lang/String;", "GetGetRequestParams_Ljava_lang_String_ZIHandler")]
		protected virtual unsafe string? GetRequestParams (string? p0, bool p1, int p2)
		{
			const string __id = "getRequestParams.(Ljava/lang/String;ZI)Ljava/lang/String;";
			// The argument string's local reference is owned here and deleted in finally, while
			// GetString takes over the reference to the returned string.
			var native_p0 = JNIEnv.NewString (p0);
			try {
				// The order string, boolean, int matches the (Ljava/lang/String;ZI) signature.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (p2);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate? cb_onDownload_arrayBJ;
#pragma warning disable 0169
		static Delegate GetOnDownload_arrayBJHandler ()
		{
			if (cb_onDownload_arrayBJ == null)
				cb_onDownload_arrayBJ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLJ_V) n_OnDownload_arrayBJ);
			return cb_onDownload_arrayBJ;
		}

		static void n_OnDownload_arrayBJ (nint jnienv, nint native__this, nint native_p0, long p1)
		{
			var __this = global::Java.Lang.Object.GetObject<AMapLoader> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// Copies the Java byte array into a new managed array and passes it to the override.
			// Afterwards it writes the array back into the Java one, so the Java caller sees any
			// edits the override made. If the Java array is null, the override receives null and
			// nothing is copied back.
			byte[]? p0 = (byte[]?) global::Android.Runtime.JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
			__this.OnDownload (p0!, p1);
			if (p0 != null)
				global::Android.Runtime.JNIEnv.CopyArray (p0, native_p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore.maploader']/class[@name='AMapLoader']/method[@name='onDownload' and count(parameter)=2 and parameter[1][@type='byte[]'] and parameter[2][@type='long']]"
		[Register ("onDownload", "([BJ)V", "GetOnDownload_arrayBJHandler")]
		public virtual unsafe void OnDownload (byte[] p0, long p1)
		{
			const string __id = "onDownload.([BJ)V";
			// The managed array is copied into a new Java array before the call; finally then
			// copies the Java contents back into p0, so in-place changes made by the Java method
			// reach the caller.
			var native_p0 = JNIEnv.NewArray (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (p1);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Copy-back and freeing of the local reference happen only for a non-null p0.
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
				GC.KeepAlive (p0);
			}
		}

		static Delegate? cb_onException_Ljava_lang_Throwable_;
#pragma warning disable 0169
		static Delegate GetOnException_Ljava_lang_Throwable_Handler ()
		{
			if (cb_onException_Ljava_lang_Throwable_ == null)
				cb_onException_Ljava_lang_Throwable_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnException_Ljava_lang_Throwable_);
			return cb_onException_Ljava_lang_Throwable_;
		}

		/// <summary>
		/// Wraps the Java Throwable in its managed type without taking the reference, then calls
		/// the override.
		/// </summary>
		static void n_OnException_Ljava_lang_Throwable_ (nint jnienv, nint native__this, nint native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<AMapLoader> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			var p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Throwable> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.OnException (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore.maploader']/class[@name='AMapLoader']/method[@name='onException' and count(parameter)=1 and parameter[1][@type='java.lang.Throwable']]"
		[Register ("onException", "(Ljava/lang/Throwable;)V", "GetOnException_Ljava_lang_Throwable_Handler")]
		public virtual unsafe void OnException (global::Java.Lang.Throwable? p0)
		{
			const string __id = "onException.(Ljava/lang/Throwable;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null p0 is passed to Java as a null reference.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : p0.Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (p0);
			}
		}

		static Delegate? cb_onFinish;
#pragma warning disable 0169
		static Delegate GetOnFinishHandler ()
		{
			if (cb_onFinish == null)
				cb_onFinish = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnFinish);
			return cb_onFinish;
		}

		static void n_OnFinish (nint jnienv, nint native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AMapLoader> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			__this.OnFinish ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore.maploader']/class[@name='AMapLoader']/method[@name='onFinish' and count(parameter)=0]"
		[Register ("onFinish", "()V", "GetOnFinishHandler")]
		public virtual unsafe void OnFinish ()
		{
			const string __id = "onFinish.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		static Delegate? cb_onStop;
#pragma warning disable 0169
		static Delegate GetOnStopHandler ()
		{
			if (cb_onStop == null)
				cb_onStop = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnStop);
			return cb_onStop;
		}

		static void n_OnStop (nint jnienv, nint native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AMapLoader> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			__this.OnStop ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore.maploader']/class[@name='AMapLoader']/method[@name='onStop' and count(parameter)=0]"
		[Register ("onStop", "()V", "GetOnStopHandler")]
		public virtual unsafe void OnStop ()
		{
			const string __id = "onStop.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Shared member table for AMapLoader; it resolves and caches every method ID above, each
		/// keyed by "name.signature".
		/// </summary>
		static readonly JniPeerMembers _members =
			new XAPeerMembers ("com/renlera/base/amap/mapcore/maploader/AMapLoader", typeof (AMapLoader));
	}
}
