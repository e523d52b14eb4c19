/*
 * Exposes an abstract Java message class to managed code over JNI, so C# can read and write its
 * fields, call its methods and subclass it. Each property reads or writes one Java field, found in
 * the shared `_members` cache by a "name.signature" id string. Non-abstract methods marshal their
 * arguments and invoke the Java method, and static helpers call Java static methods that convert
 * messages to and from a Bundle or a Uri. Calls also flow the other way: each overridable member
 * names a `Get…Handler` in its `Register` attribute, and that handler caches a delegate to an
 * `n_…` method. The `n_…` method recovers the managed object from the raw JNI `this` pointer and
 * calls the C# override. Subclasses must supply `Type`, `CheckArgs`, `FromBundle`, `FromUri`,
 * `ToBundle` and `ToUri`.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Tencent.Wework.Api.Model {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.tencent.wework.api.model']/class[@name='BaseMessage']"
	[global::Android.Runtime.Register ("com/tencent/wework/api/model/BaseMessage", DoNotGenerateAcw=true)]
	public abstract class BaseMessage
		: global::Java.Lang.Object {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.tencent.wework.api.model']/class[@name='BaseMessage']/field[@name='TYPE_SHARE_MESSAGE']"
		[Register ("TYPE_SHARE_MESSAGE")]
		public const int TypeShareMessage = (int) 0;
		/// <summary>
		/// Holds the delegate for Java calls to `getType`. It stays null until `GetGetTypeHandler`
		/// first runs and is reused after that.
		/// </summary>
		static Delegate? cb_getType;
#pragma warning disable 0169
		/// <summary>
		/// Named as the connector in the `Register` attribute on `Type`. The runtime calls it when
		/// binding Java `getType` to a managed subclass. It builds the delegate once, wrapping
		/// `n_GetType` with `JNINativeWrapper`, and returns the cached one on later calls.
		/// </summary>
		static Delegate GetGetTypeHandler ()
		{
			if (cb_getType is null)
				cb_getType = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetType);
			return cb_getType;
		}

		/// <summary>
		/// JNI entry point for Java `getType`. The `this` reference belongs to the JNI caller, so
		/// it is looked up with `DoNotTransfer` and never freed here. The result is whatever the
		/// managed subclass's `Type` override returns.
		/// </summary>
		static int n_GetType (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Tencent.Wework.Api.Model.BaseMessage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Type;
		}
#pragma warning restore 0169

		// Metadata.xml XPath field reference: path="/api/package[@name='com.tencent.wework.api.model']/class[@name='BaseMessage']/field[@name='appName']"
		[Register ("appName")]
		public string? AppName {
			// Ties this accessor to the Java instance field `appName` of JNI type
			// `java.lang.String`.
			[global::Android.Runtime.Register ("appName", "Ljava/lang/String;", "")]
			get {
				// The id joins the field name and its JNI signature. `_members` uses it as the key
				// when it resolves and caches the field id.
				const string __id = "appName.Ljava/lang/String;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				// `GetObjectValue` returns a new local reference. `TransferLocalRef` lets
				// `GetString` copy the text into a managed string and then release that reference,
				// so none is left behind.
				return JNIEnv.GetString (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[global::Android.Runtime.Register ("appName", "Ljava/lang/String;", "")]
			set {
				const string __id = "appName.Ljava/lang/String;";
				// Creates a Java string as a local reference for the new value.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					// Stores the reference into the Java field. The field then holds the string on
					// its own, so the local reference is not needed after this call.
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value), JniObjectReferenceType.Local);
				} finally {
					// Runs even if `SetValue` throws, so each setter call releases the one local
					// reference it created.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.tencent.wework.api.model']/class[@name='BaseMessage']/field[@name='appPkg']"
		[Register ("appPkg")]
		public string? AppPkg {
			// Maps to Java field `appPkg`. Reads and writes follow the same pattern as `AppName`:
			// local reference in, copy or store, local reference out.
			[global::Android.Runtime.Register ("appPkg", "Ljava/lang/String;", "")]
			get {
				const string __id = "appPkg.Ljava/lang/String;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return JNIEnv.GetString (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[global::Android.Runtime.Register ("appPkg", "Ljava/lang/String;", "")]
			set {
				const string __id = "appPkg.Ljava/lang/String;";
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value), JniObjectReferenceType.Local);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.tencent.wework.api.model']/class[@name='BaseMessage']/field[@name='destPkg']"
		[Register ("destPkg")]
		protected string? DestPkg {
			// Protected, like the Java field, so only subclasses can read or write `destPkg`
			// directly.
			[global::Android.Runtime.Register ("destPkg", "Ljava/lang/String;", "")]
			get {
				const string __id = "destPkg.Ljava/lang/String;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return JNIEnv.GetString (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[global::Android.Runtime.Register ("destPkg", "Ljava/lang/String;", "")]
			set {
				const string __id = "destPkg.Ljava/lang/String;";
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value), JniObjectReferenceType.Local);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.tencent.wework.api.model']/class[@name='BaseMessage']/field[@name='mContext']"
		[Register ("mContext")]
		protected global::Android.Content.Context? MContext {
			// Maps to Java field `mContext` of type `android.content.Context`.
			[global::Android.Runtime.Register ("mContext", "Landroid/content/Context;", "")]
			get {
				const string __id = "mContext.Landroid/content/Context;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				// Turns the local reference into the managed `Context` peer and gives up ownership
				// of that reference to the lookup.
				return global::Java.Lang.Object.GetObject<global::Android.Content.Context> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[global::Android.Runtime.Register ("mContext", "Landroid/content/Context;", "")]
			set {
				const string __id = "mContext.Landroid/content/Context;";
				// `ToLocalJniHandle` makes a new local reference to the Context's Java object. The
				// `finally` deletes it once the field holds its own reference.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value), JniObjectReferenceType.Local);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Subclasses must implement this. Java calls to `getType` reach the override through
		/// `GetGetTypeHandler` and `n_GetType`.
		/// </summary>
		public abstract int Type {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.wework.api.model']/class[@name='BaseMessage']/method[@name='getType' and count(parameter)=0]"
			[Register ("getType", "()I", "GetGetTypeHandler")]
			get;
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.tencent.wework.api.model']/class[@name='BaseMessage']/field[@name='sdkVer']"
		[Register ("sdkVer")]
		public int SdkVer {
			// Maps to the Java `int` field `sdkVer`.
			[global::Android.Runtime.Register ("sdkVer", "I", "")]
			get {
				const string __id = "sdkVer.I";
				// Primitive values come back directly, with no JNI reference to release.
				var __v = _members.InstanceFields.GetInt32Value (__id, this);
				return __v;
			}
			[global::Android.Runtime.Register ("sdkVer", "I", "")]
			set {
				const string __id = "sdkVer.I";
				try {
					// An `int` needs no JNI reference, so this setter, unlike the string setters,
					// has nothing to clean up in `finally`.
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.tencent.wework.api.model']/class[@name='BaseMessage']/field[@name='sdkVername']"
		[Register ("sdkVername")]
		public string? SdkVername {
			// Maps to Java string field `sdkVername`, with the same local-reference handling as
			// the other string properties.
			[global::Android.Runtime.Register ("sdkVername", "Ljava/lang/String;", "")]
			get {
				const string __id = "sdkVername.Ljava/lang/String;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return JNIEnv.GetString (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[global::Android.Runtime.Register ("sdkVername", "Ljava/lang/String;", "")]
			set {
				const string __id = "sdkVername.Ljava/lang/String;";
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value), JniObjectReferenceType.Local);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.tencent.wework.api.model']/class[@name='BaseMessage']/field[@name='sKey']"
		[Register ("sKey")]
		protected string? SKey {
			// Protected access to the Java instance field `sKey`. Reads copy the Java string into
			// a managed string.
			[global::Android.Runtime.Register ("sKey", "Ljava/lang/String;", "")]
			get {
				const string __id = "sKey.Ljava/lang/String;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return JNIEnv.GetString (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[global::Android.Runtime.Register ("sKey", "Ljava/lang/String;", "")]
			set {
				const string __id = "sKey.Ljava/lang/String;";
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value), JniObjectReferenceType.Local);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.tencent.wework.api.model']/class[@name='BaseMessage']/field[@name='sKeyP']"
		[Register ("sKeyP")]
		protected static global::Com.Tencent.Wework.Api.Util.ISessionProvider? SKeyP {
			// Static field, so it is read through `_members.StaticFields` with no instance
			// argument. It is one value shared by every instance on the Java side.
			[global::Android.Runtime.Register ("sKeyP", "Lcom/tencent/wework/api/util/SessionProvider;", "")]
			get {
				const string __id = "sKeyP.Lcom/tencent/wework/api/util/SessionProvider;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				// Wraps the returned local reference as an `ISessionProvider` peer and takes
				// ownership of the reference.
				return global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.Util.ISessionProvider> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[global::Android.Runtime.Register ("sKeyP", "Lcom/tencent/wework/api/util/SessionProvider;", "")]
			set {
				const string __id = "sKeyP.Lcom/tencent/wework/api/util/SessionProvider;";
				// A null provider gives a null handle, which clears the Java static field.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.StaticFields.SetValue (__id, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.tencent.wework.api.model']/class[@name='BaseMessage']/field[@name='transaction']"
		[Register ("transaction")]
		public string? Transaction {
			// Maps to Java string field `transaction`, handled like the other string fields.
			[global::Android.Runtime.Register ("transaction", "Ljava/lang/String;", "")]
			get {
				const string __id = "transaction.Ljava/lang/String;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return JNIEnv.GetString (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[global::Android.Runtime.Register ("transaction", "Ljava/lang/String;", "")]
			set {
				const string __id = "transaction.Ljava/lang/String;";
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value), JniObjectReferenceType.Local);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Single per-class cache of the Java class reference and of the field and method ids
		/// resolved from the id strings. Every accessor and call in this class goes through it. The
		/// class name here must match the Java class or all lookups fail.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/tencent/wework/api/model/BaseMessage", typeof (BaseMessage));
		/// <summary>
		/// `new` hides the inherited member of the same name. It returns the JNI handle of the Java
		/// class held by `_members`.
		/// </summary>
		internal static new IntPtr class_ref {
			get => _members.JniPeerType.PeerReference.Handle;
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Lets the `Java.Lang.Object` base class use this class's member cache for operations
			// it performs on the instance.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Reports the Java class handle that the base class compares against when deciding how
			// calls on this instance are dispatched.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// Managed counterpart of `ThresholdClass`, used in that same dispatch decision.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object instead of creating one. `transfer` says whether this peer
		/// takes over the given reference.
		/// </summary>
		protected BaseMessage (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.tencent.wework.api.model']/class[@name='BaseMessage']/constructor[@name='BaseMessage' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe BaseMessage () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The handle may already be set, for example when Java code created the object and
			// this peer was made for it. In that case no second Java instance is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Allocates the Java instance for the runtime type, which for a managed subclass
				// is its own Java class. The handle is bound to this peer before
				// `FinishCreateInstance` runs the Java no-argument constructor, so callbacks
				// during Java construction can find this object.
				var __c = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (__c.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);

			} finally {
			}
		}

		/// <summary>
		/// Holds the delegate for Java calls to `adjustIntent`. It is created once, on first
		/// request.
		/// </summary>
		static Delegate? cb_adjustIntent_Landroid_content_Intent_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Connector named in the `Register` attribute of `AdjustIntent`. The runtime uses it to
		/// send Java `adjustIntent` calls to a managed override.
		/// </summary>
		static Delegate GetAdjustIntent_Landroid_content_Intent_Ljava_lang_String_Handler ()
		{
			if (cb_adjustIntent_Landroid_content_Intent_Ljava_lang_String_ is null)
				cb_adjustIntent_Landroid_content_Intent_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_AdjustIntent_Landroid_content_Intent_Ljava_lang_String_);
			return cb_adjustIntent_Landroid_content_Intent_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts each JNI argument without taking ownership, because the Java caller owns those
		/// references. A null Java argument arrives as null despite the `!` operators, which only
		/// silence nullability warnings.
		/// </summary>
		static void n_AdjustIntent_Landroid_content_Intent_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_i, IntPtr native_pkg)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Tencent.Wework.Api.Model.BaseMessage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Intent? i = global::Java.Lang.Object.GetObject<global::Android.Content.Intent> (native_i, JniHandleOwnership.DoNotTransfer);
			string? pkg = JNIEnv.GetString (native_pkg, JniHandleOwnership.DoNotTransfer);
			__this.AdjustIntent (i!, pkg!);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.wework.api.model']/class[@name='BaseMessage']/method[@name='adjustIntent' and count(parameter)=2 and parameter[1][@type='android.content.Intent'] and parameter[2][@type='java.lang.String']]"
		[Register ("adjustIntent", "(Landroid/content/Intent;Ljava/lang/String;)V", "GetAdjustIntent_Landroid_content_Intent_Ljava_lang_String_Handler")]
		public virtual unsafe void AdjustIntent (global::Android.Content.Intent? i, string? pkg)
		{
			// Only the string needs a new local reference, since the Intent is passed as its
			// existing peer. That reference is deleted in `finally`.
			IntPtr native_pkg = JNIEnv.NewString (pkg);
			try {
				// Two argument slots, in the order of the JNI signature: the Intent first, then
				// the package string.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (i);
				__args [1] = new JniArgumentValue (native_pkg);
				// Dispatches virtually when this object's managed type is `BaseMessage` itself.
				// Otherwise it calls the Java implementation non-virtually, so `base.AdjustIntent`
				// from a managed override does not loop back through `n_AdjustIntent`.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("adjustIntent.(Landroid/content/Intent;Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_pkg);
				// Keeps the Intent's managed peer reachable until the JNI call returns, so its
				// handle cannot be collected while Java is still using it.
				GC.KeepAlive (i);
			}
		}

		/// <summary>
		/// Holds the delegate for Java calls to `checkArgs`.
		/// </summary>
		static Delegate? cb_checkArgs;
#pragma warning disable 0169
		/// <summary>
		/// Connector for the abstract `CheckArgs`. Java calls to `checkArgs` reach the subclass
		/// override through `n_CheckArgs`.
		/// </summary>
		static Delegate GetCheckArgsHandler ()
		{
			if (cb_checkArgs is null)
				cb_checkArgs = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_CheckArgs);
			return cb_checkArgs;
		}

		/// <summary>
		/// Returns the managed override's result to Java as a JNI boolean.
		/// </summary>
		static bool n_CheckArgs (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Tencent.Wework.Api.Model.BaseMessage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.CheckArgs ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.wework.api.model']/class[@name='BaseMessage']/method[@name='checkArgs' and count(parameter)=0]"
		[Register ("checkArgs", "()Z", "GetCheckArgsHandler")]
		public abstract bool CheckArgs ();

		/// <summary>
		/// Holds the delegate for Java calls to `fromBundle`.
		/// </summary>
		static Delegate? cb_fromBundle_Landroid_os_Bundle_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for the abstract `FromBundle`. It wraps `n_FromBundle_Landroid_os_Bundle_`
		/// once and reuses the delegate after that.
		/// </summary>
		static Delegate GetFromBundle_Landroid_os_Bundle_Handler ()
		{
			if (cb_fromBundle_Landroid_os_Bundle_ is null)
				cb_fromBundle_Landroid_os_Bundle_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_FromBundle_Landroid_os_Bundle_);
			return cb_fromBundle_Landroid_os_Bundle_;
		}

		/// <summary>
		/// Wraps the caller-owned Bundle reference as a peer without taking ownership, then hands
		/// it to the subclass override.
		/// </summary>
		static void n_FromBundle_Landroid_os_Bundle_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Tencent.Wework.Api.Model.BaseMessage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.OS.Bundle? p0 = global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.FromBundle (p0!);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.wework.api.model']/class[@name='BaseMessage']/method[@name='fromBundle' and count(parameter)=1 and parameter[1][@type='android.os.Bundle']]"
		[Register ("fromBundle", "(Landroid/os/Bundle;)V", "GetFromBundle_Landroid_os_Bundle_Handler")]
		public abstract void FromBundle (global::Android.OS.Bundle? p0);

		/// <summary>
		/// Holds the delegate for Java calls to `fromUri`.
		/// </summary>
		static Delegate? cb_fromUri_Landroid_net_Uri_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for the abstract `FromUri`. Built once, on the first request.
		/// </summary>
		static Delegate GetFromUri_Landroid_net_Uri_Handler ()
		{
			if (cb_fromUri_Landroid_net_Uri_ is null)
				cb_fromUri_Landroid_net_Uri_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_FromUri_Landroid_net_Uri_);
			return cb_fromUri_Landroid_net_Uri_;
		}

		/// <summary>
		/// Converts the Java `Uri` argument to its managed peer, without taking ownership, and
		/// passes it to the override.
		/// </summary>
		static void n_FromUri_Landroid_net_Uri_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Tencent.Wework.Api.Model.BaseMessage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Net.Uri? p0 = global::Java.Lang.Object.GetObject<global::Android.Net.Uri> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.FromUri (p0!);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.wework.api.model']/class[@name='BaseMessage']/method[@name='fromUri' and count(parameter)=1 and parameter[1][@type='android.net.Uri']]"
		[Register ("fromUri", "(Landroid/net/Uri;)V", "GetFromUri_Landroid_net_Uri_Handler")]
		public abstract void FromUri (global::Android.Net.Uri? p0);

		/// <summary>
		/// Holds the delegate for Java calls to `needUpdateSession`.
		/// </summary>
		static Delegate? cb_needUpdateSession;
#pragma warning disable 0169
		/// <summary>
		/// Connector letting a managed subclass override Java `needUpdateSession`.
		/// </summary>
		static Delegate GetNeedUpdateSessionHandler ()
		{
			if (cb_needUpdateSession is null)
				cb_needUpdateSession = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_NeedUpdateSession);
			return cb_needUpdateSession;
		}

		/// <summary>
		/// Java entry point. It returns the managed `NeedUpdateSession` result.
		/// </summary>
		static bool n_NeedUpdateSession (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Tencent.Wework.Api.Model.BaseMessage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.NeedUpdateSession ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.wework.api.model']/class[@name='BaseMessage']/method[@name='needUpdateSession' and count(parameter)=0]"
		[Register ("needUpdateSession", "()Z", "GetNeedUpdateSessionHandler")]
		public virtual unsafe bool NeedUpdateSession ()
		{
			try {
				// No arguments, so a null argument pointer is passed. Virtual or non-virtual
				// dispatch follows the same rule as in `AdjustIntent`.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("needUpdateSession.()Z", this, null);
				return __rm;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.wework.api.model']/class[@name='BaseMessage']/method[@name='pack' and count(parameter)=1 and parameter[1][@type='com.tencent.wework.api.model.BaseMessage']]"
		[Register ("pack", "(Lcom/tencent/wework/api/model/BaseMessage;)Landroid/os/Bundle;", "")]
		public static unsafe global::Android.OS.Bundle? Pack (global::Com.Tencent.Wework.Api.Model.BaseMessage? bm)
		{
			// Calls the Java static `pack`, which takes a message and returns a Bundle. `Parse`
			// has the reverse signature, taking a Bundle and returning a message.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (bm);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("pack.(Lcom/tencent/wework/api/model/BaseMessage;)Landroid/os/Bundle;", __args);
				// Takes ownership of the returned local reference while wrapping it. A null Java
				// result becomes a null Bundle.
				return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps `bm` reachable until the static call has finished using its handle.
				GC.KeepAlive (bm);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.wework.api.model']/class[@name='BaseMessage']/method[@name='packUri' and count(parameter)=1 and parameter[1][@type='com.tencent.wework.api.model.BaseMessage']]"
		[Register ("packUri", "(Lcom/tencent/wework/api/model/BaseMessage;)Landroid/net/Uri;", "")]
		public static unsafe global::Android.Net.Uri? PackUri (global::Com.Tencent.Wework.Api.Model.BaseMessage? bm)
		{
			// Same flow as `Pack`, but calls Java `packUri`, which returns an `android.net.Uri`
			// instead of a Bundle.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (bm);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("packUri.(Lcom/tencent/wework/api/model/BaseMessage;)Landroid/net/Uri;", __args);
				// Takes ownership of the returned local reference while wrapping it as a managed
				// `Uri`.
				return global::Java.Lang.Object.GetObject<global::Android.Net.Uri> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (bm);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.wework.api.model']/class[@name='BaseMessage']/method[@name='parse' and count(parameter)=1 and parameter[1][@type='android.os.Bundle']]"
		[Register ("parse", "(Landroid/os/Bundle;)Lcom/tencent/wework/api/model/BaseMessage;", "")]
		public static unsafe global::Com.Tencent.Wework.Api.Model.BaseMessage? Parse (global::Android.OS.Bundle? bundle)
		{
			// Calls Java static `parse` with a Bundle and wraps the returned Java object as a
			// `BaseMessage` peer.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (bundle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("parse.(Landroid/os/Bundle;)Lcom/tencent/wework/api/model/BaseMessage;", __args);
				// The returned local reference is transferred to the wrapper, so nothing is left
				// to release here.
				return global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.Model.BaseMessage> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (bundle);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.wework.api.model']/class[@name='BaseMessage']/method[@name='parseUri' and count(parameter)=1 and parameter[1][@type='android.net.Uri']]"
		[Register ("parseUri", "(Landroid/net/Uri;)Lcom/tencent/wework/api/model/BaseMessage;", "")]
		public static unsafe global::Com.Tencent.Wework.Api.Model.BaseMessage? ParseUri (global::Android.Net.Uri? uri)
		{
			// Calls Java static `parseUri`. It has the same shape as `Parse`, with a `Uri` as
			// input.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (uri);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("parseUri.(Landroid/net/Uri;)Lcom/tencent/wework/api/model/BaseMessage;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.Model.BaseMessage> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (uri);
			}
		}

		/// <summary>
		/// Holds the delegate for Java calls to `setContext`.
		/// </summary>
		static Delegate? cb_setContext_Landroid_content_Context_;
#pragma warning disable 0169
		/// <summary>
		/// Connector that lets a managed subclass override Java `setContext`.
		/// </summary>
		static Delegate GetSetContext_Landroid_content_Context_Handler ()
		{
			if (cb_setContext_Landroid_content_Context_ is null)
				cb_setContext_Landroid_content_Context_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetContext_Landroid_content_Context_);
			return cb_setContext_Landroid_content_Context_;
		}

		/// <summary>
		/// Wraps the caller-owned Context reference without taking ownership, then calls the
		/// managed `SetContext`.
		/// </summary>
		static void n_SetContext_Landroid_content_Context_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Tencent.Wework.Api.Model.BaseMessage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context? context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			__this.SetContext (context!);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.wework.api.model']/class[@name='BaseMessage']/method[@name='setContext' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("setContext", "(Landroid/content/Context;)V", "GetSetContext_Landroid_content_Context_Handler")]
		public virtual unsafe void SetContext (global::Android.Content.Context? context)
		{
			// The Context is passed as its existing peer, so no local reference is created or
			// deleted here.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (context);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setContext.(Landroid/content/Context;)V", this, __args);
			} finally {
				// Keeps the Context peer reachable until the Java method returns.
				GC.KeepAlive (context);
			}
		}

		/// <summary>
		/// Holds the delegate for Java calls to `setDestPkg`.
		/// </summary>
		static Delegate? cb_setDestPkg_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for Java `setDestPkg`. It wraps `n_SetDestPkg_Ljava_lang_String_` once.
		/// </summary>
		static Delegate GetSetDestPkg_Ljava_lang_String_Handler ()
		{
			if (cb_setDestPkg_Ljava_lang_String_ is null)
				cb_setDestPkg_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetDestPkg_Ljava_lang_String_);
			return cb_setDestPkg_Ljava_lang_String_;
		}

		/// <summary>
		/// Copies the Java string argument into a managed string and passes it to the override.
		/// </summary>
		static void n_SetDestPkg_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Tencent.Wework.Api.Model.BaseMessage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string? p = JNIEnv.GetString (native_p, JniHandleOwnership.DoNotTransfer);
			__this.SetDestPkg (p!);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.wework.api.model']/class[@name='BaseMessage']/method[@name='setDestPkg' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setDestPkg", "(Ljava/lang/String;)V", "GetSetDestPkg_Ljava_lang_String_Handler")]
		public virtual unsafe void SetDestPkg (string? p)
		{
			// Creates a local Java string for the argument. It is deleted in `finally` after the
			// call.
			IntPtr native_p = JNIEnv.NewString (p);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setDestPkg.(Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p);
			}
		}

		/// <summary>
		/// Holds the delegate for Java calls to `setNeedUpdateSession`.
		/// </summary>
		static Delegate? cb_setNeedUpdateSession_Z;
#pragma warning disable 0169
		/// <summary>
		/// Connector for Java `setNeedUpdateSession(boolean)`.
		/// </summary>
		static Delegate GetSetNeedUpdateSession_ZHandler ()
		{
			if (cb_setNeedUpdateSession_Z is null)
				cb_setNeedUpdateSession_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetNeedUpdateSession_Z);
			return cb_setNeedUpdateSession_Z;
		}

		/// <summary>
		/// The JNI boolean arrives as a plain `bool`, so no conversion or reference handling is
		/// needed.
		/// </summary>
		static void n_SetNeedUpdateSession_Z (IntPtr jnienv, IntPtr native__this, bool needUpdateSession)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Tencent.Wework.Api.Model.BaseMessage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetNeedUpdateSession (needUpdateSession);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.wework.api.model']/class[@name='BaseMessage']/method[@name='setNeedUpdateSession' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setNeedUpdateSession", "(Z)V", "GetSetNeedUpdateSession_ZHandler")]
		public virtual unsafe void SetNeedUpdateSession (bool needUpdateSession)
		{
			// A primitive argument allocates no JNI reference, so the `finally` has nothing to
			// release.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (needUpdateSession);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setNeedUpdateSession.(Z)V", this, __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.wework.api.model']/class[@name='BaseMessage']/method[@name='setsKey' and count(parameter)=1 and parameter[1][@type='com.tencent.wework.api.util.SessionProvider']]"
		[Register ("setsKey", "(Lcom/tencent/wework/api/util/SessionProvider;)V", "")]
		public static unsafe void SetsKey (global::Com.Tencent.Wework.Api.Util.ISessionProvider? key)
		{
			// Static overload of `setsKey`, picked by the `SessionProvider` JNI signature in the
			// id string. It has no connector, so it cannot be overridden from Java.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null key passes a Java null. Any other key must be a `Java.Lang.Object` peer,
				// because its handle is taken through that cast, and an implementation of another
				// kind fails the cast.
				__args [0] = new JniArgumentValue ((key == null) ? IntPtr.Zero : ((global::Java.Lang.Object) key).Handle);
				_members.StaticMethods.InvokeVoidMethod ("setsKey.(Lcom/tencent/wework/api/util/SessionProvider;)V", __args);
			} finally {
				// Keeps the key's peer reachable until the static call returns.
				GC.KeepAlive (key);
			}
		}

		/// <summary>
		/// Holds the delegate for Java calls to the instance `setsKey(String)`.
		/// </summary>
		static Delegate? cb_setsKey_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for the string overload of `setsKey`. The static overload has none.
		/// </summary>
		static Delegate GetSetsKey_Ljava_lang_String_Handler ()
		{
			if (cb_setsKey_Ljava_lang_String_ is null)
				cb_setsKey_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetsKey_Ljava_lang_String_);
			return cb_setsKey_Ljava_lang_String_;
		}

		/// <summary>
		/// Copies the Java string argument and calls the managed instance `SetsKey(string)`, not
		/// the static overload.
		/// </summary>
		static void n_SetsKey_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_key)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Tencent.Wework.Api.Model.BaseMessage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string? key = JNIEnv.GetString (native_key, JniHandleOwnership.DoNotTransfer);
			__this.SetsKey (key!);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.wework.api.model']/class[@name='BaseMessage']/method[@name='setsKey' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setsKey", "(Ljava/lang/String;)V", "GetSetsKey_Ljava_lang_String_Handler")]
		public virtual unsafe void SetsKey (string? key)
		{
			// The instance overload shares the Java name `setsKey` with the static one. The two
			// are told apart only by the JNI signature in the id string.
			IntPtr native_key = JNIEnv.NewString (key);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_key);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setsKey.(Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_key);
			}
		}

		/// <summary>
		/// Holds the delegate for Java calls to `toBundle`.
		/// </summary>
		static Delegate? cb_toBundle_Landroid_os_Bundle_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for the abstract `ToBundle`. The subclass override is reached through
		/// `n_ToBundle_Landroid_os_Bundle_`.
		/// </summary>
		static Delegate GetToBundle_Landroid_os_Bundle_Handler ()
		{
			if (cb_toBundle_Landroid_os_Bundle_ is null)
				cb_toBundle_Landroid_os_Bundle_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_ToBundle_Landroid_os_Bundle_);
			return cb_toBundle_Landroid_os_Bundle_;
		}

		/// <summary>
		/// Wraps the caller's Bundle without taking ownership and passes it to the override.
		/// </summary>
		static void n_ToBundle_Landroid_os_Bundle_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Tencent.Wework.Api.Model.BaseMessage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.OS.Bundle? p0 = global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.ToBundle (p0!);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.wework.api.model']/class[@name='BaseMessage']/method[@name='toBundle' and count(parameter)=1 and parameter[1][@type='android.os.Bundle']]"
		[Register ("toBundle", "(Landroid/os/Bundle;)V", "GetToBundle_Landroid_os_Bundle_Handler")]
		public abstract void ToBundle (global::Android.OS.Bundle? p0);

		/// <summary>
		/// Holds the delegate for Java calls to `toUri`.
		/// </summary>
		static Delegate? cb_toUri;
#pragma warning disable 0169
		/// <summary>
		/// Connector for the abstract `ToUri`. It wraps `n_ToUri` once.
		/// </summary>
		static Delegate GetToUriHandler ()
		{
			if (cb_toUri is null)
				cb_toUri = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_ToUri);
			return cb_toUri;
		}

		/// <summary>
		/// Returns an object to Java, unlike the other `n_` methods, which return nothing or a
		/// primitive.
		/// </summary>
		static IntPtr n_ToUri (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Tencent.Wework.Api.Model.BaseMessage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// `ToLocalJniHandle` makes a new local reference to the override's returned `Uri`. The
			// reference goes back to the JNI caller as the result, and a null `Uri` becomes a null
			// handle.
			return JNIEnv.ToLocalJniHandle (__this.ToUri ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.wework.api.model']/class[@name='BaseMessage']/method[@name='toUri' and count(parameter)=0]"
		[Register ("toUri", "()Landroid/net/Uri;", "GetToUriHandler")]
		public abstract global::Android.Net.Uri? ToUri ();
	}
}
