/*
 * Exposes a Java factory class's static PACKAGE_NAME_WHITELIST field and its static createWWAPI
 * method to managed code. Both members are resolved through _members using their JNI name and
 * signature strings, so these strings must match the Java class exactly. CreateWWAPI passes the
 * context's handle to Java and wraps the returned handle as an IWWAPI.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Tencent.Wework.Api
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.tencent.wework.api']/class[@name='WWAPIFactory']"
	[global::Android.Runtime.Register ("com/tencent/wework/api/WWAPIFactory", DoNotGenerateAcw=true)]
	public class WWAPIFactory : global::Java.Lang.Object {

		// Metadata.xml XPath field reference: path="/api/package[@name='com.tencent.wework.api']/class[@name='WWAPIFactory']/field[@name='PACKAGE_NAME_WHITELIST']"
		[Register ("PACKAGE_NAME_WHITELIST")]
		public static global::Java.Util.HashSet PackageNameWhitelist {
			get {
				// Each get reads the static field again and wraps the returned local reference.
				// TransferLocalRef hands ownership of that reference to the wrapper.
				return global::Java.Lang.Object.GetObject<global::Java.Util.HashSet> (_members.StaticFields.GetObjectValue ("PACKAGE_NAME_WHITELIST.Ljava/util/HashSet;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when an existing Java instance handle is wrapped. transfer states whether this
		/// wrapper takes ownership of the handle.
		/// </summary>
		protected WWAPIFactory (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/tencent/wework/api/WWAPIFactory", typeof (WWAPIFactory));


		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.wework.api']/class[@name='WWAPIFactory']/method[@name='createWWAPI' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("createWWAPI", "(Landroid/content/Context;)Lcom/tencent/wework/api/IWWAPI;", "")]
		public static unsafe global::Com.Tencent.Wework.Api.IWWAPI CreateWWAPI (global::Android.Content.Context context)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null context is passed to Java as a null reference.
				__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("createWWAPI.(Landroid/content/Context;)Lcom/tencent/wework/api/IWWAPI;", __args);
				// Ownership of the returned local reference passes to the IWWAPI wrapper.
				return global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.IWWAPI> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the managed context alive until the Java call returns, so the handle it
				// passed cannot be released mid-call by collection.
				GC.KeepAlive (context);
			}
		}

	}
}
