/*
 * Exposes a Java response-message class to managed code. Six properties read and write the Java
 * object's fields directly through JNI: five strings (appId, descPkg, errMsg, newSessionKey,
 * schema) and one int (errCode). Java methods such as checkArgs, fromBundle, fromUri, toBundle,
 * toIntent and toUri each get a managed wrapper that calls into Java plus a static connector that
 * routes Java callbacks to a managed override. The int constants name response kinds: TypeMedia
 * through TypeSdkLaunch take each value from 2000 to 2010 once, and TypeUnknown is 0. As C#
 * constants they are compiled into calling assemblies, so editing a value here does not change the
 * Java side.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Tencent.Wework.Api.Model
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.tencent.wework.api.model']/class[@name='WWBaseRespMessage']"
	[global::Android.Runtime.Register ("com/tencent/wework/api/model/WWBaseRespMessage", DoNotGenerateAcw=true)]
	public abstract class WWBaseRespMessage : global::Com.Tencent.Wework.Api.Model.BaseMessage {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.tencent.wework.api.model']/class[@name='WWBaseRespMessage']/field[@name='appId']"
		[Register ("appId")]
		public string AppId
		{
			// Reads the Java field on every access; a value written from Java is visible
			// immediately. TransferLocalRef frees the local reference once the managed string has
			// been made.
			[Register ("appId", "Ljava/lang/String;", "")] get {
				return Android.Runtime.JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("appId.Ljava/lang/String;", this).Handle, Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
			[Register ("appId", "Ljava/lang/String;", "")] set {
				// A new Java string is created for each assignment. The field keeps it reachable
				// on the Java side, so the local reference is deleted in finally to avoid leaking
				// it.
				IntPtr native_value = Android.Runtime.JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue ("appId.Ljava/lang/String;", this, new Java.Interop.JniObjectReference (native_value));
				} finally {
					Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.tencent.wework.api.model']/class[@name='WWBaseRespMessage']/field[@name='descPkg']"
		[Register ("descPkg")]
		public string DescPkg
		{
			// Same pattern as AppId. The lookup key must match the Java field name and type, or
			// the access fails at run time.
			[Register ("descPkg", "Ljava/lang/String;", "")] get {
				return Android.Runtime.JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("descPkg.Ljava/lang/String;", this).Handle, Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
			[Register ("descPkg", "Ljava/lang/String;", "")] set {
				// The local reference is created outside the try block, so the finally block only
				// runs once there is a reference to delete.
				IntPtr native_value = Android.Runtime.JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue ("descPkg.Ljava/lang/String;", this, new Java.Interop.JniObjectReference (native_value));
				} finally {
					Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.tencent.wework.api.model']/class[@name='WWBaseRespMessage']/field[@name='errCode']"
		[Register ("errCode")]
		public int ErrCode
		{
			// Primitive int field, so no references are created. The getter and setter need no
			// cleanup, unlike the string properties around them.
			[Register ("errCode", "I", "")] get {
				return _members.InstanceFields.GetInt32Value ("errCode.I", this);
			}
			[Register ("errCode", "I", "")] set {
				try {
					// Writes the int straight into the Java field. The value is not range-checked
					// here, so any int, including 0 or a negative number, is stored as given.
					_members.InstanceFields.SetValue ("errCode.I", this, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.tencent.wework.api.model']/class[@name='WWBaseRespMessage']/field[@name='errMsg']"
		[Register ("errMsg")]
		public string ErrMsg
		{
			// Reads errMsg through a local reference that is freed after conversion, like the
			// other string fields.
			[Register ("errMsg", "Ljava/lang/String;", "")] get {
				return Android.Runtime.JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("errMsg.Ljava/lang/String;", this).Handle, Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
			[Register ("errMsg", "Ljava/lang/String;", "")] set {
				// Assigning a new message replaces the Java field's value; the managed side keeps
				// no copy that could go out of sync.
				IntPtr native_value = Android.Runtime.JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue ("errMsg.Ljava/lang/String;", this, new Java.Interop.JniObjectReference (native_value));
				} finally {
					Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.tencent.wework.api.model']/class[@name='WWBaseRespMessage']/field[@name='newSessionKey']"
		[Register ("newSessionKey")]
		public string NewSessionKey
		{
			// Same read path as the other string fields, keyed by
			// "newSessionKey.Ljava/lang/String;".
			[Register ("newSessionKey", "Ljava/lang/String;", "")] get {
				return Android.Runtime.JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("newSessionKey.Ljava/lang/String;", this).Handle, Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
			[Register ("newSessionKey", "Ljava/lang/String;", "")] set {
				// Creates, stores and then releases the local reference in that order. Deleting it
				// before SetValue would leave the field write with an invalid reference.
				IntPtr native_value = Android.Runtime.JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue ("newSessionKey.Ljava/lang/String;", this, new Java.Interop.JniObjectReference (native_value));
				} finally {
					Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.tencent.wework.api.model']/class[@name='WWBaseRespMessage']/field[@name='schema']"
		[Register ("schema")]
		public string Schema
		{
			// Reads the schema field each time; the key string ties this property to the Java
			// field's exact name and type.
			[Register ("schema", "Ljava/lang/String;", "")] get {
				return Android.Runtime.JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("schema.Ljava/lang/String;", this).Handle, Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
			[Register ("schema", "Ljava/lang/String;", "")] set {
				// The finally block releases the Java string's local reference even if SetValue
				// throws.
				IntPtr native_value = Android.Runtime.JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue ("schema.Ljava/lang/String;", this, new Java.Interop.JniObjectReference (native_value));
				} finally {
					Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// JNI handle of the Java class object, resolved from the class name given to _members. It
		/// is exposed to code in the same assembly.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Makes inherited binding code look up fields and methods against this Java class
			// rather than a parent one.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			// Paired with ThresholdType to tell the base binding code which Java class and managed
			// type belong to this wrapper level.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			// Returns this abstract type as the managed type recorded in the member table.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object. Subclasses pass the handle and its ownership mode through
		/// unchanged.
		/// </summary>
		protected WWBaseRespMessage (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Built once for the type. All field keys and method signatures in the class are resolved
		/// through this table, and its class name must match the Register attribute on the class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/tencent/wework/api/model/WWBaseRespMessage", typeof (WWBaseRespMessage));

		// Metadata.xml XPath field reference: path="/api/package[@name='com.tencent.wework.api.model']/class[@name='WWBaseRespMessage']/field[@name='TYPE_AUTH']"
		[Register ("TYPE_AUTH")]
		public const int TypeAuth = (int) 2001;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.tencent.wework.api.model']/class[@name='WWBaseRespMessage']/field[@name='TYPE_CREATE_CHAT_WITH_MSG']"
		[Register ("TYPE_CREATE_CHAT_WITH_MSG")]
		public const int TypeCreateChatWithMsg = (int) 2005;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.tencent.wework.api.model']/class[@name='WWBaseRespMessage']/field[@name='TYPE_MEDIA']"
		[Register ("TYPE_MEDIA")]
		public const int TypeMedia = (int) 2000;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.tencent.wework.api.model']/class[@name='WWBaseRespMessage']/field[@name='TYPE_OPEN_CHAT_WITH_MSG']"
		[Register ("TYPE_OPEN_CHAT_WITH_MSG")]
		public const int TypeOpenChatWithMsg = (int) 2003;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.tencent.wework.api.model']/class[@name='WWBaseRespMessage']/field[@name='TYPE_OPEN_EXIST_CHAT_WITH_MSG']"
		[Register ("TYPE_OPEN_EXIST_CHAT_WITH_MSG")]
		public const int TypeOpenExistChatWithMsg = (int) 2006;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.tencent.wework.api.model']/class[@name='WWBaseRespMessage']/field[@name='TYPE_PICK_CONTACT']"
		[Register ("TYPE_PICK_CONTACT")]
		public const int TypePickContact = (int) 2002;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.tencent.wework.api.model']/class[@name='WWBaseRespMessage']/field[@name='TYPE_PICK_DIAL_TICKET']"
		[Register ("TYPE_PICK_DIAL_TICKET")]
		public const int TypePickDialTicket = (int) 2009;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.tencent.wework.api.model']/class[@name='WWBaseRespMessage']/field[@name='TYPE_SDK_LAUNCH']"
		[Register ("TYPE_SDK_LAUNCH")]
		public const int TypeSdkLaunch = (int) 2010;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.tencent.wework.api.model']/class[@name='WWBaseRespMessage']/field[@name='TYPE_SELECT_PRIVILEGED_CONTACT']"
		[Register ("TYPE_SELECT_PRIVILEGED_CONTACT")]
		public const int TypeSelectPrivilegedContact = (int) 2004;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.tencent.wework.api.model']/class[@name='WWBaseRespMessage']/field[@name='TYPE_SIMPLE_RESP_MSG']"
		[Register ("TYPE_SIMPLE_RESP_MSG")]
		public const int TypeSimpleRespMsg = (int) 2007;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.tencent.wework.api.model']/class[@name='WWBaseRespMessage']/field[@name='TYPE_TM_JS_API_TRANSFER_MSG']"
		[Register ("TYPE_TM_JS_API_TRANSFER_MSG")]
		public const int TypeTmJsApiTransferMsg = (int) 2008;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.tencent.wework.api.model']/class[@name='WWBaseRespMessage']/field[@name='TYPE_UNKNOWN']"
		[Register ("TYPE_UNKNOWN")]
		public const int TypeUnknown = (int) 0;

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.tencent.wework.api.model']/class[@name='WWBaseRespMessage']/constructor[@name='WWBaseRespMessage' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe WWBaseRespMessage ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already set means the managed object was activated for an existing
			// Java instance, so no second Java object is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniObjectReference o;
				// Allocates the Java object for the runtime type (a managed subclass gets its own
				// registered Java class) and binds the handle before the Java constructor runs.
				// Java callbacks made during construction can then reach this instance.
				o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the Java no-argument constructor on the object bound in the previous two
				// steps; calling it before SetHandle would leave callbacks without a peer.
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// Holds the checkArgs callback delegate after its first creation.
		/// </summary>
		static Delegate cb_checkArgs;
#pragma warning disable 0169
		/// <summary>
		/// Named in CheckArgs' Register attribute and used when native methods are registered for a
		/// managed subclass. The delegate is created only when the cache is null.
		/// </summary>
		static Delegate GetCheckArgsHandler ()
		{
			if (cb_checkArgs == null)
				cb_checkArgs = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_CheckArgs);
			return cb_checkArgs;
		}

		/// <summary>
		/// Java calls this with its own reference to the object. DoNotTransfer leaves that
		/// reference with the JNI frame, and the call goes to the virtual CheckArgs, so a managed
		/// override decides the result.
		/// </summary>
		static bool n_CheckArgs (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Tencent.Wework.Api.Model.WWBaseRespMessage __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.Model.WWBaseRespMessage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.CheckArgs ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.wework.api.model']/class[@name='WWBaseRespMessage']/method[@name='checkArgs' and count(parameter)=0]"
		[Register ("checkArgs", "()Z", "GetCheckArgsHandler")]
		public override unsafe bool CheckArgs ()
		{
			try {
				// Dispatches virtually for objects whose managed type is this class. For a managed
				// subclass, it reaches the Java implementation non-virtually, so base.CheckArgs()
				// from an override does not recurse.
				bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("checkArgs.()Z", this, null);
				return __rm;
			} finally {
			}
		}

		static Delegate cb_fromBundle_Landroid_os_Bundle_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for fromBundle; its delegate is cached after the first request.
		/// </summary>
		static Delegate GetFromBundle_Landroid_os_Bundle_Handler ()
		{
			if (cb_fromBundle_Landroid_os_Bundle_ == null)
				cb_fromBundle_Landroid_os_Bundle_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_FromBundle_Landroid_os_Bundle_);
			return cb_fromBundle_Landroid_os_Bundle_;
		}

		/// <summary>
		/// Wraps the incoming Bundle without taking ownership. A null Bundle from Java arrives as
		/// IntPtr.Zero and reaches FromBundle as null.
		/// </summary>
		static void n_FromBundle_Landroid_os_Bundle_ (IntPtr jnienv, IntPtr native__this, IntPtr native_var1)
		{
			global::Com.Tencent.Wework.Api.Model.WWBaseRespMessage __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.Model.WWBaseRespMessage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.OS.Bundle? var1 = global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (native_var1, JniHandleOwnership.DoNotTransfer);
			__this.FromBundle (var1);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.wework.api.model']/class[@name='WWBaseRespMessage']/method[@name='fromBundle' and count(parameter)=1 and parameter[1][@type='android.os.Bundle']]"
		[Register ("fromBundle", "(Landroid/os/Bundle;)V", "GetFromBundle_Landroid_os_Bundle_Handler")]
		public override unsafe void FromBundle (global::Android.OS.Bundle? var1)
		{
			try {
				// Passes the Bundle's handle in a one-slot stack array, or IntPtr.Zero when var1
				// is null.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((var1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) var1).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("fromBundle.(Landroid/os/Bundle;)V", this, __args);
			} finally {
				// Prevents collection of the managed Bundle wrapper until Java has returned, so
				// its handle stays valid for the whole call.
				global::System.GC.KeepAlive (var1);
			}
		}

		static Delegate cb_fromUri_Landroid_net_Uri_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for fromUri, cached like the other connectors.
		/// </summary>
		static Delegate GetFromUri_Landroid_net_Uri_Handler ()
		{
			if (cb_fromUri_Landroid_net_Uri_ == null)
				cb_fromUri_Landroid_net_Uri_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_FromUri_Landroid_net_Uri_);
			return cb_fromUri_Landroid_net_Uri_;
		}

		/// <summary>
		/// Converts the Java Uri handle to a managed wrapper without ownership and forwards it to
		/// the virtual FromUri.
		/// </summary>
		static void n_FromUri_Landroid_net_Uri_ (IntPtr jnienv, IntPtr native__this, IntPtr native_var1)
		{
			global::Com.Tencent.Wework.Api.Model.WWBaseRespMessage __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.Model.WWBaseRespMessage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Net.Uri? var1 = global::Java.Lang.Object.GetObject<global::Android.Net.Uri> (native_var1, JniHandleOwnership.DoNotTransfer);
			__this.FromUri (var1);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.wework.api.model']/class[@name='WWBaseRespMessage']/method[@name='fromUri' and count(parameter)=1 and parameter[1][@type='android.net.Uri']]"
		[Register ("fromUri", "(Landroid/net/Uri;)V", "GetFromUri_Landroid_net_Uri_Handler")]
		public override unsafe void FromUri (global::Android.Net.Uri? var1)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null Uri is sent as IntPtr.Zero; what the Java method does with it is decided
				// on the Java side.
				__args [0] = new JniArgumentValue ((var1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) var1).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("fromUri.(Landroid/net/Uri;)V", this, __args);
			} finally {
				// Keeps the Uri wrapper reachable until after the Java call.
				global::System.GC.KeepAlive (var1);
			}
		}

		static Delegate cb_toBundle_Landroid_os_Bundle_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for toBundle, created once and then reused.
		/// </summary>
		static Delegate GetToBundle_Landroid_os_Bundle_Handler ()
		{
			if (cb_toBundle_Landroid_os_Bundle_ == null)
				cb_toBundle_Landroid_os_Bundle_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_ToBundle_Landroid_os_Bundle_);
			return cb_toBundle_Landroid_os_Bundle_;
		}

		/// <summary>
		/// The Bundle passed from Java is the object to fill. The managed override writes into that
		/// same Java object, so the caller sees the entries.
		/// </summary>
		static void n_ToBundle_Landroid_os_Bundle_ (IntPtr jnienv, IntPtr native__this, IntPtr native_var1)
		{
			global::Com.Tencent.Wework.Api.Model.WWBaseRespMessage __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.Model.WWBaseRespMessage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.OS.Bundle? var1 = global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (native_var1, JniHandleOwnership.DoNotTransfer);
			__this.ToBundle (var1);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.wework.api.model']/class[@name='WWBaseRespMessage']/method[@name='toBundle' and count(parameter)=1 and parameter[1][@type='android.os.Bundle']]"
		[Register ("toBundle", "(Landroid/os/Bundle;)V", "GetToBundle_Landroid_os_Bundle_Handler")]
		public override unsafe void ToBundle (global::Android.OS.Bundle? var1)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((var1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) var1).Handle);
				// The Java method writes its fields into the supplied Bundle, so the caller reads
				// results from that same object afterward.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("toBundle.(Landroid/os/Bundle;)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (var1);
			}
		}

		static Delegate cb_toIntent;
#pragma warning disable 0169
		/// <summary>
		/// Connector for toIntent, cached in cb_toIntent.
		/// </summary>
		static Delegate GetToIntentHandler ()
		{
			if (cb_toIntent == null)
				cb_toIntent = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_ToIntent);
			return cb_toIntent;
		}

		/// <summary>
		/// Returns the managed override's Intent as a new local reference owned by Java, or
		/// IntPtr.Zero for null.
		/// </summary>
		static IntPtr n_ToIntent (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Tencent.Wework.Api.Model.WWBaseRespMessage __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.Model.WWBaseRespMessage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.ToIntent ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.wework.api.model']/class[@name='WWBaseRespMessage']/method[@name='toIntent' and count(parameter)=0]"
		[Register ("toIntent", "()Landroid/content/Intent;", "GetToIntentHandler")]
		public virtual unsafe global::Android.Content.Intent? ToIntent ()
		{
			try {
				JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("toIntent.()Landroid/content/Intent;", this, null);
				// TransferLocalRef lets the wrapper take over Java's returned local reference. A
				// null Intent from Java comes back as null.
				return global::Java.Lang.Object.GetObject<global::Android.Content.Intent> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate cb_toUri;
#pragma warning disable 0169
		/// <summary>
		/// Connector for toUri, created on first use.
		/// </summary>
		static Delegate GetToUriHandler ()
		{
			if (cb_toUri == null)
				cb_toUri = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_ToUri);
			return cb_toUri;
		}

		/// <summary>
		/// Hands Java a new local reference to the Uri that the managed override produced, or
		/// IntPtr.Zero when it returns null.
		/// </summary>
		static IntPtr n_ToUri (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Tencent.Wework.Api.Model.WWBaseRespMessage __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.Model.WWBaseRespMessage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.ToUri ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.wework.api.model']/class[@name='WWBaseRespMessage']/method[@name='toUri' and count(parameter)=0]"
		[Register ("toUri", "()Landroid/net/Uri;", "GetToUriHandler")]
		public override unsafe global::Android.Net.Uri? ToUri ()
		{
			try {
				JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("toUri.()Landroid/net/Uri;", this, null);
				// Takes ownership of the Uri reference returned by Java. With no arguments there
				// is nothing to keep alive in finally.
				return global::Java.Lang.Object.GetObject<global::Android.Net.Uri> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
	}
}
