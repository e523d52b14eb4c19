/*
 * Lets managed code call handleResp on a Java object that implements the IWWAPIEventHandler
 * interface, and lets Java call back into a managed implementation. The constructor checks that
 * the handle is an instance of the interface and keeps a global reference to the object's own
 * class. HandleResp uses that class to look up the method ID, then invokes the method through JNI.
 * Dispose releases the class reference.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Tencent.Wework.Api
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.tencent.wework.api']/interface[@name='IWWAPIEventHandler']"
	[global::Android.Runtime.Register ("com/tencent/wework/api/IWWAPIEventHandler", DoNotGenerateAcw=true)]
	internal class IWWAPIEventHandlerInvoker : global::Java.Lang.Object, global::Com.Tencent.Wework.Api.IWWAPIEventHandler {
		/// <summary>
		/// Global reference to the wrapped object's runtime class, not to the interface. It is set
		/// in the constructor, used for method ID lookups and released in Dispose.
		/// </summary>
		IntPtr class_ref;

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		public static new global::Com.Tencent.Wework.Api.IWWAPIEventHandler GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.IWWAPIEventHandler> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Validate runs inside the base constructor call, so a handle of the wrong type throws
			// InvalidCastException before any wrapper state exists.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.tencent.wework.api.IWWAPIEventHandler"));
			return handle;
		}
		protected override void Dispose (bool disposing)
		{
			// Checking for zero and resetting afterwards means a second Dispose does not delete
			// the same global reference twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IWWAPIEventHandlerInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that is valid only in the current JNI
			// frame. It is promoted to a global reference and then the local one is freed.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_handleResp_Lcom_tencent_wework_api_model_BaseMessage_;
		static Delegate GetHandleResp_Lcom_tencent_wework_api_model_BaseMessage_Handler ()
		{
			// The delegate is created on the first request and reused for every later
			// registration.
			if (cb_handleResp_Lcom_tencent_wework_api_model_BaseMessage_ == null)
				cb_handleResp_Lcom_tencent_wework_api_model_BaseMessage_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_HandleResp_Lcom_tencent_wework_api_model_BaseMessage_);
			return cb_handleResp_Lcom_tencent_wework_api_model_BaseMessage_;
		}

		static void n_HandleResp_Lcom_tencent_wework_api_model_BaseMessage_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Java passes raw handles here. DoNotTransfer treats them as borrowed, so the wrappers
			// do not take ownership of them before the call is dispatched to the managed
			// HandleResp.
			global::Com.Tencent.Wework.Api.IWWAPIEventHandler __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.IWWAPIEventHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Tencent.Wework.Api.Model.BaseMessage p0 = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.Model.BaseMessage> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.HandleResp (p0);
		}

		IntPtr id_handleResp_Lcom_tencent_wework_api_model_BaseMessage_;
		public unsafe void HandleResp (global::Com.Tencent.Wework.Api.Model.BaseMessage p0)
		{
			// The method ID is cached per wrapper instance and resolved against class_ref. Each
			// wrapper therefore does the lookup only on its first call.
			if (id_handleResp_Lcom_tencent_wework_api_model_BaseMessage_ == IntPtr.Zero)
				id_handleResp_Lcom_tencent_wework_api_model_BaseMessage_ = JNIEnv.GetMethodID (class_ref, "handleResp", "(Lcom/tencent/wework/api/model/BaseMessage;)V");
			JValue* __args = stackalloc JValue [1];
			// A null message is sent to Java as a null reference.
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_handleResp_Lcom_tencent_wework_api_model_BaseMessage_, __args);
		}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/tencent/wework/api/IWWAPIEventHandler", typeof (IWWAPIEventHandlerInvoker));
	}
}
