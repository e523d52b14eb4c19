/*
 * Exposes a Java message class to managed code. Three string properties read and write the Java
 * object's appId, descPkg and schema fields directly through JNI. Each Java method (checkArgs,
 * fromBundle, fromUri, toBundle, toIntent, toUri) gets two pieces: a managed wrapper that calls
 * into Java, and a static connector that lets Java call back into a managed override. All of these
 * paths go through the single static _members table, which is built once for the Java class name
 * and looks up fields and methods by name-and-signature strings. Because the managed class is
 * abstract, WWBasePushMessageInvoker is the concrete type for Java instances that have no managed
 * subclass, and it implements Type by calling the Java getType.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Tencent.Wework.Api.Model
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.tencent.wework.api.model']/class[@name='WWBasePushMessage']"
	[global::Android.Runtime.Register ("com/tencent/wework/api/model/WWBasePushMessage", DoNotGenerateAcw=true)]
	public abstract class WWBasePushMessage : global::Com.Tencent.Wework.Api.Model.BaseMessage {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.tencent.wework.api.model']/class[@name='WWBasePushMessage']/field[@name='appId']"
		[Register ("appId")]
		public string AppId
		{
			// Reads the Java field on every access, with no caching. GetString turns the returned
			// local reference into a managed string, and TransferLocalRef releases that local
			// reference, so repeated reads do not fill the JNI local reference table.
			[Register ("appId", "Ljava/lang/String;", "")] get {
				return Android.Runtime.JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("appId.Ljava/lang/String;", this).Handle, Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
			// Makes a fresh Java string, stores it in the field, then deletes its own local
			// reference in finally. The Java field keeps the string reachable, so the delete does
			// not clear the stored value; it only stops the local reference from leaking.
			[Register ("appId", "Ljava/lang/String;", "")] set {
				IntPtr native_value = Android.Runtime.JNIEnv.NewString (value);
				try {
					// The key "appId.Ljava/lang/String;" must match the Java field name and type
					// exactly, or the lookup fails at run time rather than at build time.
					_members.InstanceFields.SetValue ("appId.Ljava/lang/String;", this, new Java.Interop.JniObjectReference (native_value));
				} finally {
					Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.tencent.wework.api.model']/class[@name='WWBasePushMessage']/field[@name='descPkg']"
		[Register ("descPkg")]
		public string DescPkg
		{
			// Same read path as AppId, keyed by the descPkg field name and its String type
			// signature.
			[Register ("descPkg", "Ljava/lang/String;", "")] get {
				return Android.Runtime.JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("descPkg.Ljava/lang/String;", this).Handle, Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
			[Register ("descPkg", "Ljava/lang/String;", "")] set {
				// Any Java code that later reads descPkg sees this value, because the write goes
				// straight into the Java object and the managed side keeps no copy.
				IntPtr native_value = Android.Runtime.JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue ("descPkg.Ljava/lang/String;", this, new Java.Interop.JniObjectReference (native_value));
				} finally {
					Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.tencent.wework.api.model']/class[@name='WWBasePushMessage']/field[@name='schema']"
		[Register ("schema")]
		public string Schema
		{
			// Same read path as the other string fields, keyed by "schema.Ljava/lang/String;".
			[Register ("schema", "Ljava/lang/String;", "")] get {
				return Android.Runtime.JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("schema.Ljava/lang/String;", this).Handle, Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
			[Register ("schema", "Ljava/lang/String;", "")] set {
				// The local reference is created before the try block, so if NewString itself
				// fails there is nothing to delete in finally.
				IntPtr native_value = Android.Runtime.JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue ("schema.Ljava/lang/String;", this, new Java.Interop.JniObjectReference (native_value));
				} finally {
					Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// JNI handle of the Java class object, resolved from the class name given to _members.
		/// Code in the same assembly can use it for class-level JNI calls on this type.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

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

		/// <summary>
		/// Wraps a Java object that already exists. The transfer value decides whether this wrapper
		/// takes ownership of the passed reference; for example, TransferLocalRef frees the local
		/// reference once the wrapper holds its own.
		/// </summary>
		protected WWBasePushMessage (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Created once per type. The Java class name here must match the Register attribute on the
		/// class, and every field and method call in the class depends on it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/tencent/wework/api/model/WWBasePushMessage", typeof (WWBasePushMessage));

		// Metadata.xml XPath field reference: path="/api/package[@name='com.tencent.wework.api.model']/class[@name='WWBasePushMessage']/field[@name='TYPE_UNKNOWN']"
		[Register ("TYPE_UNKNOWN")]
		public const int TypeUnknown = (int) 0;

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.tencent.wework.api.model']/class[@name='WWBasePushMessage']/constructor[@name='WWBasePushMessage' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe WWBasePushMessage ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means the peer already exists, for example when the Java side
			// created the object and activated this managed instance. In that case a second Java
			// object must not be created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniObjectReference o;
				// Allocates the Java object, binds it to this managed instance with SetHandle, and
				// only then runs the Java no-argument constructor. Binding first means that if the
				// Java constructor calls an overridden method, the callback can find this managed
				// peer. GetType() passes the runtime type, so a managed subclass gets a Java
				// object of its own registered class.
				o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// Holds the delegate for the Java-to-managed checkArgs callback once it has been created.
		/// </summary>
		static Delegate cb_checkArgs;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on CheckArgs, so the runtime calls it when it registers
		/// native methods for a managed subclass that overrides CheckArgs. Only the first call with
		/// a null cache creates the wrapper delegate; later calls reuse it.
		/// </summary>
		static Delegate GetCheckArgsHandler ()
		{
			if (cb_checkArgs == null)
				cb_checkArgs = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_CheckArgs);
			return cb_checkArgs;
		}

		/// <summary>
		/// Entry point that Java calls. It resolves the managed peer from the handle with
		/// DoNotTransfer, because the reference belongs to the JNI call frame, then dispatches to
		/// the virtual CheckArgs so that a managed override's result goes back to Java.
		/// </summary>
		static bool n_CheckArgs (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Tencent.Wework.Api.Model.WWBasePushMessage __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.Model.WWBasePushMessage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.CheckArgs ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.wework.api.model']/class[@name='WWBasePushMessage']/method[@name='checkArgs' and count(parameter)=0]"
		[Register ("checkArgs", "()Z", "GetCheckArgsHandler")]
		public override unsafe bool CheckArgs ()
		{
			// InvokeVirtualBooleanMethod dispatches virtually when the object's managed type is
			// this class. When called from a managed subclass, it calls the Java implementation
			// non-virtually, so an override that calls base.CheckArgs() does not loop back into
			// itself.
			try {
				bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("checkArgs.()Z", this, null);
				return __rm;
			} finally {
			}
		}

		static Delegate cb_fromBundle_Landroid_os_Bundle_;
#pragma warning disable 0169
		/// <summary>
		/// Connector named by FromBundle's Register attribute; it caches its delegate the same way
		/// GetCheckArgsHandler does.
		/// </summary>
		static Delegate GetFromBundle_Landroid_os_Bundle_Handler ()
		{
			if (cb_fromBundle_Landroid_os_Bundle_ == null)
				cb_fromBundle_Landroid_os_Bundle_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_FromBundle_Landroid_os_Bundle_);
			return cb_fromBundle_Landroid_os_Bundle_;
		}

		/// <summary>
		/// Converts both handles to managed wrappers without taking ownership. A null Java Bundle
		/// arrives as IntPtr.Zero and becomes null before reaching FromBundle.
		/// </summary>
		static void n_FromBundle_Landroid_os_Bundle_ (IntPtr jnienv, IntPtr native__this, IntPtr native_var1)
		{
			global::Com.Tencent.Wework.Api.Model.WWBasePushMessage __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.Model.WWBasePushMessage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.OS.Bundle? var1 = global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (native_var1, JniHandleOwnership.DoNotTransfer);
			__this.FromBundle (var1);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.wework.api.model']/class[@name='WWBasePushMessage']/method[@name='fromBundle' and count(parameter)=1 and parameter[1][@type='android.os.Bundle']]"
		[Register ("fromBundle", "(Landroid/os/Bundle;)V", "GetFromBundle_Landroid_os_Bundle_Handler")]
		public override unsafe void FromBundle (global::Android.OS.Bundle? var1)
		{
			try {
				// Builds a one-slot argument array on the stack. A null Bundle is passed to Java
				// as a null reference (IntPtr.Zero).
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((var1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) var1).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("fromBundle.(Landroid/os/Bundle;)V", this, __args);
			} finally {
				// Keeps the managed Bundle wrapper alive until the Java call returns, so
				// collection cannot release its handle while Java is still reading it.
				global::System.GC.KeepAlive (var1);
			}
		}

		static Delegate cb_fromUri_Landroid_net_Uri_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for fromUri; it caches its delegate like the other connectors.
		/// </summary>
		static Delegate GetFromUri_Landroid_net_Uri_Handler ()
		{
			if (cb_fromUri_Landroid_net_Uri_ == null)
				cb_fromUri_Landroid_net_Uri_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_FromUri_Landroid_net_Uri_);
			return cb_fromUri_Landroid_net_Uri_;
		}

		/// <summary>
		/// Mirrors the fromBundle callback. The Uri handle is wrapped without ownership, and a Java
		/// null becomes a managed null.
		/// </summary>
		static void n_FromUri_Landroid_net_Uri_ (IntPtr jnienv, IntPtr native__this, IntPtr native_var1)
		{
			global::Com.Tencent.Wework.Api.Model.WWBasePushMessage __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.Model.WWBasePushMessage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Net.Uri? var1 = global::Java.Lang.Object.GetObject<global::Android.Net.Uri> (native_var1, JniHandleOwnership.DoNotTransfer);
			__this.FromUri (var1);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.wework.api.model']/class[@name='WWBasePushMessage']/method[@name='fromUri' and count(parameter)=1 and parameter[1][@type='android.net.Uri']]"
		[Register ("fromUri", "(Landroid/net/Uri;)V", "GetFromUri_Landroid_net_Uri_Handler")]
		public override unsafe void FromUri (global::Android.Net.Uri? var1)
		{
			try {
				// Sends a null Uri as IntPtr.Zero. Whether Java accepts a null Uri is decided by
				// the Java implementation.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((var1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) var1).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("fromUri.(Landroid/net/Uri;)V", this, __args);
			} finally {
				// Keeps the Uri wrapper reachable until after the Java call returns.
				global::System.GC.KeepAlive (var1);
			}
		}

		static Delegate cb_toBundle_Landroid_os_Bundle_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for toBundle; the delegate is created once and then reused.
		/// </summary>
		static Delegate GetToBundle_Landroid_os_Bundle_Handler ()
		{
			if (cb_toBundle_Landroid_os_Bundle_ == null)
				cb_toBundle_Landroid_os_Bundle_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_ToBundle_Landroid_os_Bundle_);
			return cb_toBundle_Landroid_os_Bundle_;
		}

		/// <summary>
		/// Java passes in the Bundle to be filled. The managed override receives a wrapper for that
		/// same Java object, so any writes it makes are visible to the Java caller.
		/// </summary>
		static void n_ToBundle_Landroid_os_Bundle_ (IntPtr jnienv, IntPtr native__this, IntPtr native_var1)
		{
			global::Com.Tencent.Wework.Api.Model.WWBasePushMessage __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.Model.WWBasePushMessage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.OS.Bundle? var1 = global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (native_var1, JniHandleOwnership.DoNotTransfer);
			__this.ToBundle (var1);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.wework.api.model']/class[@name='WWBasePushMessage']/method[@name='toBundle' and count(parameter)=1 and parameter[1][@type='android.os.Bundle']]"
		[Register ("toBundle", "(Landroid/os/Bundle;)V", "GetToBundle_Landroid_os_Bundle_Handler")]
		public override unsafe void ToBundle (global::Android.OS.Bundle? var1)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((var1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) var1).Handle);
				// A Bundle passed in is written to by the Java method, so the caller sees the
				// added entries on the same object after the call.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("toBundle.(Landroid/os/Bundle;)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (var1);
			}
		}

		/// <summary>
		/// Cached delegate for the toIntent callback, which returns an object rather than void.
		/// </summary>
		static Delegate cb_toIntent;
#pragma warning disable 0169
		static Delegate GetToIntentHandler ()
		{
			if (cb_toIntent == null)
				cb_toIntent = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_ToIntent);
			return cb_toIntent;
		}

		/// <summary>
		/// ToLocalJniHandle gives Java a new local reference for the returned Intent, and Java owns
		/// that reference. A null Intent returns IntPtr.Zero.
		/// </summary>
		static IntPtr n_ToIntent (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Tencent.Wework.Api.Model.WWBasePushMessage __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.Model.WWBasePushMessage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.ToIntent ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.wework.api.model']/class[@name='WWBasePushMessage']/method[@name='toIntent' and count(parameter)=0]"
		[Register ("toIntent", "()Landroid/content/Intent;", "GetToIntentHandler")]
		public virtual unsafe global::Android.Content.Intent? ToIntent ()
		{
			try {
				JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("toIntent.()Landroid/content/Intent;", this, null);
				// GetObject with TransferLocalRef takes over the local reference returned by Java
				// and frees the local slot. A null result from Java yields null.
				return global::Java.Lang.Object.GetObject<global::Android.Content.Intent> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate cb_toUri;
#pragma warning disable 0169
		/// <summary>
		/// Connector for toUri; the delegate is created on first use and then cached.
		/// </summary>
		static Delegate GetToUriHandler ()
		{
			if (cb_toUri == null)
				cb_toUri = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_ToUri);
			return cb_toUri;
		}

		/// <summary>
		/// Returns the managed override's Uri to Java as a new local reference, or IntPtr.Zero when
		/// the result is null.
		/// </summary>
		static IntPtr n_ToUri (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Tencent.Wework.Api.Model.WWBasePushMessage __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.Model.WWBasePushMessage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.ToUri ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.wework.api.model']/class[@name='WWBasePushMessage']/method[@name='toUri' and count(parameter)=0]"
		[Register ("toUri", "()Landroid/net/Uri;", "GetToUriHandler")]
		public override unsafe global::Android.Net.Uri? ToUri ()
		{
			try {
				JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("toUri.()Landroid/net/Uri;", this, null);
				// Takes ownership of the returned local reference; no arguments are passed, so
				// there is nothing to keep alive.
				return global::Java.Lang.Object.GetObject<global::Android.Net.Uri> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
	}

	/// <summary>
	/// Concrete subclass used to wrap Java objects of this abstract type when no managed subclass
	/// matches the Java runtime class. It registers under the same Java class name.
	/// </summary>
	[global::Android.Runtime.Register ("com/tencent/wework/api/model/WWBasePushMessage", DoNotGenerateAcw=true)]
	internal class WWBasePushMessageInvoker : WWBasePushMessage {
		/// <summary>
		/// Used by the runtime when it wraps an existing Java handle. The transfer value carries
		/// ownership of the reference exactly as in the base constructor.
		/// </summary>
		public WWBasePushMessageInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Returns the invoker's own table, so calls made through an invoker resolve against a
			// table keyed to WWBasePushMessageInvoker.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			// Reports the invoker type, not the abstract base, as the managed type for this
			// wrapper level.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Same Java class name as the base table but a different managed type, giving the invoker
		/// a separate member cache.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/tencent/wework/api/model/WWBasePushMessage", typeof (WWBasePushMessageInvoker));

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.wework.api.model']/class[@name='WWBasePushMessage']/method[@name='getType' and count(parameter)=0]"
		public override unsafe int Type {
			[Register ("getType", "()I", "GetGetTypeHandler")]
			get {
				const string __id = "getType.()I";
				try {
					// InvokeAbstractInt32Method always dispatches virtually, because the Java
					// method is abstract and only the Java object's concrete class can supply it.
					int __rm = _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}
	}
}
