/*
 * Wraps a Java object and forwards each property and method to the Java method with the matching
 * name and JNI signature, covering registration, install and feature checks, message sending,
 * intent handling, session keys and open-data requests. Every member follows the same path.
 * Arguments become JNI values, the method is found in the shared peer-member table by its
 * "name.signature" key, the call is dispatched virtually on the wrapped object, and the result is
 * converted back. The one constructor is internal, so instances come only from wrapping an
 * existing Java reference. No state is kept on the managed side; each call goes straight to Java.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Tencent.Wework.Api {
	/// <summary>
	/// No callable wrapper is produced for this type, because the Java class already exists and the
	/// binding only points at it.
	/// </summary>
	[global::Android.Runtime.Register ("com/tencent/wework/api/WWAPIImplLocal", DoNotGenerateAcw=true)]
	public sealed class WWAPIImplLocal : global::Java.Lang.Object {
		/// <summary>
		/// As a C# const, this value is copied into any assembly that reads it at compile time, so
		/// editing it here does not reach callers already built against it. The attribute ties it
		/// to the Java field name.
		/// </summary>
		[global::Android.Runtime.Register ("LOCAL_PKG_SIGNATURE")]
		public const string LocalPkgSignature = "011A40266C8C75D181DDD8E4DDC50075";

		/// <summary>
		/// One table for the class: it resolves the Java class once and caches method IDs by the
		/// "name.signature" strings used below. Every member therefore depends on those strings
		/// matching the Java declarations exactly, or the lookup fails at run time.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/tencent/wework/api/WWAPIImplLocal", typeof (WWAPIImplLocal));

		/// <summary>
		/// Raw handle of the resolved Java class, for code in this assembly that needs the class
		/// itself rather than an instance.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Handing back the shared table lets the base object route its own JNI calls through the
		/// same cached lookups.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, names the bound Java class and managed type so the base
		/// object can distinguish this binding from a derived type.
		/// </summary>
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
		/// Wraps a Java reference obtained elsewhere; transfer decides whether this wrapper takes
		/// ownership of that reference or leaves it with the caller.
		/// </summary>
		internal WWAPIImplLocal (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Untyped view of the same Java list that GetInstalledApiAppTypes returns with typed
		/// elements; both call getInstalledApiAppTypes with no arguments.
		/// </summary>
		public unsafe global::System.Collections.IList InstalledApiAppTypes {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.wework.api']/class[@name='WWAPIImplLocal']/method[@name='getInstalledApiAppTypes' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getInstalledApiAppTypes", "()Ljava/util/List;", "")]
			get {
				const string __id = "getInstalledApiAppTypes.()Ljava/util/List;";
				try {
					// The abstract-style invoke dispatches through the Java object's own class, so
					// an override defined in Java is the one that runs.
					global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
					// TransferLocalRef gives the returned wrapper ownership of the local
					// reference, which is why nothing is deleted here.
					return global::Android.Runtime.JavaList.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Parameterless form. The per-app-type form is InvokeIsSupportBufferMsgForward, which
		/// needs the Invoke prefix because C# cannot give a method the same name as a property.
		/// </summary>
		public unsafe bool IsSupportBufferMsgForward {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.wework.api']/class[@name='WWAPIImplLocal']/method[@name='isSupportBufferMsgForward' and count(parameter)=0]"
			[global::Android.Runtime.Register ("isSupportBufferMsgForward", "()Z", "")]
			get {
				const string __id = "isSupportBufferMsgForward.()Z";
				try {
					bool __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Same shape as IsSupportBufferMsgForward: a no-argument Java boolean getter, with
		/// InvokeIsSupportMultiMsgForward as the form that takes an app type.
		/// </summary>
		public unsafe bool IsSupportMultiMsgForward {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.wework.api']/class[@name='WWAPIImplLocal']/method[@name='isSupportMultiMsgForward' and count(parameter)=0]"
			[global::Android.Runtime.Register ("isSupportMultiMsgForward", "()Z", "")]
			get {
				const string __id = "isSupportMultiMsgForward.()Z";
				try {
					bool __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// The forms of this check that take an app type are the two InvokeIsWWAppInstalled
		/// overloads below.
		/// </summary>
		public unsafe bool IsWWAppInstalled {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.wework.api']/class[@name='WWAPIImplLocal']/method[@name='isWWAppInstalled' and count(parameter)=0]"
			[global::Android.Runtime.Register ("isWWAppInstalled", "()Z", "")]
			get {
				const string __id = "isWWAppInstalled.()Z";
				try {
					bool __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Boolean answer from Java; WWAppSupportAPI below returns the int value instead.
		/// </summary>
		public unsafe bool IsWWAppSupportAPI {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.wework.api']/class[@name='WWAPIImplLocal']/method[@name='isWWAppSupportAPI' and count(parameter)=0]"
			[global::Android.Runtime.Register ("isWWAppSupportAPI", "()Z", "")]
			get {
				const string __id = "isWWAppSupportAPI.()Z";
				try {
					bool __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// No-argument form; GetWWAppName(appType) asks about one particular app type.
		/// </summary>
		public unsafe string WWAppName {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.wework.api']/class[@name='WWAPIImplLocal']/method[@name='getWWAppName' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getWWAppName", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getWWAppName.()Ljava/lang/String;";
				try {
					global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
					// GetString converts the Java string to a .NET string and, with
					// TransferLocalRef, releases the local reference it came in.
					return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		public unsafe int WWAppSupportAPI {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.wework.api']/class[@name='WWAPIImplLocal']/method[@name='getWWAppSupportAPI' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getWWAppSupportAPI", "()I", "")]
			get {
				const string __id = "getWWAppSupportAPI.()I";
				try {
					// The int arrives as a JNI primitive, so there is no reference to release
					// afterwards.
					int __rm = _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.wework.api']/class[@name='WWAPIImplLocal']/method[@name='detach' and count(parameter)=0]"
		[global::Android.Runtime.Register ("detach", "()V", "")]
		public unsafe void Detach ()
		{
			const string __id = "detach.()V";
			try {
				// A null argument pointer is what a Java method without parameters expects.
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.wework.api']/class[@name='WWAPIImplLocal']/method[@name='getOpenData' and count(parameter)=2 and parameter[1][@type='java.util.List&lt;com.tencent.wework.api.model.OpenData&gt;'] and parameter[2][@type='com.tencent.wework.api.Callbacks.GetOpenDataCallBack']]"
		[global::Android.Runtime.Register ("getOpenData", "(Ljava/util/List;Lcom/tencent/wework/api/Callbacks$GetOpenDataCallBack;)V", "")]
		public unsafe void GetOpenData (global::System.Collections.Generic.IList<global::Com.Tencent.Wework.Api.Model.OpenData>? data, global::Com.Tencent.Wework.Api.Callbacks.IGetOpenDataCallBack? cb)
		{
			// The managed list is turned into a Java list local reference before the try block.
			// The finally deletes it whatever the call does, so repeated calls do not fill the JNI
			// local reference table.
			IntPtr native_data = global::Android.Runtime.JavaList<global::Com.Tencent.Wework.Api.Model.OpenData>.ToLocalJniHandle (data);
			const string __id = "getOpenData.(Ljava/util/List;Lcom/tencent/wework/api/Callbacks$GetOpenDataCallBack;)V";
			try {
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_data);
				// A null callback is sent as a Java null; otherwise the wrapper's handle is
				// passed. The explicit cast to Java.Lang.Object throws InvalidCastException if the
				// callback is a plain managed object not derived from that class.
				__args [1] = new JniArgumentValue ((cb == null) ? IntPtr.Zero : ((global::Java.Lang.Object) cb).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_data);
				// KeepAlive keeps both wrappers reachable until the Java call returns, so a
				// finalizer cannot release their Java references while Java is still using them.
				global::System.GC.KeepAlive (data);
				global::System.GC.KeepAlive (cb);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.wework.api']/class[@name='WWAPIImplLocal']/method[@name='getWWAppName' and count(parameter)=1 and parameter[1][@type='com.tencent.wework.api.IWWAPI.WWAppType']]"
		[global::Android.Runtime.Register ("getWWAppName", "(Lcom/tencent/wework/api/IWWAPI$WWAppType;)Ljava/lang/String;", "")]
		public unsafe string GetWWAppName (global::Com.Tencent.Wework.Api.WWAPIWWAppType? appType)
		{
			// The app-type parameter in this signature is what separates it from the no-argument
			// getWWAppName behind the WWAppName property.
			const string __id = "getWWAppName.(Lcom/tencent/wework/api/IWWAPI$WWAppType;)Ljava/lang/String;";
			try {
				var __args = stackalloc JniArgumentValue [1];
				// A null app type reaches Java as null; how that is treated is decided entirely by
				// the Java method.
				__args [0] = new JniArgumentValue ((appType == null) ? IntPtr.Zero : ((global::Java.Lang.Object) appType).Handle);
				global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (appType);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.wework.api']/class[@name='WWAPIImplLocal']/method[@name='handleIntent' and count(parameter)=2 and parameter[1][@type='android.content.Intent'] and parameter[2][@type='com.tencent.wework.api.IWWAPIEventHandler']]"
		[global::Android.Runtime.Register ("handleIntent", "(Landroid/content/Intent;Lcom/tencent/wework/api/IWWAPIEventHandler;)Z", "")]
		public unsafe bool HandleIntent (global::Android.Content.Intent? intent, global::Com.Tencent.Wework.Api.IWWAPIEventHandler? handler)
		{
			// Intent and handler are both passed as Java references or Java null, and the boolean
			// result comes straight from Java with no managed checks added.
			const string __id = "handleIntent.(Landroid/content/Intent;Lcom/tencent/wework/api/IWWAPIEventHandler;)Z";
			try {
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((intent == null) ? IntPtr.Zero : ((global::Java.Lang.Object) intent).Handle);
				__args [1] = new JniArgumentValue ((handler == null) ? IntPtr.Zero : ((global::Java.Lang.Object) handler).Handle);
				bool __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				global::System.GC.KeepAlive (intent);
				global::System.GC.KeepAlive (handler);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.wework.api']/class[@name='WWAPIImplLocal']/method[@name='initOpenData' and count(parameter)=1 and parameter[1][@type='com.tencent.wework.api.Callbacks.InitOpenDataCallBack']]"
		[global::Android.Runtime.Register ("initOpenData", "(Lcom/tencent/wework/api/Callbacks$InitOpenDataCallBack;)V", "")]
		public unsafe void InitOpenData (global::Com.Tencent.Wework.Api.Callbacks.IInitOpenDataCallBack? cb)
		{
			// Same callback handling as GetOpenData, without a list to marshal.
			const string __id = "initOpenData.(Lcom/tencent/wework/api/Callbacks$InitOpenDataCallBack;)V";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((cb == null) ? IntPtr.Zero : ((global::Java.Lang.Object) cb).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (cb);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.wework.api']/class[@name='WWAPIImplLocal']/method[@name='isSupportBufferMsgForward' and count(parameter)=1 and parameter[1][@type='com.tencent.wework.api.IWWAPI.WWAppType']]"
		[global::Android.Runtime.Register ("isSupportBufferMsgForward", "(Lcom/tencent/wework/api/IWWAPI$WWAppType;)Z", "")]
		public unsafe bool InvokeIsSupportBufferMsgForward (global::Com.Tencent.Wework.Api.WWAPIWWAppType? appType)
		{
			// Per-app-type form of the IsSupportBufferMsgForward property.
			const string __id = "isSupportBufferMsgForward.(Lcom/tencent/wework/api/IWWAPI$WWAppType;)Z";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((appType == null) ? IntPtr.Zero : ((global::Java.Lang.Object) appType).Handle);
				bool __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				global::System.GC.KeepAlive (appType);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.wework.api']/class[@name='WWAPIImplLocal']/method[@name='isSupportMultiMsgForward' and count(parameter)=1 and parameter[1][@type='com.tencent.wework.api.IWWAPI.WWAppType']]"
		[global::Android.Runtime.Register ("isSupportMultiMsgForward", "(Lcom/tencent/wework/api/IWWAPI$WWAppType;)Z", "")]
		public unsafe bool InvokeIsSupportMultiMsgForward (global::Com.Tencent.Wework.Api.WWAPIWWAppType? appType)
		{
			// Per-app-type form of the IsSupportMultiMsgForward property.
			const string __id = "isSupportMultiMsgForward.(Lcom/tencent/wework/api/IWWAPI$WWAppType;)Z";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((appType == null) ? IntPtr.Zero : ((global::Java.Lang.Object) appType).Handle);
				bool __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				global::System.GC.KeepAlive (appType);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.wework.api']/class[@name='WWAPIImplLocal']/method[@name='isValidSignature' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("isValidSignature", "(Ljava/lang/String;)Z", "")]
		unsafe bool IsValidSignature (string? pkg)
		{
			// The string is copied into a new Java string local reference before the call and
			// deleted in finally, even if the Java method throws. The method is private, so only
			// members of this class can reach it.
			IntPtr native_pkg = global::Android.Runtime.JNIEnv.NewString (pkg);
			const string __id = "isValidSignature.(Ljava/lang/String;)Z";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_pkg);
				bool __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_pkg);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.wework.api']/class[@name='WWAPIImplLocal']/method[@name='isWWAppInstalled' and count(parameter)=1 and parameter[1][@type='com.tencent.wework.api.IWWAPI.WWAppType']]"
		[global::Android.Runtime.Register ("isWWAppInstalled", "(Lcom/tencent/wework/api/IWWAPI$WWAppType;)Z", "")]
		public unsafe bool InvokeIsWWAppInstalled (global::Com.Tencent.Wework.Api.WWAPIWWAppType? appType)
		{
			// Overload resolution picks this method over the next one by the static argument type:
			// WWAPIWWAppType here, WWAPIWWKApiAppType there. The JNI signatures differ in the same
			// way.
			const string __id = "isWWAppInstalled.(Lcom/tencent/wework/api/IWWAPI$WWAppType;)Z";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((appType == null) ? IntPtr.Zero : ((global::Java.Lang.Object) appType).Handle);
				bool __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				global::System.GC.KeepAlive (appType);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.wework.api']/class[@name='WWAPIImplLocal']/method[@name='isWWAppInstalled' and count(parameter)=1 and parameter[1][@type='com.tencent.wework.api.IWWAPI.WWKApiAppType']]"
		[global::Android.Runtime.Register ("isWWAppInstalled", "(Lcom/tencent/wework/api/IWWAPI$WWKApiAppType;)Z", "")]
		public unsafe bool InvokeIsWWAppInstalled (global::Com.Tencent.Wework.Api.WWAPIWWKApiAppType? p0)
		{
			// The only difference from the overload above is the IWWAPI$WWKApiAppType type in the
			// JNI signature.
			const string __id = "isWWAppInstalled.(Lcom/tencent/wework/api/IWWAPI$WWKApiAppType;)Z";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				bool __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.wework.api']/class[@name='WWAPIImplLocal']/method[@name='openWWApp' and count(parameter)=0]"
		[global::Android.Runtime.Register ("openWWApp", "()Z", "")]
		public unsafe bool OpenWWApp ()
		{
			// No arguments; the boolean is whatever the Java method returns.
			const string __id = "openWWApp.()Z";
			try {
				bool __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, null);
				return __rm;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.wework.api']/class[@name='WWAPIImplLocal']/method[@name='registerApp' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("registerApp", "(Ljava/lang/String;)Z", "")]
		public unsafe bool RegisterApp (string? appId)
		{
			// The app id travels as a Java string created here and freed in finally. With an empty
			// or unknown id, the outcome is decided in Java and shows only in the returned flag.
			IntPtr native_appId = global::Android.Runtime.JNIEnv.NewString (appId);
			const string __id = "registerApp.(Ljava/lang/String;)Z";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_appId);
				bool __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_appId);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.wework.api']/class[@name='WWAPIImplLocal']/method[@name='sendMessage' and count(parameter)=1 and parameter[1][@type='com.tencent.wework.api.model.BaseMessage']]"
		[global::Android.Runtime.Register ("sendMessage", "(Lcom/tencent/wework/api/model/BaseMessage;)Z", "")]
		public unsafe bool SendMessage (global::Com.Tencent.Wework.Api.Model.BaseMessage? message)
		{
			// Five SendMessage overloads exist, told apart by parameter types. A bare null as the
			// second argument gives the compiler nothing to choose by, so cast it to the intended
			// type, for example (WWAPIWWAppType?)null.
			const string __id = "sendMessage.(Lcom/tencent/wework/api/model/BaseMessage;)Z";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((message == null) ? IntPtr.Zero : ((global::Java.Lang.Object) message).Handle);
				bool __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				global::System.GC.KeepAlive (message);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.wework.api']/class[@name='WWAPIImplLocal']/method[@name='sendMessage' and count(parameter)=2 and parameter[1][@type='com.tencent.wework.api.model.BaseMessage'] and parameter[2][@type='com.tencent.wework.api.IWWAPI.WWAppType']]"
		[global::Android.Runtime.Register ("sendMessage", "(Lcom/tencent/wework/api/model/BaseMessage;Lcom/tencent/wework/api/IWWAPI$WWAppType;)Z", "")]
		public unsafe bool SendMessage (global::Com.Tencent.Wework.Api.Model.BaseMessage? message, global::Com.Tencent.Wework.Api.WWAPIWWAppType? appType)
		{
			// Message plus a WWAppType target; each is passed as a Java reference or Java null.
			const string __id = "sendMessage.(Lcom/tencent/wework/api/model/BaseMessage;Lcom/tencent/wework/api/IWWAPI$WWAppType;)Z";
			try {
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((message == null) ? IntPtr.Zero : ((global::Java.Lang.Object) message).Handle);
				__args [1] = new JniArgumentValue ((appType == null) ? IntPtr.Zero : ((global::Java.Lang.Object) appType).Handle);
				bool __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				global::System.GC.KeepAlive (message);
				global::System.GC.KeepAlive (appType);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.wework.api']/class[@name='WWAPIImplLocal']/method[@name='sendMessage' and count(parameter)=3 and parameter[1][@type='com.tencent.wework.api.model.BaseMessage'] and parameter[2][@type='com.tencent.wework.api.IWWAPI.WWAppType'] and parameter[3][@type='com.tencent.wework.api.IWWAPIEventHandler']]"
		[global::Android.Runtime.Register ("sendMessage", "(Lcom/tencent/wework/api/model/BaseMessage;Lcom/tencent/wework/api/IWWAPI$WWAppType;Lcom/tencent/wework/api/IWWAPIEventHandler;)Z", "")]
		public unsafe bool SendMessage (global::Com.Tencent.Wework.Api.Model.BaseMessage? message, global::Com.Tencent.Wework.Api.WWAPIWWAppType? appType, global::Com.Tencent.Wework.Api.IWWAPIEventHandler? callback)
		{
			// Message, WWAppType target and an event handler, kept alive together until the call
			// returns.
			const string __id = "sendMessage.(Lcom/tencent/wework/api/model/BaseMessage;Lcom/tencent/wework/api/IWWAPI$WWAppType;Lcom/tencent/wework/api/IWWAPIEventHandler;)Z";
			try {
				var __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((message == null) ? IntPtr.Zero : ((global::Java.Lang.Object) message).Handle);
				__args [1] = new JniArgumentValue ((appType == null) ? IntPtr.Zero : ((global::Java.Lang.Object) appType).Handle);
				__args [2] = new JniArgumentValue ((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
				bool __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				global::System.GC.KeepAlive (message);
				global::System.GC.KeepAlive (appType);
				global::System.GC.KeepAlive (callback);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.wework.api']/class[@name='WWAPIImplLocal']/method[@name='sendMessage' and count(parameter)=2 and parameter[1][@type='com.tencent.wework.api.model.BaseMessage'] and parameter[2][@type='com.tencent.wework.api.IWWAPI.WWKApiAppType']]"
		[global::Android.Runtime.Register ("sendMessage", "(Lcom/tencent/wework/api/model/BaseMessage;Lcom/tencent/wework/api/IWWAPI$WWKApiAppType;)Z", "")]
		public unsafe bool SendMessage (global::Com.Tencent.Wework.Api.Model.BaseMessage? p0, global::Com.Tencent.Wework.Api.WWAPIWWKApiAppType? p1)
		{
			// WWKApiAppType counterpart of the two-argument WWAppType overload above.
			const string __id = "sendMessage.(Lcom/tencent/wework/api/model/BaseMessage;Lcom/tencent/wework/api/IWWAPI$WWKApiAppType;)Z";
			try {
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				bool __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p1);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.wework.api']/class[@name='WWAPIImplLocal']/method[@name='sendMessage' and count(parameter)=3 and parameter[1][@type='com.tencent.wework.api.model.BaseMessage'] and parameter[2][@type='com.tencent.wework.api.IWWAPI.WWKApiAppType'] and parameter[3][@type='com.tencent.wework.api.IWWAPIEventHandler']]"
		[global::Android.Runtime.Register ("sendMessage", "(Lcom/tencent/wework/api/model/BaseMessage;Lcom/tencent/wework/api/IWWAPI$WWKApiAppType;Lcom/tencent/wework/api/IWWAPIEventHandler;)Z", "")]
		public unsafe bool SendMessage (global::Com.Tencent.Wework.Api.Model.BaseMessage? p0, global::Com.Tencent.Wework.Api.WWAPIWWKApiAppType? p1, global::Com.Tencent.Wework.Api.IWWAPIEventHandler? p2)
		{
			// WWKApiAppType counterpart of the three-argument overload with a handler.
			const string __id = "sendMessage.(Lcom/tencent/wework/api/model/BaseMessage;Lcom/tencent/wework/api/IWWAPI$WWKApiAppType;Lcom/tencent/wework/api/IWWAPIEventHandler;)Z";
			try {
				var __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				__args [2] = new JniArgumentValue ((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
				bool __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p1);
				global::System.GC.KeepAlive (p2);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.wework.api']/class[@name='WWAPIImplLocal']/method[@name='sendMessage' and count(parameter)=2 and parameter[1][@type='com.tencent.wework.api.model.BaseMessage'] and parameter[2][@type='com.tencent.wework.api.IWWAPIEventHandler']]"
		[global::Android.Runtime.Register ("sendMessage", "(Lcom/tencent/wework/api/model/BaseMessage;Lcom/tencent/wework/api/IWWAPIEventHandler;)Z", "")]
		public unsafe bool SendMessage (global::Com.Tencent.Wework.Api.Model.BaseMessage? message, global::Com.Tencent.Wework.Api.IWWAPIEventHandler? callback)
		{
			// Handler-only form, with no app type argument.
			const string __id = "sendMessage.(Lcom/tencent/wework/api/model/BaseMessage;Lcom/tencent/wework/api/IWWAPIEventHandler;)Z";
			try {
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((message == null) ? IntPtr.Zero : ((global::Java.Lang.Object) message).Handle);
				__args [1] = new JniArgumentValue ((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
				bool __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				global::System.GC.KeepAlive (message);
				global::System.GC.KeepAlive (callback);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.wework.api']/class[@name='WWAPIImplLocal']/method[@name='setSessionKey' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("setSessionKey", "(Ljava/lang/String;)V", "")]
		public unsafe void SetSessionKey (string? key)
		{
			// The key is converted to a Java string local reference and freed in finally; this
			// wrapper keeps no copy of it.
			IntPtr native_key = global::Android.Runtime.JNIEnv.NewString (key);
			const string __id = "setSessionKey.(Ljava/lang/String;)V";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_key);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_key);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.wework.api']/class[@name='WWAPIImplLocal']/method[@name='setSessionKeyUpdateCallack' and count(parameter)=1 and parameter[1][@type='com.tencent.wework.api.Callbacks.SessionKeyUpdateCallback']]"
		[global::Android.Runtime.Register ("setSessionKeyUpdateCallack", "(Lcom/tencent/wework/api/Callbacks$SessionKeyUpdateCallback;)V", "")]
		public unsafe void SetSessionKeyUpdateCallack (global::Com.Tencent.Wework.Api.Callbacks.ISessionKeyUpdateCallback? cb)
		{
			// The __id string must match the Java method name character for character, so renaming
			// this member must leave that string unchanged.
			const string __id = "setSessionKeyUpdateCallack.(Lcom/tencent/wework/api/Callbacks$SessionKeyUpdateCallback;)V";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((cb == null) ? IntPtr.Zero : ((global::Java.Lang.Object) cb).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (cb);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.wework.api']/class[@name='WWAPIImplLocal']/method[@name='setWWKApiAppType' and count(parameter)=1 and parameter[1][@type='com.tencent.wework.api.IWWAPI.WWKApiAppType']]"
		[global::Android.Runtime.Register ("setWWKApiAppType", "(Lcom/tencent/wework/api/IWWAPI$WWKApiAppType;)V", "")]
		public unsafe void SetWWKApiAppType (global::Com.Tencent.Wework.Api.WWAPIWWKApiAppType? p0)
		{
			// Forwards the WWKApiAppType value, or Java null, to the Java setter.
			const string __id = "setWWKApiAppType.(Lcom/tencent/wework/api/IWWAPI$WWKApiAppType;)V";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.wework.api']/class[@name='WWAPIImplLocal']/method[@name='unregisterApp' and count(parameter)=0]"
		[global::Android.Runtime.Register ("unregisterApp", "()V", "")]
		public unsafe void UnregisterApp ()
		{
			const string __id = "unregisterApp.()V";
			try {
				// No arguments and no result; a Java exception raised here surfaces as a managed
				// exception from this call.
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
			} finally {
			}
		}


		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.wework.api']/class[@name='WWAPIImplLocal']/method[@name='getInstalledApiAppTypes' and count(parameter)=0]"
		[global::Android.Runtime.Register ("getInstalledApiAppTypes", "()Ljava/util/List;", "")]
		public unsafe global::System.Collections.Generic.IList<global::Com.Tencent.Wework.Api.WWAPIWWKApiAppType> GetInstalledApiAppTypes ()
		{
			// Typed counterpart of InstalledApiAppTypes: the same Java call, with the returned
			// list wrapped so its items come back as WWAPIWWKApiAppType.
			const string __id = "getInstalledApiAppTypes.()Ljava/util/List;";
			try {
				global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return global::Android.Runtime.JavaList<global::Com.Tencent.Wework.Api.WWAPIWWKApiAppType>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.wework.api']/class[@name='WWAPIImplLocal']/method[@name='isAppInstalled' and count(parameter)=1 and parameter[1][@type='android.content.Intent']]"
		[global::Android.Runtime.Register ("isAppInstalled", "(Landroid/content/Intent;)Z", "")]
		unsafe bool IsAppInstalled (global::Android.Content.Intent? intent)
		{
			// Private helper; it passes the intent, or Java null, and returns the Java method's
			// boolean.
			const string __id = "isAppInstalled.(Landroid/content/Intent;)Z";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((intent == null) ? IntPtr.Zero : ((global::Java.Lang.Object) intent).Handle);
				bool __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				global::System.GC.KeepAlive (intent);
			}
		}

	}
}
