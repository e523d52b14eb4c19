/*
 * Exposes a Java class to managed code so C# can call its methods, read and write four of its
 * protected fields, and let Java call back into managed overrides. Every call goes through the
 * static _members table, which finds each Java member by a "name.signature" string. Arguments go
 * into a stackalloc'd JniArgumentValue array, with a null object sent as a zero handle, and
 * results come back as wrappers, strings or lists. Each Java method has a cached delegate field, a
 * lazy Get...Handler and a static n_ entry point, linked by its Register attribute. Any JNI local
 * reference a method creates is released in its finally block, and GC.KeepAlive holds argument
 * wrappers until the Java call returns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Tencent.Wework.Api {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.tencent.wework.api']/class[@name='WWAPIImpl']"
	[global::Android.Runtime.Register ("com/tencent/wework/api/WWAPIImpl", DoNotGenerateAcw=true)]
	public class WWAPIImpl : global::Java.Lang.Object {

		/// <summary>
		/// Register binds this to the Java static field LOCAL_PKG_SIGNATURE. As a C# const, the
		/// string is copied into every calling assembly when that assembly is compiled, so changing
		/// it here has no effect on callers until they are rebuilt.
		/// </summary>
		[global::Android.Runtime.Register ("LOCAL_PKG_SIGNATURE")]
		public const string LocalPkgSignature = "011A40266C8C75D181DDD8E4DDC50075";

		/// <summary>
		/// Shared by every member of the class: the JNI class name locates the Java class, and
		/// typeof(WWAPIImpl) is the managed type that InvokeVirtual* calls compare against the
		/// runtime type of this. Field and method lookups are resolved through it by
		/// "name.signature" keys, so a typo in a key string fails only at run time.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/tencent/wework/api/WWAPIImpl", typeof (WWAPIImpl));

		/// <summary>
		/// Reads and writes the Java instance field context directly, bypassing any Java accessor.
		/// The key "context.Landroid/content/Context;" is the field name plus its JNI type
		/// signature and must match the Java declaration exactly.
		/// </summary>
		[global::Android.Runtime.Register ("context")]
		protected global::Android.Content.Context? Context {
			get {
				// GetObjectValue returns a new JNI local reference to whatever the field holds; if
				// the field is null, the reference handle is zero.
				var __v = _members.InstanceFields.GetObjectValue ("context.Landroid/content/Context;", this);
				// TransferLocalRef lets GetObject take over the local reference and release it,
				// returning the existing managed wrapper for that Java object if there is one. A
				// zero handle yields null.
				return global::Java.Lang.Object.GetObject<global::Android.Content.Context> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// Converts the managed wrapper into a fresh local reference, because SetValue
				// takes a raw JniObjectReference rather than a managed object.
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					// Once stored, the Java field keeps its own reference to the object, so the
					// local handle is needed only for the duration of this call.
					_members.InstanceFields.SetValue ("context.Landroid/content/Context;", this, new JniObjectReference (native_value));
				} finally {
					// Done in finally so the local reference is released even if SetValue throws;
					// otherwise repeated failing sets would fill the JNI local reference table.
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Same read/write pattern as Context, for the Java field mPreferences of type
		/// SharedPreferences. The getter wraps the object as ISharedPreferences, and the setter
		/// stores it through a temporary local handle.
		/// </summary>
		[global::Android.Runtime.Register ("mPreferences")]
		protected global::Android.Content.ISharedPreferences? MPreferences {
			get {
				var __v = _members.InstanceFields.GetObjectValue ("mPreferences.Landroid/content/SharedPreferences;", this);
				return global::Java.Lang.Object.GetObject<global::Android.Content.ISharedPreferences> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("mPreferences.Landroid/content/SharedPreferences;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Direct access to the Java field mReciver, using the name exactly as it appears in the
		/// key string. A different spelling in the key would not be found at run time.
		/// </summary>
		[global::Android.Runtime.Register ("mReciver")]
		protected global::Android.Content.BroadcastReceiver? MReciver {
			get {
				var __v = _members.InstanceFields.GetObjectValue ("mReciver.Landroid/content/BroadcastReceiver;", this);
				return global::Java.Lang.Object.GetObject<global::Android.Content.BroadcastReceiver> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("mReciver.Landroid/content/BroadcastReceiver;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Gives access to the sessionKeyUpdateCallback field. The signature uses
		/// Callbacks$SessionKeyUpdateCallback because in JNI a nested Java type is separated from
		/// its outer class by $, not by a dot.
		/// </summary>
		[global::Android.Runtime.Register ("sessionKeyUpdateCallback")]
		protected global::Com.Tencent.Wework.Api.Callbacks.ISessionKeyUpdateCallback? SessionKeyUpdateCallback {
			get {
				var __v = _members.InstanceFields.GetObjectValue ("sessionKeyUpdateCallback.Lcom/tencent/wework/api/Callbacks$SessionKeyUpdateCallback;", this);
				return global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.Callbacks.ISessionKeyUpdateCallback> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("sessionKeyUpdateCallback.Lcom/tencent/wework/api/Callbacks$SessionKeyUpdateCallback;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// The new modifier hides the base class's class_ref, so code inside this type gets the
		/// handle of this Java class rather than the one for java.lang.Object.
		/// </summary>
		internal static new IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Handing the base class this table is what lets the shared Java.Lang.Object machinery
		/// find fields and methods of this Java class instead of the root class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// With ThresholdType, this tells the runtime which Java class and managed type this
		/// wrapper was bound for. A managed subclass whose type differs from the threshold has its
		/// Java calls made non-virtually, so a base call doesn't loop back into its own override.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Reports the managed type stored in _members, which is WWAPIImpl itself, even when this
		/// is a subclass instance.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The only constructor, so managed code can't create a new Java object through this type.
		/// It can only wrap an existing Java reference, and transfer says whether the wrapper takes
		/// ownership of that reference.
		/// </summary>
		protected WWAPIImpl (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Stays null until the runtime asks GetGetInstalledApiAppTypesHandler for the callback.
		/// After that it holds the one delegate reused for every Java-to-managed call of
		/// getInstalledApiAppTypes.
		/// </summary>
		static Delegate cb_getInstalledApiAppTypes;
		/// <summary>
		/// The untyped view of getInstalledApiAppTypes; GetInstalledApiAppTypes at the end of the
		/// class calls the same Java method and returns a typed list. Both carry the same Register
		/// entry, and the n_ callback reads this property. So a subclass must override this
		/// property, not the typed method, to change what Java sees.
		/// </summary>
		public virtual unsafe global::System.Collections.IList InstalledApiAppTypes {
			[global::Android.Runtime.Register ("getInstalledApiAppTypes", "()Ljava/util/List;", "GetGetInstalledApiAppTypesHandler")]
			get {
				try {
					// The null argument pointer means a call with no arguments.
					// InvokeVirtualObjectMethod returns a local reference to the Java List, or a
					// zero handle if Java returned null.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getInstalledApiAppTypes.()Ljava/util/List;", this, null);
					// FromJniHandle with TransferLocalRef wraps the Java list and releases the
					// local reference. Elements are read from the Java list rather than copied
					// into a managed array.
					return global::Android.Runtime.JavaList.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// The method named in the property's Register attribute. The runtime calls it by that name
		/// when a managed subclass is tied to its Java peer, to get the native callback for
		/// getInstalledApiAppTypes.
		/// </summary>
		private static Delegate GetGetInstalledApiAppTypesHandler ()
		{
			// Creates the delegate only once; later requests return the cached one. The delegate
			// type's suffix matches n_GetInstalledApiAppTypes: PP for the env and instance
			// pointers, and after the underscore L for a returned object handle.
			if (cb_getInstalledApiAppTypes == null)
				cb_getInstalledApiAppTypes = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetInstalledApiAppTypes);
			return cb_getInstalledApiAppTypes;
		}

		/// <summary>
		/// Entry point when Java calls getInstalledApiAppTypes on a Java object whose managed peer
		/// overrides it. It turns the raw instance pointer back into the managed object and reads
		/// the virtual property.
		/// </summary>
		static IntPtr n_GetInstalledApiAppTypes (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because Java still owns native__this for the rest of the call. The !
			// only silences the nullable warning; it does not check anything.
			global::Com.Tencent.Wework.Api.WWAPIImpl __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.WWAPIImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Converts the managed list back into a new local JNI reference, which Java receives
			// as the method's return value.
			return global::Android.Runtime.JavaList.ToLocalJniHandle (__this.InstalledApiAppTypes);
		}

		/// <summary>
		/// Callback cache for the parameterless isSupportBufferMsgForward. The overload taking an
		/// app type has its own cache and handler further down.
		/// </summary>
		static Delegate cb_isSupportBufferMsgForward;
		/// <summary>
		/// Calls Java isSupportBufferMsgForward() with no arguments. "()Z" in the key means no
		/// parameters and a Java boolean result, which arrives as a C# bool.
		/// </summary>
		public virtual unsafe bool IsSupportBufferMsgForward {
			[global::Android.Runtime.Register ("isSupportBufferMsgForward", "()Z", "GetIsSupportBufferMsgForwardHandler")]
			get {
				try {
					// Nothing is allocated on the managed side, so the empty finally has nothing
					// to release.
					bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("isSupportBufferMsgForward.()Z", this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Handler looked up by the name in the getter's Register attribute. _JniMarshal_PP_Z marks
		/// a callback with just the env and instance pointers that returns a boolean.
		/// </summary>
		private static Delegate GetIsSupportBufferMsgForwardHandler ()
		{
			if (cb_isSupportBufferMsgForward == null)
				cb_isSupportBufferMsgForward = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsSupportBufferMsgForward);
			return cb_isSupportBufferMsgForward;
		}

		/// <summary>
		/// Java-side entry for isSupportBufferMsgForward(). It reads the virtual property, so a
		/// managed override's answer is what Java receives.
		/// </summary>
		static bool n_IsSupportBufferMsgForward (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Tencent.Wework.Api.WWAPIImpl __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.WWAPIImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsSupportBufferMsgForward;
		}

		/// <summary>
		/// Delegate cache for the no-argument isSupportMultiMsgForward callback. It is filled on
		/// the first handler request and reused afterwards.
		/// </summary>
		static Delegate cb_isSupportMultiMsgForward;
		/// <summary>
		/// Java isSupportMultiMsgForward() with no arguments, returned as a bool. Whatever decision
		/// Java makes happens entirely on the Java side.
		/// </summary>
		public virtual unsafe bool IsSupportMultiMsgForward {
			[global::Android.Runtime.Register ("isSupportMultiMsgForward", "()Z", "GetIsSupportMultiMsgForwardHandler")]
			get {
				try {
					bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("isSupportMultiMsgForward.()Z", this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Builds the bool-returning callback for isSupportMultiMsgForward the first time it is
		/// asked for, then keeps returning the same delegate.
		/// </summary>
		private static Delegate GetIsSupportMultiMsgForwardHandler ()
		{
			if (cb_isSupportMultiMsgForward == null)
				cb_isSupportMultiMsgForward = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsSupportMultiMsgForward);
			return cb_isSupportMultiMsgForward;
		}

		/// <summary>
		/// Lets Java reach a managed override of IsSupportMultiMsgForward. The Java instance
		/// pointer is resolved to its existing managed peer without taking ownership.
		/// </summary>
		static bool n_IsSupportMultiMsgForward (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Tencent.Wework.Api.WWAPIImpl __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.WWAPIImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsSupportMultiMsgForward;
		}

		/// <summary>
		/// Cache for the callback of the parameterless isWWAppInstalled. The two overloads of that
		/// Java method taking a type argument have separate caches.
		/// </summary>
		static Delegate cb_isWWAppInstalled;
		/// <summary>
		/// Parameterless form of Java isWWAppInstalled. The Invoke-prefixed overloads further down
		/// send one of two type arguments to other Java overloads of the same method.
		/// </summary>
		public virtual unsafe bool IsWWAppInstalled {
			[global::Android.Runtime.Register ("isWWAppInstalled", "()Z", "GetIsWWAppInstalledHandler")]
			get {
				try {
					bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("isWWAppInstalled.()Z", this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Lazily creates the delegate that routes Java's isWWAppInstalled() to n_IsWWAppInstalled.
		/// </summary>
		private static Delegate GetIsWWAppInstalledHandler ()
		{
			if (cb_isWWAppInstalled == null)
				cb_isWWAppInstalled = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsWWAppInstalled);
			return cb_isWWAppInstalled;
		}

		/// <summary>
		/// Returns the virtual property's value to Java, so an override in a managed subclass
		/// decides the result.
		/// </summary>
		static bool n_IsWWAppInstalled (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Tencent.Wework.Api.WWAPIImpl __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.WWAPIImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsWWAppInstalled;
		}

		static Delegate cb_isWWAppSupportAPI;
		/// <summary>
		/// Maps Java isWWAppSupportAPI(), which takes no arguments and returns a boolean.
		/// WWAppSupportAPI below maps a different Java method, getWWAppSupportAPI, which returns an
		/// int.
		/// </summary>
		public virtual unsafe bool IsWWAppSupportAPI {
			[global::Android.Runtime.Register ("isWWAppSupportAPI", "()Z", "GetIsWWAppSupportAPIHandler")]
			get {
				try {
					bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("isWWAppSupportAPI.()Z", this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Builds, on first use, the boolean-returning callback for isWWAppSupportAPI.
		/// </summary>
		private static Delegate GetIsWWAppSupportAPIHandler ()
		{
			if (cb_isWWAppSupportAPI == null)
				cb_isWWAppSupportAPI = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsWWAppSupportAPI);
			return cb_isWWAppSupportAPI;
		}

		/// <summary>
		/// Java-to-managed entry for isWWAppSupportAPI. It reads the overridable property on the
		/// resolved peer.
		/// </summary>
		static bool n_IsWWAppSupportAPI (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Tencent.Wework.Api.WWAPIImpl __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.WWAPIImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsWWAppSupportAPI;
		}

		/// <summary>
		/// Cache for getWWAppName() with no arguments. The overload taking an app type, bound to
		/// the GetWWAppName method, keeps a separate cache.
		/// </summary>
		static Delegate cb_getWWAppName;
		/// <summary>
		/// Property form of Java getWWAppName(). The overload taking an app type is the
		/// GetWWAppName method further down, because a C# property can't take arguments.
		/// </summary>
		public virtual unsafe string? WWAppName {
			[global::Android.Runtime.Register ("getWWAppName", "()Ljava/lang/String;", "GetGetWWAppNameHandler")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getWWAppName.()Ljava/lang/String;", this, null);
					// GetString copies the Java string into a managed string and, with
					// TransferLocalRef, releases the local reference. A null Java string comes
					// back as null.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// _JniMarshal_PP_L because n_GetWWAppName returns a handle (a Java string) rather than a
		/// primitive value.
		/// </summary>
		private static Delegate GetGetWWAppNameHandler ()
		{
			if (cb_getWWAppName == null)
				cb_getWWAppName = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetWWAppName);
			return cb_getWWAppName;
		}

		/// <summary>
		/// Java callback for getWWAppName() on a managed subclass. The managed string has to be
		/// turned back into a Java string before returning.
		/// </summary>
		static IntPtr n_GetWWAppName (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Tencent.Wework.Api.WWAPIImpl __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.WWAPIImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// NewString creates a new Java string as a local reference, which becomes the return
			// value handed to Java.
			return JNIEnv.NewString (__this.WWAppName);
		}

		/// <summary>
		/// Cache for getWWAppSupportAPI, the int-returning counterpart of isWWAppSupportAPI.
		/// </summary>
		static Delegate cb_getWWAppSupportAPI;
		/// <summary>
		/// Returns whatever int Java getWWAppSupportAPI() produces. This wrapper does no range
		/// checks.
		/// </summary>
		public virtual unsafe int WWAppSupportAPI {
			[global::Android.Runtime.Register ("getWWAppSupportAPI", "()I", "GetGetWWAppSupportAPIHandler")]
			get {
				try {
					// InvokeVirtualInt32Method matches the "()I" signature; calling it with a
					// signature for a different return type would fail at run time.
					int __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("getWWAppSupportAPI.()I", this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// _JniMarshal_PP_I builds a callback that returns a 32-bit int, matching
		/// n_GetWWAppSupportAPI.
		/// </summary>
		private static Delegate GetGetWWAppSupportAPIHandler ()
		{
			if (cb_getWWAppSupportAPI == null)
				cb_getWWAppSupportAPI = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetWWAppSupportAPI);
			return cb_getWWAppSupportAPI;
		}

		/// <summary>
		/// Lets Java read a managed override of WWAppSupportAPI as an int.
		/// </summary>
		static int n_GetWWAppSupportAPI (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Tencent.Wework.Api.WWAPIImpl __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.WWAPIImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.WWAppSupportAPI;
		}

		/// <summary>
		/// Delegate cache for detach. Like the other cb_ fields, it is written only by its own
		/// handler.
		/// </summary>
		static Delegate cb_detach;
#pragma warning disable 0169
		static Delegate GetDetachHandler ()
		{
			if (cb_detach == null)
				cb_detach = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Detach);
			return cb_detach;
		}

		/// <summary>
		/// Java-side entry for detach. It calls the virtual Detach, so a managed override runs when
		/// Java invokes detach on the peer.
		/// </summary>
		static void n_Detach (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Tencent.Wework.Api.WWAPIImpl __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.WWAPIImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Detach ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls Java detach(), which takes no arguments and returns nothing. Any cleanup happens
		/// in Java; no managed state changes here.
		/// </summary>
		[global::Android.Runtime.Register ("detach", "()V", "GetDetachHandler")]
		public virtual unsafe void Detach ()
		{
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod ("detach.()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// Its long name encodes the Java parameter types (List, Callbacks$GetOpenDataCallBack),
		/// which keeps it distinct from other overloads' caches.
		/// </summary>
		static Delegate cb_getOpenData_Ljava_util_List_Lcom_tencent_wework_api_Callbacks_GetOpenDataCallBack_;
#pragma warning disable 0169
		/// <summary>
		/// _JniMarshal_PPLL_V: env and instance pointers, two object arguments, and a void return,
		/// matching n_GetOpenData's four IntPtr parameters.
		/// </summary>
		static Delegate GetGetOpenData_Ljava_util_List_Lcom_tencent_wework_api_Callbacks_GetOpenDataCallBack_Handler ()
		{
			if (cb_getOpenData_Ljava_util_List_Lcom_tencent_wework_api_Callbacks_GetOpenDataCallBack_ == null)
				cb_getOpenData_Ljava_util_List_Lcom_tencent_wework_api_Callbacks_GetOpenDataCallBack_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_GetOpenData_Ljava_util_List_Lcom_tencent_wework_api_Callbacks_GetOpenDataCallBack_);
			return cb_getOpenData_Ljava_util_List_Lcom_tencent_wework_api_Callbacks_GetOpenDataCallBack_;
		}

		/// <summary>
		/// Called from Java with a raw list handle and a raw callback handle. Both are wrapped
		/// without taking ownership before the managed GetOpenData runs.
		/// </summary>
		static void n_GetOpenData_Ljava_util_List_Lcom_tencent_wework_api_Callbacks_GetOpenDataCallBack_ (IntPtr jnienv, IntPtr native__this, IntPtr native_data, IntPtr native_cb)
		{
			global::Com.Tencent.Wework.Api.WWAPIImpl __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.WWAPIImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// JavaList<OpenData> wraps the existing Java list rather than copying it, so changes
			// made to data by an override are visible to Java.
			global::System.Collections.Generic.IList<global::Com.Tencent.Wework.Api.Model.OpenData>? data = global::Android.Runtime.JavaList<global::Com.Tencent.Wework.Api.Model.OpenData>.FromJniHandle (native_data, JniHandleOwnership.DoNotTransfer)!;
			// A zero native_cb gives a null callback despite the !, so an override has to handle a
			// null cb itself.
			global::Com.Tencent.Wework.Api.Callbacks.IGetOpenDataCallBack? cb = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.Callbacks.IGetOpenDataCallBack> (native_cb, JniHandleOwnership.DoNotTransfer)!;
			__this.GetOpenData (data, cb);
		}
#pragma warning restore 0169

		/// <summary>
		/// Passes a list of OpenData and a callback to Java getOpenData. The results arrive later
		/// through cb, and this method returns nothing of its own.
		/// </summary>
		[global::Android.Runtime.Register ("getOpenData", "(Ljava/util/List;Lcom/tencent/wework/api/Callbacks$GetOpenDataCallBack;)V", "GetGetOpenData_Ljava_util_List_Lcom_tencent_wework_api_Callbacks_GetOpenDataCallBack_Handler")]
		public virtual unsafe void GetOpenData (global::System.Collections.Generic.IList<global::Com.Tencent.Wework.Api.Model.OpenData>? data, global::Com.Tencent.Wework.Api.Callbacks.IGetOpenDataCallBack? cb)
		{
			// Gets a local JNI handle for data before the try, so the finally can release it
			// whether or not the call throws.
			IntPtr native_data = global::Android.Runtime.JavaList<global::Com.Tencent.Wework.Api.Model.OpenData>.ToLocalJniHandle (data);
			try {
				// Two slots on the stack, filled in the same order as the parameters in the Java
				// signature; swapping them would pass the callback where Java expects the list.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_data);
				// A null cb becomes a zero handle, which Java sees as null.
				__args [1] = new JniArgumentValue ((cb == null) ? IntPtr.Zero : ((global::Java.Lang.Object) cb).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("getOpenData.(Ljava/util/List;Lcom/tencent/wework/api/Callbacks$GetOpenDataCallBack;)V", this, __args);
			} finally {
				// Releases the list's local reference. The callback needs no release here, because
				// its handle belongs to its managed wrapper, not to this method.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_data);
				// The KeepAlive calls keep data and cb reachable until Java returns. Without them
				// the garbage collector could release the wrappers, and with them the Java
				// objects, while their handles are still in __args.
				global::System.GC.KeepAlive (data);
				global::System.GC.KeepAlive (cb);
			}
		}

		/// <summary>
		/// Cache for the overload of getWWAppName that takes an IWWAPI$WWAppType argument.
		/// </summary>
		static Delegate cb_getWWAppName_Lcom_tencent_wework_api_IWWAPI_WWAppType_;
#pragma warning disable 0169
		/// <summary>
		/// _JniMarshal_PPL_L: one object argument (the app type) and an object return (a Java
		/// string).
		/// </summary>
		static Delegate GetGetWWAppName_Lcom_tencent_wework_api_IWWAPI_WWAppType_Handler ()
		{
			if (cb_getWWAppName_Lcom_tencent_wework_api_IWWAPI_WWAppType_ == null)
				cb_getWWAppName_Lcom_tencent_wework_api_IWWAPI_WWAppType_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetWWAppName_Lcom_tencent_wework_api_IWWAPI_WWAppType_);
			return cb_getWWAppName_Lcom_tencent_wework_api_IWWAPI_WWAppType_;
		}

		/// <summary>
		/// Java entry for getWWAppName with an app type. The type handle is wrapped as
		/// WWAPIWWAppType before the managed method is called.
		/// </summary>
		static IntPtr n_GetWWAppName_Lcom_tencent_wework_api_IWWAPI_WWAppType_ (IntPtr jnienv, IntPtr native__this, IntPtr native_appType)
		{
			global::Com.Tencent.Wework.Api.WWAPIImpl __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.WWAPIImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// A null appType from Java arrives as null, and the managed GetWWAppName receives it
			// unchanged.
			global::Com.Tencent.Wework.Api.WWAPIWWAppType? appType = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.WWAPIWWAppType> (native_appType, JniHandleOwnership.DoNotTransfer)!;
			// The managed result is copied into a new Java string. A null result is passed to
			// NewString as well.
			IntPtr __ret = JNIEnv.NewString (__this.GetWWAppName (appType));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Asks Java for the name belonging to a given app type. The parameterless WWAppName
		/// property maps the Java overload that takes no type.
		/// </summary>
		[global::Android.Runtime.Register ("getWWAppName", "(Lcom/tencent/wework/api/IWWAPI$WWAppType;)Ljava/lang/String;", "GetGetWWAppName_Lcom_tencent_wework_api_IWWAPI_WWAppType_Handler")]
		public virtual unsafe string? GetWWAppName (global::Com.Tencent.Wework.Api.WWAPIWWAppType? appType)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The app type is passed as its Java object handle; null is sent as a zero handle.
				__args [0] = new JniArgumentValue ((appType == null) ? IntPtr.Zero : ((global::Java.Lang.Object) appType).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getWWAppName.(Lcom/tencent/wework/api/IWWAPI$WWAppType;)Ljava/lang/String;", this, __args);
				// The returned local reference is converted to a managed string and released in
				// one step.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (appType);
			}
		}

		/// <summary>
		/// Cache for the handleIntent callback, which takes an Intent and an IWWAPIEventHandler.
		/// </summary>
		static Delegate cb_handleIntent_Landroid_content_Intent_Lcom_tencent_wework_api_IWWAPIEventHandler_;
#pragma warning disable 0169
		static Delegate GetHandleIntent_Landroid_content_Intent_Lcom_tencent_wework_api_IWWAPIEventHandler_Handler ()
		{
			if (cb_handleIntent_Landroid_content_Intent_Lcom_tencent_wework_api_IWWAPIEventHandler_ == null)
				cb_handleIntent_Landroid_content_Intent_Lcom_tencent_wework_api_IWWAPIEventHandler_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_Z) n_HandleIntent_Landroid_content_Intent_Lcom_tencent_wework_api_IWWAPIEventHandler_);
			return cb_handleIntent_Landroid_content_Intent_Lcom_tencent_wework_api_IWWAPIEventHandler_;
		}

		/// <summary>
		/// Java entry for handleIntent. Both object arguments are wrapped without ownership, and
		/// the virtual HandleIntent result is returned to Java.
		/// </summary>
		static bool n_HandleIntent_Landroid_content_Intent_Lcom_tencent_wework_api_IWWAPIEventHandler_ (IntPtr jnienv, IntPtr native__this, IntPtr native_intent, IntPtr native_handler)
		{
			global::Com.Tencent.Wework.Api.WWAPIImpl __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.WWAPIImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Content.Intent? intent = global::Java.Lang.Object.GetObject<global::Android.Content.Intent> (native_intent, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Tencent.Wework.Api.IWWAPIEventHandler? handler = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.IWWAPIEventHandler> (native_handler, JniHandleOwnership.DoNotTransfer)!;
			// The bool from a managed override goes straight back to Java as the boolean result of
			// handleIntent.
			bool __ret = __this.HandleIntent (intent, handler);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Hands an Android Intent and an event handler to Java handleIntent. The bool result is
		/// whatever Java returns, and this wrapper doesn't interpret the intent itself.
		/// </summary>
		[global::Android.Runtime.Register ("handleIntent", "(Landroid/content/Intent;Lcom/tencent/wework/api/IWWAPIEventHandler;)Z", "GetHandleIntent_Landroid_content_Intent_Lcom_tencent_wework_api_IWWAPIEventHandler_Handler")]
		public virtual unsafe bool HandleIntent (global::Android.Content.Intent? intent, global::Com.Tencent.Wework.Api.IWWAPIEventHandler? handler)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// The Intent is passed by handle; a null intent becomes a Java null rather than
				// throwing here.
				__args [0] = new JniArgumentValue ((intent == null) ? IntPtr.Zero : ((global::Java.Lang.Object) intent).Handle);
				__args [1] = new JniArgumentValue ((handler == null) ? IntPtr.Zero : ((global::Java.Lang.Object) handler).Handle);
				bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("handleIntent.(Landroid/content/Intent;Lcom/tencent/wework/api/IWWAPIEventHandler;)Z", this, __args);
				return __rm;
			} finally {
				// Both wrappers are kept alive past the call, so the handles passed to Java stay
				// valid for the whole invocation.
				global::System.GC.KeepAlive (intent);
				global::System.GC.KeepAlive (handler);
			}
		}

		/// <summary>
		/// Cache for initOpenData's callback, which takes one Callbacks$InitOpenDataCallBack
		/// argument and returns nothing.
		/// </summary>
		static Delegate cb_initOpenData_Lcom_tencent_wework_api_Callbacks_InitOpenDataCallBack_;
#pragma warning disable 0169
		static Delegate GetInitOpenData_Lcom_tencent_wework_api_Callbacks_InitOpenDataCallBack_Handler ()
		{
			if (cb_initOpenData_Lcom_tencent_wework_api_Callbacks_InitOpenDataCallBack_ == null)
				cb_initOpenData_Lcom_tencent_wework_api_Callbacks_InitOpenDataCallBack_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_InitOpenData_Lcom_tencent_wework_api_Callbacks_InitOpenDataCallBack_);
			return cb_initOpenData_Lcom_tencent_wework_api_Callbacks_InitOpenDataCallBack_;
		}

		/// <summary>
		/// Java entry for initOpenData. It wraps the callback handle and calls the virtual
		/// InitOpenData on the managed peer.
		/// </summary>
		static void n_InitOpenData_Lcom_tencent_wework_api_Callbacks_InitOpenDataCallBack_ (IntPtr jnienv, IntPtr native__this, IntPtr native_cb)
		{
			global::Com.Tencent.Wework.Api.WWAPIImpl __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.WWAPIImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Tencent.Wework.Api.Callbacks.IInitOpenDataCallBack? cb = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.Callbacks.IInitOpenDataCallBack> (native_cb, JniHandleOwnership.DoNotTransfer)!;
			__this.InitOpenData (cb);
		}
#pragma warning restore 0169

		/// <summary>
		/// Starts Java initOpenData with a callback and returns at once; any outcome is reported
		/// through cb, not through a return value.
		/// </summary>
		[global::Android.Runtime.Register ("initOpenData", "(Lcom/tencent/wework/api/Callbacks$InitOpenDataCallBack;)V", "GetInitOpenData_Lcom_tencent_wework_api_Callbacks_InitOpenDataCallBack_Handler")]
		public virtual unsafe void InitOpenData (global::Com.Tencent.Wework.Api.Callbacks.IInitOpenDataCallBack? cb)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((cb == null) ? IntPtr.Zero : ((global::Java.Lang.Object) cb).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("initOpenData.(Lcom/tencent/wework/api/Callbacks$InitOpenDataCallBack;)V", this, __args);
			} finally {
				// Keeps cb reachable until Java has returned, because __args held only its raw
				// handle.
				global::System.GC.KeepAlive (cb);
			}
		}

		/// <summary>
		/// Cache for the overload of isSupportBufferMsgForward that takes an IWWAPI$WWAppType.
		/// </summary>
		static Delegate cb_isSupportBufferMsgForward_Lcom_tencent_wework_api_IWWAPI_WWAppType_;
#pragma warning disable 0169
		static Delegate GetInvokeIsSupportBufferMsgForward_Lcom_tencent_wework_api_IWWAPI_WWAppType_Handler ()
		{
			if (cb_isSupportBufferMsgForward_Lcom_tencent_wework_api_IWWAPI_WWAppType_ == null)
				cb_isSupportBufferMsgForward_Lcom_tencent_wework_api_IWWAPI_WWAppType_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_InvokeIsSupportBufferMsgForward_Lcom_tencent_wework_api_IWWAPI_WWAppType_);
			return cb_isSupportBufferMsgForward_Lcom_tencent_wework_api_IWWAPI_WWAppType_;
		}

		/// <summary>
		/// Java entry for isSupportBufferMsgForward(WWAppType). It calls the Invoke-prefixed
		/// managed method, not the parameterless property.
		/// </summary>
		static bool n_InvokeIsSupportBufferMsgForward_Lcom_tencent_wework_api_IWWAPI_WWAppType_ (IntPtr jnienv, IntPtr native__this, IntPtr native_appType)
		{
			global::Com.Tencent.Wework.Api.WWAPIImpl __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.WWAPIImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Tencent.Wework.Api.WWAPIWWAppType? appType = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.WWAPIWWAppType> (native_appType, JniHandleOwnership.DoNotTransfer)!;
			bool __ret = __this.InvokeIsSupportBufferMsgForward (appType);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// The Invoke prefix keeps this method apart from the parameterless
		/// IsSupportBufferMsgForward property, since C# doesn't let a method and a property share a
		/// name. Register still binds it to the Java method isSupportBufferMsgForward.
		/// </summary>
		[global::Android.Runtime.Register ("isSupportBufferMsgForward", "(Lcom/tencent/wework/api/IWWAPI$WWAppType;)Z", "GetInvokeIsSupportBufferMsgForward_Lcom_tencent_wework_api_IWWAPI_WWAppType_Handler")]
		public virtual unsafe bool InvokeIsSupportBufferMsgForward (global::Com.Tencent.Wework.Api.WWAPIWWAppType? appType)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The app type goes to Java as its handle, and null becomes a zero handle.
				__args [0] = new JniArgumentValue ((appType == null) ? IntPtr.Zero : ((global::Java.Lang.Object) appType).Handle);
				bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("isSupportBufferMsgForward.(Lcom/tencent/wework/api/IWWAPI$WWAppType;)Z", this, __args);
				return __rm;
			} finally {
				global::System.GC.KeepAlive (appType);
			}
		}

		/// <summary>
		/// Cache for isSupportMultiMsgForward(WWAppType). It is separate from the parameterless
		/// version's cache.
		/// </summary>
		static Delegate cb_isSupportMultiMsgForward_Lcom_tencent_wework_api_IWWAPI_WWAppType_;
#pragma warning disable 0169
		static Delegate GetInvokeIsSupportMultiMsgForward_Lcom_tencent_wework_api_IWWAPI_WWAppType_Handler ()
		{
			if (cb_isSupportMultiMsgForward_Lcom_tencent_wework_api_IWWAPI_WWAppType_ == null)
				cb_isSupportMultiMsgForward_Lcom_tencent_wework_api_IWWAPI_WWAppType_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_InvokeIsSupportMultiMsgForward_Lcom_tencent_wework_api_IWWAPI_WWAppType_);
			return cb_isSupportMultiMsgForward_Lcom_tencent_wework_api_IWWAPI_WWAppType_;
		}

		/// <summary>
		/// Routes Java's isSupportMultiMsgForward(WWAppType) to the managed
		/// InvokeIsSupportMultiMsgForward, so subclasses override that method rather than the
		/// property.
		/// </summary>
		static bool n_InvokeIsSupportMultiMsgForward_Lcom_tencent_wework_api_IWWAPI_WWAppType_ (IntPtr jnienv, IntPtr native__this, IntPtr native_appType)
		{
			global::Com.Tencent.Wework.Api.WWAPIImpl __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.WWAPIImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Tencent.Wework.Api.WWAPIWWAppType? appType = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.WWAPIWWAppType> (native_appType, JniHandleOwnership.DoNotTransfer)!;
			bool __ret = __this.InvokeIsSupportMultiMsgForward (appType);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-app-type form of isSupportMultiMsgForward, named with Invoke so it doesn't clash
		/// with the property of the same base name.
		/// </summary>
		[global::Android.Runtime.Register ("isSupportMultiMsgForward", "(Lcom/tencent/wework/api/IWWAPI$WWAppType;)Z", "GetInvokeIsSupportMultiMsgForward_Lcom_tencent_wework_api_IWWAPI_WWAppType_Handler")]
		public virtual unsafe bool InvokeIsSupportMultiMsgForward (global::Com.Tencent.Wework.Api.WWAPIWWAppType? appType)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((appType == null) ? IntPtr.Zero : ((global::Java.Lang.Object) appType).Handle);
				bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("isSupportMultiMsgForward.(Lcom/tencent/wework/api/IWWAPI$WWAppType;)Z", this, __args);
				return __rm;
			} finally {
				global::System.GC.KeepAlive (appType);
			}
		}

		/// <summary>
		/// Cache for the isValidSignature callback, which takes one Java string.
		/// </summary>
		static Delegate cb_isValidSignature_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetIsValidSignature_Ljava_lang_String_Handler ()
		{
			if (cb_isValidSignature_Ljava_lang_String_ == null)
				cb_isValidSignature_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_IsValidSignature_Ljava_lang_String_);
			return cb_isValidSignature_Ljava_lang_String_;
		}

		/// <summary>
		/// Java entry for isValidSignature. The package string is copied into a managed string
		/// before the call.
		/// </summary>
		static bool n_IsValidSignature_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_pkg)
		{
			global::Com.Tencent.Wework.Api.WWAPIImpl __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.WWAPIImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// With DoNotTransfer, the string is copied and Java keeps ownership of native_pkg. A
			// null Java string yields null.
			string? pkg = JNIEnv.GetString (native_pkg, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.IsValidSignature (pkg);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Protected, so only subclasses can call or override it. It asks Java isValidSignature
		/// whether the named package passes; the actual check happens in Java.
		/// </summary>
		[global::Android.Runtime.Register ("isValidSignature", "(Ljava/lang/String;)Z", "GetIsValidSignature_Ljava_lang_String_Handler")]
		protected virtual unsafe bool IsValidSignature (string? pkg)
		{
			// Creates a Java copy of pkg as a local reference. It is made before the try so the
			// finally always has a handle to release.
			IntPtr native_pkg = JNIEnv.NewString (pkg);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_pkg);
				bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("isValidSignature.(Ljava/lang/String;)Z", this, __args);
				return __rm;
			} finally {
				// Frees the temporary Java string. No KeepAlive is needed, because Java received a
				// separate copy rather than the managed string's handle.
				JNIEnv.DeleteLocalRef (native_pkg);
			}
		}

		/// <summary>
		/// Cache for the overload of isWWAppInstalled that takes an IWWAPI$WWAppType.
		/// </summary>
		static Delegate cb_isWWAppInstalled_Lcom_tencent_wework_api_IWWAPI_WWAppType_;
#pragma warning disable 0169
		static Delegate GetInvokeIsWWAppInstalled_Lcom_tencent_wework_api_IWWAPI_WWAppType_Handler ()
		{
			if (cb_isWWAppInstalled_Lcom_tencent_wework_api_IWWAPI_WWAppType_ == null)
				cb_isWWAppInstalled_Lcom_tencent_wework_api_IWWAPI_WWAppType_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_InvokeIsWWAppInstalled_Lcom_tencent_wework_api_IWWAPI_WWAppType_);
			return cb_isWWAppInstalled_Lcom_tencent_wework_api_IWWAPI_WWAppType_;
		}

		/// <summary>
		/// Java entry for isWWAppInstalled(WWAppType). It wraps the type and calls the matching
		/// Invoke overload.
		/// </summary>
		static bool n_InvokeIsWWAppInstalled_Lcom_tencent_wework_api_IWWAPI_WWAppType_ (IntPtr jnienv, IntPtr native__this, IntPtr native_appType)
		{
			global::Com.Tencent.Wework.Api.WWAPIImpl __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.WWAPIImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Tencent.Wework.Api.WWAPIWWAppType? appType = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.WWAPIWWAppType> (native_appType, JniHandleOwnership.DoNotTransfer)!;
			bool __ret = __this.InvokeIsWWAppInstalled (appType);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// One of two Java overloads of isWWAppInstalled that take a type. C# picks between them by
		/// the argument's static type, so calling InvokeIsWWAppInstalled(null) fails to compile as
		/// ambiguous; cast the null to the wanted type.
		/// </summary>
		[global::Android.Runtime.Register ("isWWAppInstalled", "(Lcom/tencent/wework/api/IWWAPI$WWAppType;)Z", "GetInvokeIsWWAppInstalled_Lcom_tencent_wework_api_IWWAPI_WWAppType_Handler")]
		public virtual unsafe bool InvokeIsWWAppInstalled (global::Com.Tencent.Wework.Api.WWAPIWWAppType? appType)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The WWAppType is passed as its handle; a null argument reaches Java as null.
				__args [0] = new JniArgumentValue ((appType == null) ? IntPtr.Zero : ((global::Java.Lang.Object) appType).Handle);
				bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("isWWAppInstalled.(Lcom/tencent/wework/api/IWWAPI$WWAppType;)Z", this, __args);
				return __rm;
			} finally {
				global::System.GC.KeepAlive (appType);
			}
		}

		/// <summary>
		/// Cache for isWWAppInstalled(WWKApiAppType), the second typed overload.
		/// </summary>
		static Delegate cb_isWWAppInstalled_Lcom_tencent_wework_api_IWWAPI_WWKApiAppType_;
#pragma warning disable 0169
		static Delegate GetInvokeIsWWAppInstalled_Lcom_tencent_wework_api_IWWAPI_WWKApiAppType_Handler ()
		{
			if (cb_isWWAppInstalled_Lcom_tencent_wework_api_IWWAPI_WWKApiAppType_ == null)
				cb_isWWAppInstalled_Lcom_tencent_wework_api_IWWAPI_WWKApiAppType_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_InvokeIsWWAppInstalled_Lcom_tencent_wework_api_IWWAPI_WWKApiAppType_);
			return cb_isWWAppInstalled_Lcom_tencent_wework_api_IWWAPI_WWKApiAppType_;
		}

		/// <summary>
		/// Java entry for the WWKApiAppType overload of isWWAppInstalled. The argument keeps its
		/// name p0 throughout.
		/// </summary>
		static bool n_InvokeIsWWAppInstalled_Lcom_tencent_wework_api_IWWAPI_WWKApiAppType_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Tencent.Wework.Api.WWAPIImpl __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.WWAPIImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// p0 is wrapped as WWAPIWWKApiAppType, which resolves the call to the WWKApiAppType
			// overload of InvokeIsWWAppInstalled rather than the WWAppType one.
			global::Com.Tencent.Wework.Api.WWAPIWWKApiAppType? p0 = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.WWAPIWWKApiAppType> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			bool __ret = __this.InvokeIsWWAppInstalled (p0);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Same Java method name as the overload above but with a different parameter type. The
		/// signature string picks which Java overload runs, so the two must not be swapped.
		/// </summary>
		[global::Android.Runtime.Register ("isWWAppInstalled", "(Lcom/tencent/wework/api/IWWAPI$WWKApiAppType;)Z", "GetInvokeIsWWAppInstalled_Lcom_tencent_wework_api_IWWAPI_WWKApiAppType_Handler")]
		public virtual unsafe bool InvokeIsWWAppInstalled (global::Com.Tencent.Wework.Api.WWAPIWWKApiAppType? p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("isWWAppInstalled.(Lcom/tencent/wework/api/IWWAPI$WWKApiAppType;)Z", this, __args);
				return __rm;
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Cache for the openWWApp callback, which takes no arguments and returns a boolean.
		/// </summary>
		static Delegate cb_openWWApp;
#pragma warning disable 0169
		static Delegate GetOpenWWAppHandler ()
		{
			if (cb_openWWApp == null)
				cb_openWWApp = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_OpenWWApp);
			return cb_openWWApp;
		}

		/// <summary>
		/// Java entry for openWWApp. It returns the bool from the virtual managed OpenWWApp.
		/// </summary>
		static bool n_OpenWWApp (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Tencent.Wework.Api.WWAPIImpl __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.WWAPIImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.OpenWWApp ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls Java openWWApp() and returns its boolean. The meaning of true or false is decided
		/// in Java.
		/// </summary>
		[global::Android.Runtime.Register ("openWWApp", "()Z", "GetOpenWWAppHandler")]
		public virtual unsafe bool OpenWWApp ()
		{
			try {
				bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("openWWApp.()Z", this, null);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Cache for registerApp, which takes one Java string.
		/// </summary>
		static Delegate cb_registerApp_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetRegisterApp_Ljava_lang_String_Handler ()
		{
			if (cb_registerApp_Ljava_lang_String_ == null)
				cb_registerApp_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_RegisterApp_Ljava_lang_String_);
			return cb_registerApp_Ljava_lang_String_;
		}

		/// <summary>
		/// Java entry for registerApp. The string is copied into managed form and the virtual
		/// RegisterApp decides the result.
		/// </summary>
		static bool n_RegisterApp_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_var1)
		{
			global::Com.Tencent.Wework.Api.WWAPIImpl __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.WWAPIImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? var1 = JNIEnv.GetString (native_var1, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.RegisterApp (var1);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Sends var1 to Java registerApp as a new Java string and returns its boolean.
		/// UnregisterApp further down is the no-argument Java counterpart.
		/// </summary>
		[global::Android.Runtime.Register ("registerApp", "(Ljava/lang/String;)Z", "GetRegisterApp_Ljava_lang_String_Handler")]
		public virtual unsafe bool RegisterApp (string? var1)
		{
			// A null var1 is handed to NewString as-is, and Java receives whatever handle it
			// produces.
			IntPtr native_var1 = JNIEnv.NewString (var1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_var1);
				bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("registerApp.(Ljava/lang/String;)Z", this, __args);
				return __rm;
			} finally {
				JNIEnv.DeleteLocalRef (native_var1);
			}
		}

		/// <summary>
		/// Cache for sendMessage with just a BaseMessage.
		/// </summary>
		static Delegate cb_sendMessage_Lcom_tencent_wework_api_model_BaseMessage_;
#pragma warning disable 0169
		static Delegate GetSendMessage_Lcom_tencent_wework_api_model_BaseMessage_Handler ()
		{
			if (cb_sendMessage_Lcom_tencent_wework_api_model_BaseMessage_ == null)
				cb_sendMessage_Lcom_tencent_wework_api_model_BaseMessage_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_SendMessage_Lcom_tencent_wework_api_model_BaseMessage_);
			return cb_sendMessage_Lcom_tencent_wework_api_model_BaseMessage_;
		}

		/// <summary>
		/// Java entry for sendMessage(BaseMessage). The message handle is wrapped and passed to the
		/// one-argument SendMessage.
		/// </summary>
		static bool n_SendMessage_Lcom_tencent_wework_api_model_BaseMessage_ (IntPtr jnienv, IntPtr native__this, IntPtr native_var1)
		{
			global::Com.Tencent.Wework.Api.WWAPIImpl __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.WWAPIImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Tencent.Wework.Api.Model.BaseMessage? var1 = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.Model.BaseMessage> (native_var1, JniHandleOwnership.DoNotTransfer)!;
			bool __ret = __this.SendMessage (var1);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Single-argument sendMessage. The other SendMessage overloads add an app type, an event
		/// handler, or both; each is bound to its own Java signature.
		/// </summary>
		[global::Android.Runtime.Register ("sendMessage", "(Lcom/tencent/wework/api/model/BaseMessage;)Z", "GetSendMessage_Lcom_tencent_wework_api_model_BaseMessage_Handler")]
		public virtual unsafe bool SendMessage (global::Com.Tencent.Wework.Api.Model.BaseMessage? var1)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The message is passed by handle. Java receives a reference to the same message
				// object, not a copy.
				__args [0] = new JniArgumentValue ((var1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) var1).Handle);
				bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("sendMessage.(Lcom/tencent/wework/api/model/BaseMessage;)Z", this, __args);
				return __rm;
			} finally {
				global::System.GC.KeepAlive (var1);
			}
		}

		/// <summary>
		/// Cache for sendMessage(BaseMessage, WWAppType).
		/// </summary>
		static Delegate cb_sendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPI_WWAppType_;
#pragma warning disable 0169
		static Delegate GetSendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPI_WWAppType_Handler ()
		{
			if (cb_sendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPI_WWAppType_ == null)
				cb_sendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPI_WWAppType_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_Z) n_SendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPI_WWAppType_);
			return cb_sendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPI_WWAppType_;
		}

		/// <summary>
		/// Java entry for sendMessage(BaseMessage, WWAppType). Each argument is wrapped by its
		/// declared type, which selects the matching two-argument managed overload.
		/// </summary>
		static bool n_SendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPI_WWAppType_ (IntPtr jnienv, IntPtr native__this, IntPtr native_var1, IntPtr native_appType)
		{
			global::Com.Tencent.Wework.Api.WWAPIImpl __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.WWAPIImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Tencent.Wework.Api.Model.BaseMessage? var1 = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.Model.BaseMessage> (native_var1, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Tencent.Wework.Api.WWAPIWWAppType? appType = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.WWAPIWWAppType> (native_appType, JniHandleOwnership.DoNotTransfer)!;
			bool __ret = __this.SendMessage (var1, appType);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Two-argument overload with a WWAppType. Three SendMessage overloads take a BaseMessage
		/// plus one more reference argument, so SendMessage(msg, null) is ambiguous in C#; cast the
		/// null to the wanted type.
		/// </summary>
		[global::Android.Runtime.Register ("sendMessage", "(Lcom/tencent/wework/api/model/BaseMessage;Lcom/tencent/wework/api/IWWAPI$WWAppType;)Z", "GetSendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPI_WWAppType_Handler")]
		public virtual unsafe bool SendMessage (global::Com.Tencent.Wework.Api.Model.BaseMessage? var1, global::Com.Tencent.Wework.Api.WWAPIWWAppType? appType)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((var1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) var1).Handle);
				// The order of the two slots must follow the Java signature: message first, then
				// app type.
				__args [1] = new JniArgumentValue ((appType == null) ? IntPtr.Zero : ((global::Java.Lang.Object) appType).Handle);
				bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("sendMessage.(Lcom/tencent/wework/api/model/BaseMessage;Lcom/tencent/wework/api/IWWAPI$WWAppType;)Z", this, __args);
				return __rm;
			} finally {
				global::System.GC.KeepAlive (var1);
				global::System.GC.KeepAlive (appType);
			}
		}

		/// <summary>
		/// Cache for sendMessage(BaseMessage, WWAppType, IWWAPIEventHandler).
		/// </summary>
		static Delegate cb_sendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPI_WWAppType_Lcom_tencent_wework_api_IWWAPIEventHandler_;
#pragma warning disable 0169
		static Delegate GetSendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPI_WWAppType_Lcom_tencent_wework_api_IWWAPIEventHandler_Handler ()
		{
			if (cb_sendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPI_WWAppType_Lcom_tencent_wework_api_IWWAPIEventHandler_ == null)
				cb_sendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPI_WWAppType_Lcom_tencent_wework_api_IWWAPIEventHandler_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_Z) n_SendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPI_WWAppType_Lcom_tencent_wework_api_IWWAPIEventHandler_);
			return cb_sendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPI_WWAppType_Lcom_tencent_wework_api_IWWAPIEventHandler_;
		}

		/// <summary>
		/// Java entry for the three-argument WWAppType form. It wraps all three handles without
		/// ownership.
		/// </summary>
		static bool n_SendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPI_WWAppType_Lcom_tencent_wework_api_IWWAPIEventHandler_ (IntPtr jnienv, IntPtr native__this, IntPtr native_var1, IntPtr native_appType, IntPtr native__callback)
		{
			global::Com.Tencent.Wework.Api.WWAPIImpl __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.WWAPIImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Tencent.Wework.Api.Model.BaseMessage? var1 = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.Model.BaseMessage> (native_var1, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Tencent.Wework.Api.WWAPIWWAppType? appType = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.WWAPIWWAppType> (native_appType, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Tencent.Wework.Api.IWWAPIEventHandler? _callback = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.IWWAPIEventHandler> (native__callback, JniHandleOwnership.DoNotTransfer)!;
			bool __ret = __this.SendMessage (var1, appType, _callback);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Three-argument form with a WWAppType and an event handler. A null third argument isn't
		/// enough to choose between this and the WWKApiAppType version; the second argument's
		/// static type must decide.
		/// </summary>
		[global::Android.Runtime.Register ("sendMessage", "(Lcom/tencent/wework/api/model/BaseMessage;Lcom/tencent/wework/api/IWWAPI$WWAppType;Lcom/tencent/wework/api/IWWAPIEventHandler;)Z", "GetSendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPI_WWAppType_Lcom_tencent_wework_api_IWWAPIEventHandler_Handler")]
		public virtual unsafe bool SendMessage (global::Com.Tencent.Wework.Api.Model.BaseMessage? var1, global::Com.Tencent.Wework.Api.WWAPIWWAppType? appType, global::Com.Tencent.Wework.Api.IWWAPIEventHandler? callback)
		{
			try {
				// Three slots filled in Java parameter order: message, app type, handler.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((var1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) var1).Handle);
				__args [1] = new JniArgumentValue ((appType == null) ? IntPtr.Zero : ((global::Java.Lang.Object) appType).Handle);
				__args [2] = new JniArgumentValue ((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
				bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("sendMessage.(Lcom/tencent/wework/api/model/BaseMessage;Lcom/tencent/wework/api/IWWAPI$WWAppType;Lcom/tencent/wework/api/IWWAPIEventHandler;)Z", this, __args);
				return __rm;
			} finally {
				// All three wrappers are kept alive until Java returns, because their raw handles
				// are what Java is reading.
				global::System.GC.KeepAlive (var1);
				global::System.GC.KeepAlive (appType);
				global::System.GC.KeepAlive (callback);
			}
		}

		/// <summary>
		/// Cache for sendMessage(BaseMessage, WWKApiAppType).
		/// </summary>
		static Delegate cb_sendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPI_WWKApiAppType_;
#pragma warning disable 0169
		static Delegate GetSendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPI_WWKApiAppType_Handler ()
		{
			if (cb_sendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPI_WWKApiAppType_ == null)
				cb_sendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPI_WWKApiAppType_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_Z) n_SendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPI_WWKApiAppType_);
			return cb_sendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPI_WWKApiAppType_;
		}

		/// <summary>
		/// Java entry for sendMessage(BaseMessage, WWKApiAppType). The arguments arrive as p0 and
		/// p1 and keep those names.
		/// </summary>
		static bool n_SendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPI_WWKApiAppType_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Tencent.Wework.Api.WWAPIImpl __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.WWAPIImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Tencent.Wework.Api.Model.BaseMessage? p0 = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.Model.BaseMessage> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Tencent.Wework.Api.WWAPIWWKApiAppType? p1 = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.WWAPIWWKApiAppType> (native_p1, JniHandleOwnership.DoNotTransfer)!;
			bool __ret = __this.SendMessage (p0, p1);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Same role as the WWAppType overload, but bound to the Java sendMessage that takes
		/// IWWAPI$WWKApiAppType.
		/// </summary>
		[global::Android.Runtime.Register ("sendMessage", "(Lcom/tencent/wework/api/model/BaseMessage;Lcom/tencent/wework/api/IWWAPI$WWKApiAppType;)Z", "GetSendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPI_WWKApiAppType_Handler")]
		public virtual unsafe bool SendMessage (global::Com.Tencent.Wework.Api.Model.BaseMessage? p0, global::Com.Tencent.Wework.Api.WWAPIWWKApiAppType? p1)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				// Only the signature string separates this call from the WWAppType overload; both
				// invoke the Java method sendMessage.
				bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("sendMessage.(Lcom/tencent/wework/api/model/BaseMessage;Lcom/tencent/wework/api/IWWAPI$WWKApiAppType;)Z", this, __args);
				return __rm;
			} finally {
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p1);
			}
		}

		/// <summary>
		/// Cache for sendMessage(BaseMessage, WWKApiAppType, IWWAPIEventHandler).
		/// </summary>
		static Delegate cb_sendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPI_WWKApiAppType_Lcom_tencent_wework_api_IWWAPIEventHandler_;
#pragma warning disable 0169
		static Delegate GetSendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPI_WWKApiAppType_Lcom_tencent_wework_api_IWWAPIEventHandler_Handler ()
		{
			if (cb_sendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPI_WWKApiAppType_Lcom_tencent_wework_api_IWWAPIEventHandler_ == null)
				cb_sendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPI_WWKApiAppType_Lcom_tencent_wework_api_IWWAPIEventHandler_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_Z) n_SendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPI_WWKApiAppType_Lcom_tencent_wework_api_IWWAPIEventHandler_);
			return cb_sendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPI_WWKApiAppType_Lcom_tencent_wework_api_IWWAPIEventHandler_;
		}

		/// <summary>
		/// Java entry for the three-argument WWKApiAppType form. Its parameter names mirror the
		/// WWAppType variant, but appType is wrapped as WWAPIWWKApiAppType.
		/// </summary>
		static bool n_SendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPI_WWKApiAppType_Lcom_tencent_wework_api_IWWAPIEventHandler_ (IntPtr jnienv, IntPtr native__this, IntPtr native_var1, IntPtr native_appType, IntPtr native__callback)
		{
			global::Com.Tencent.Wework.Api.WWAPIImpl __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.WWAPIImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Tencent.Wework.Api.Model.BaseMessage? var1 = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.Model.BaseMessage> (native_var1, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Tencent.Wework.Api.WWAPIWWKApiAppType? appType = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.WWAPIWWKApiAppType> (native_appType, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Tencent.Wework.Api.IWWAPIEventHandler? _callback = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.IWWAPIEventHandler> (native__callback, JniHandleOwnership.DoNotTransfer)!;
			bool __ret = __this.SendMessage (var1, appType, _callback);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Three-argument overload taking a WWKApiAppType and an event handler. It is chosen over
		/// the WWAppType version only by the static type of the second argument.
		/// </summary>
		[global::Android.Runtime.Register ("sendMessage", "(Lcom/tencent/wework/api/model/BaseMessage;Lcom/tencent/wework/api/IWWAPI$WWKApiAppType;Lcom/tencent/wework/api/IWWAPIEventHandler;)Z", "GetSendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPI_WWKApiAppType_Lcom_tencent_wework_api_IWWAPIEventHandler_Handler")]
		public virtual unsafe bool SendMessage (global::Com.Tencent.Wework.Api.Model.BaseMessage? var1, global::Com.Tencent.Wework.Api.WWAPIWWKApiAppType? appType, global::Com.Tencent.Wework.Api.IWWAPIEventHandler? callback)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((var1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) var1).Handle);
				__args [1] = new JniArgumentValue ((appType == null) ? IntPtr.Zero : ((global::Java.Lang.Object) appType).Handle);
				// The handler comes last in the argument list, matching the Java signature.
				__args [2] = new JniArgumentValue ((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
				bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("sendMessage.(Lcom/tencent/wework/api/model/BaseMessage;Lcom/tencent/wework/api/IWWAPI$WWKApiAppType;Lcom/tencent/wework/api/IWWAPIEventHandler;)Z", this, __args);
				return __rm;
			} finally {
				global::System.GC.KeepAlive (var1);
				global::System.GC.KeepAlive (appType);
				global::System.GC.KeepAlive (callback);
			}
		}

		/// <summary>
		/// Cache for sendMessage(BaseMessage, IWWAPIEventHandler), the overload with no app type.
		/// </summary>
		static Delegate cb_sendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPIEventHandler_;
#pragma warning disable 0169
		static Delegate GetSendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPIEventHandler_Handler ()
		{
			if (cb_sendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPIEventHandler_ == null)
				cb_sendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPIEventHandler_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_Z) n_SendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPIEventHandler_);
			return cb_sendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPIEventHandler_;
		}

		/// <summary>
		/// Java entry for sendMessage with a message and a handler. It calls the two-argument
		/// managed overload whose second parameter is IWWAPIEventHandler.
		/// </summary>
		static bool n_SendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPIEventHandler_ (IntPtr jnienv, IntPtr native__this, IntPtr native_var1, IntPtr native__callback)
		{
			global::Com.Tencent.Wework.Api.WWAPIImpl __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.WWAPIImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Tencent.Wework.Api.Model.BaseMessage? var1 = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.Model.BaseMessage> (native_var1, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Tencent.Wework.Api.IWWAPIEventHandler? _callback = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.IWWAPIEventHandler> (native__callback, JniHandleOwnership.DoNotTransfer)!;
			bool __ret = __this.SendMessage (var1, _callback);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Two-argument overload that passes an event handler instead of an app type. Which app
		/// type Java then uses is up to Java.
		/// </summary>
		[global::Android.Runtime.Register ("sendMessage", "(Lcom/tencent/wework/api/model/BaseMessage;Lcom/tencent/wework/api/IWWAPIEventHandler;)Z", "GetSendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPIEventHandler_Handler")]
		public virtual unsafe bool SendMessage (global::Com.Tencent.Wework.Api.Model.BaseMessage? var1, global::Com.Tencent.Wework.Api.IWWAPIEventHandler? callback)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((var1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) var1).Handle);
				// The handler goes by handle; a null callback reaches Java as null.
				__args [1] = new JniArgumentValue ((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
				bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("sendMessage.(Lcom/tencent/wework/api/model/BaseMessage;Lcom/tencent/wework/api/IWWAPIEventHandler;)Z", this, __args);
				return __rm;
			} finally {
				global::System.GC.KeepAlive (var1);
				global::System.GC.KeepAlive (callback);
			}
		}

		/// <summary>
		/// Cache for sendMessageByPkg, which takes a message and a package name string.
		/// </summary>
		static Delegate cb_sendMessageByPkg_Lcom_tencent_wework_api_model_BaseMessage_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSendMessageByPkg_Lcom_tencent_wework_api_model_BaseMessage_Ljava_lang_String_Handler ()
		{
			if (cb_sendMessageByPkg_Lcom_tencent_wework_api_model_BaseMessage_Ljava_lang_String_ == null)
				cb_sendMessageByPkg_Lcom_tencent_wework_api_model_BaseMessage_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_Z) n_SendMessageByPkg_Lcom_tencent_wework_api_model_BaseMessage_Ljava_lang_String_);
			return cb_sendMessageByPkg_Lcom_tencent_wework_api_model_BaseMessage_Ljava_lang_String_;
		}

		/// <summary>
		/// Java entry for sendMessageByPkg. The message is wrapped and the package string copied
		/// before the protected virtual method runs.
		/// </summary>
		static bool n_SendMessageByPkg_Lcom_tencent_wework_api_model_BaseMessage_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_var1, IntPtr native_pkg)
		{
			global::Com.Tencent.Wework.Api.WWAPIImpl __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.WWAPIImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Tencent.Wework.Api.Model.BaseMessage? var1 = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.Model.BaseMessage> (native_var1, JniHandleOwnership.DoNotTransfer)!;
			string? pkg = JNIEnv.GetString (native_pkg, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.SendMessageByPkg (var1, pkg);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Protected like IsValidSignature, so only subclasses can call or override it. It sends a
		/// message to Java sendMessageByPkg together with a package name.
		/// </summary>
		[global::Android.Runtime.Register ("sendMessageByPkg", "(Lcom/tencent/wework/api/model/BaseMessage;Ljava/lang/String;)Z", "GetSendMessageByPkg_Lcom_tencent_wework_api_model_BaseMessage_Ljava_lang_String_Handler")]
		protected virtual unsafe bool SendMessageByPkg (global::Com.Tencent.Wework.Api.Model.BaseMessage? var1, string? pkg)
		{
			// Creates the temporary Java string first, so the finally can always delete it.
			IntPtr native_pkg = JNIEnv.NewString (pkg);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((var1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) var1).Handle);
				__args [1] = new JniArgumentValue (native_pkg);
				bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("sendMessageByPkg.(Lcom/tencent/wework/api/model/BaseMessage;Ljava/lang/String;)Z", this, __args);
				return __rm;
			} finally {
				// Two different cleanups: the string's local reference is deleted because this
				// method created it, while the message is only kept alive because its handle
				// belongs to its wrapper.
				JNIEnv.DeleteLocalRef (native_pkg);
				global::System.GC.KeepAlive (var1);
			}
		}

		/// <summary>
		/// Cache for sendMsgWithIntent, which takes one BaseMessage.
		/// </summary>
		static Delegate cb_sendMsgWithIntent_Lcom_tencent_wework_api_model_BaseMessage_;
#pragma warning disable 0169
		static Delegate GetSendMsgWithIntent_Lcom_tencent_wework_api_model_BaseMessage_Handler ()
		{
			if (cb_sendMsgWithIntent_Lcom_tencent_wework_api_model_BaseMessage_ == null)
				cb_sendMsgWithIntent_Lcom_tencent_wework_api_model_BaseMessage_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_SendMsgWithIntent_Lcom_tencent_wework_api_model_BaseMessage_);
			return cb_sendMsgWithIntent_Lcom_tencent_wework_api_model_BaseMessage_;
		}

		/// <summary>
		/// Java entry for sendMsgWithIntent. The bool from a managed override becomes Java's
		/// boolean result.
		/// </summary>
		static bool n_SendMsgWithIntent_Lcom_tencent_wework_api_model_BaseMessage_ (IntPtr jnienv, IntPtr native__this, IntPtr native_msg)
		{
			global::Com.Tencent.Wework.Api.WWAPIImpl __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.WWAPIImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Tencent.Wework.Api.Model.BaseMessage? msg = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.Model.BaseMessage> (native_msg, JniHandleOwnership.DoNotTransfer)!;
			bool __ret = __this.SendMsgWithIntent (msg);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Protected; calls Java sendMsgWithIntent with a message. How the message is sent is
		/// decided in Java.
		/// </summary>
		[global::Android.Runtime.Register ("sendMsgWithIntent", "(Lcom/tencent/wework/api/model/BaseMessage;)Z", "GetSendMsgWithIntent_Lcom_tencent_wework_api_model_BaseMessage_Handler")]
		protected virtual unsafe bool SendMsgWithIntent (global::Com.Tencent.Wework.Api.Model.BaseMessage? msg)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null msg is passed as a zero handle; no null check happens on this side.
				__args [0] = new JniArgumentValue ((msg == null) ? IntPtr.Zero : ((global::Java.Lang.Object) msg).Handle);
				bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("sendMsgWithIntent.(Lcom/tencent/wework/api/model/BaseMessage;)Z", this, __args);
				return __rm;
			} finally {
				global::System.GC.KeepAlive (msg);
			}
		}

		/// <summary>
		/// Cache for setSessionKey, which takes one string and returns nothing.
		/// </summary>
		static Delegate cb_setSessionKey_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetSessionKey_Ljava_lang_String_Handler ()
		{
			if (cb_setSessionKey_Ljava_lang_String_ == null)
				cb_setSessionKey_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetSessionKey_Ljava_lang_String_);
			return cb_setSessionKey_Ljava_lang_String_;
		}

		/// <summary>
		/// Java entry for setSessionKey. The key is copied into a managed string and passed to the
		/// virtual SetSessionKey.
		/// </summary>
		static void n_SetSessionKey_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_key)
		{
			global::Com.Tencent.Wework.Api.WWAPIImpl __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.WWAPIImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? key = JNIEnv.GetString (native_key, JniHandleOwnership.DoNotTransfer);
			__this.SetSessionKey (key);
		}
#pragma warning restore 0169

		/// <summary>
		/// Passes a key string to Java setSessionKey. The key is held only as a temporary Java
		/// string for the call.
		/// </summary>
		[global::Android.Runtime.Register ("setSessionKey", "(Ljava/lang/String;)V", "GetSetSessionKey_Ljava_lang_String_Handler")]
		public virtual unsafe void SetSessionKey (string? key)
		{
			IntPtr native_key = JNIEnv.NewString (key);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_key);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setSessionKey.(Ljava/lang/String;)V", this, __args);
			} finally {
				// Deletes the temporary Java string holding the key once the call returns or
				// throws.
				JNIEnv.DeleteLocalRef (native_key);
			}
		}

		/// <summary>
		/// Cache for setSessionKeyUpdateCallack, using the Java method name exactly as given in its
		/// Register attribute.
		/// </summary>
		static Delegate cb_setSessionKeyUpdateCallack_Lcom_tencent_wework_api_Callbacks_SessionKeyUpdateCallback_;
#pragma warning disable 0169
		static Delegate GetSetSessionKeyUpdateCallack_Lcom_tencent_wework_api_Callbacks_SessionKeyUpdateCallback_Handler ()
		{
			if (cb_setSessionKeyUpdateCallack_Lcom_tencent_wework_api_Callbacks_SessionKeyUpdateCallback_ == null)
				cb_setSessionKeyUpdateCallack_Lcom_tencent_wework_api_Callbacks_SessionKeyUpdateCallback_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetSessionKeyUpdateCallack_Lcom_tencent_wework_api_Callbacks_SessionKeyUpdateCallback_);
			return cb_setSessionKeyUpdateCallack_Lcom_tencent_wework_api_Callbacks_SessionKeyUpdateCallback_;
		}

		/// <summary>
		/// Java entry for setSessionKeyUpdateCallack. It wraps the callback and calls the managed
		/// method of the same name.
		/// </summary>
		static void n_SetSessionKeyUpdateCallack_Lcom_tencent_wework_api_Callbacks_SessionKeyUpdateCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_cb)
		{
			global::Com.Tencent.Wework.Api.WWAPIImpl __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.WWAPIImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Tencent.Wework.Api.Callbacks.ISessionKeyUpdateCallback? cb = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.Callbacks.ISessionKeyUpdateCallback> (native_cb, JniHandleOwnership.DoNotTransfer)!;
			__this.SetSessionKeyUpdateCallack (cb);
		}
#pragma warning restore 0169

		/// <summary>
		/// Passes a Callbacks$SessionKeyUpdateCallback to Java. Where Java stores it isn't visible
		/// from this method.
		/// </summary>
		[global::Android.Runtime.Register ("setSessionKeyUpdateCallack", "(Lcom/tencent/wework/api/Callbacks$SessionKeyUpdateCallback;)V", "GetSetSessionKeyUpdateCallack_Lcom_tencent_wework_api_Callbacks_SessionKeyUpdateCallback_Handler")]
		public virtual unsafe void SetSessionKeyUpdateCallack (global::Com.Tencent.Wework.Api.Callbacks.ISessionKeyUpdateCallback? cb)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The callback is passed by handle; null becomes a Java null.
				__args [0] = new JniArgumentValue ((cb == null) ? IntPtr.Zero : ((global::Java.Lang.Object) cb).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setSessionKeyUpdateCallack.(Lcom/tencent/wework/api/Callbacks$SessionKeyUpdateCallback;)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (cb);
			}
		}

		/// <summary>
		/// Cache for setWWKApiAppType, which takes one IWWAPI$WWKApiAppType.
		/// </summary>
		static Delegate cb_setWWKApiAppType_Lcom_tencent_wework_api_IWWAPI_WWKApiAppType_;
#pragma warning disable 0169
		static Delegate GetSetWWKApiAppType_Lcom_tencent_wework_api_IWWAPI_WWKApiAppType_Handler ()
		{
			if (cb_setWWKApiAppType_Lcom_tencent_wework_api_IWWAPI_WWKApiAppType_ == null)
				cb_setWWKApiAppType_Lcom_tencent_wework_api_IWWAPI_WWKApiAppType_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetWWKApiAppType_Lcom_tencent_wework_api_IWWAPI_WWKApiAppType_);
			return cb_setWWKApiAppType_Lcom_tencent_wework_api_IWWAPI_WWKApiAppType_;
		}

		/// <summary>
		/// Java entry for setWWKApiAppType. It wraps p0 and calls the virtual managed setter.
		/// </summary>
		static void n_SetWWKApiAppType_Lcom_tencent_wework_api_IWWAPI_WWKApiAppType_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Tencent.Wework.Api.WWAPIImpl __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.WWAPIImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Tencent.Wework.Api.WWAPIWWKApiAppType? p0 = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.WWAPIWWKApiAppType> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.SetWWKApiAppType (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Passes a WWKApiAppType to Java setWWKApiAppType and returns nothing.
		/// </summary>
		[global::Android.Runtime.Register ("setWWKApiAppType", "(Lcom/tencent/wework/api/IWWAPI$WWKApiAppType;)V", "GetSetWWKApiAppType_Lcom_tencent_wework_api_IWWAPI_WWKApiAppType_Handler")]
		public virtual unsafe void SetWWKApiAppType (global::Com.Tencent.Wework.Api.WWAPIWWKApiAppType? p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setWWKApiAppType.(Lcom/tencent/wework/api/IWWAPI$WWKApiAppType;)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Cache for the unregisterApp callback, which takes no arguments and returns nothing.
		/// </summary>
		static Delegate cb_unregisterApp;
#pragma warning disable 0169
		static Delegate GetUnregisterAppHandler ()
		{
			if (cb_unregisterApp == null)
				cb_unregisterApp = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_UnregisterApp);
			return cb_unregisterApp;
		}

		/// <summary>
		/// Java entry for unregisterApp. It calls the virtual UnregisterApp on the resolved peer.
		/// </summary>
		static void n_UnregisterApp (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Tencent.Wework.Api.WWAPIImpl __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.WWAPIImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.UnregisterApp ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls Java unregisterApp() with no arguments. It is the counterpart of RegisterApp, and
		/// no result comes back.
		/// </summary>
		[global::Android.Runtime.Register ("unregisterApp", "()V", "GetUnregisterAppHandler")]
		public virtual unsafe void UnregisterApp ()
		{
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod ("unregisterApp.()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// Calls the same Java method as the InstalledApiAppTypes property, but types the result as
		/// a list of WWAPIWWKApiAppType. Java's calls to this method reach the property, not this
		/// method, so overriding only this one changes managed callers but not Java.
		/// </summary>
		[global::Android.Runtime.Register ("getInstalledApiAppTypes", "()Ljava/util/List;", "GetGetInstalledApiAppTypesHandler")]
		public virtual unsafe global::System.Collections.Generic.IList<global::Com.Tencent.Wework.Api.WWAPIWWKApiAppType>? GetInstalledApiAppTypes ()
		{
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getInstalledApiAppTypes.()Ljava/util/List;", this, null);
				// JavaList<T> wraps the returned Java list and releases the local reference.
				// Elements are converted to WWAPIWWKApiAppType as they are read, and a zero handle
				// yields null.
				return global::Android.Runtime.JavaList<global::Com.Tencent.Wework.Api.WWAPIWWKApiAppType>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Cache for isAppInstalled, which takes an Android Intent.
		/// </summary>
		static Delegate cb_isAppInstalled_Landroid_content_Intent_;
#pragma warning disable 0169
		static Delegate GetIsAppInstalled_Landroid_content_Intent_Handler ()
		{
			if (cb_isAppInstalled_Landroid_content_Intent_ == null)
				cb_isAppInstalled_Landroid_content_Intent_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_IsAppInstalled_Landroid_content_Intent_);
			return cb_isAppInstalled_Landroid_content_Intent_;
		}

		/// <summary>
		/// Java entry for isAppInstalled. It wraps the Intent and calls the protected virtual
		/// IsAppInstalled.
		/// </summary>
		static bool n_IsAppInstalled_Landroid_content_Intent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_intent)
		{
			global::Com.Tencent.Wework.Api.WWAPIImpl __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.WWAPIImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Content.Intent? intent = global::Java.Lang.Object.GetObject<global::Android.Content.Intent> (native_intent, JniHandleOwnership.DoNotTransfer)!;
			bool __ret = __this.IsAppInstalled (intent);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Protected; asks Java isAppInstalled about an Intent and returns its boolean. The check
		/// itself runs in Java.
		/// </summary>
		[global::Android.Runtime.Register ("isAppInstalled", "(Landroid/content/Intent;)Z", "GetIsAppInstalled_Landroid_content_Intent_Handler")]
		protected virtual unsafe bool IsAppInstalled (global::Android.Content.Intent? intent)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The Intent is passed by handle and kept alive by the finally until Java returns.
				__args [0] = new JniArgumentValue ((intent == null) ? IntPtr.Zero : ((global::Java.Lang.Object) intent).Handle);
				bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("isAppInstalled.(Landroid/content/Intent;)Z", this, __args);
				return __rm;
			} finally {
				global::System.GC.KeepAlive (intent);
			}
		}
	}
}
