/*
 * Lets managed code hold and call any Java object that implements the IWWAPI interface, and lets
 * Java calls reach a managed IWWAPI implementation. The constructor checks the handle against the
 * interface class and keeps a global reference to the object's concrete class. Each outgoing
 * member looks up its jmethodID on that class by name and JNI signature on first use, caches it in
 * an instance field, packs the arguments into a stack JValue buffer and calls through JNIEnv.
 * Incoming calls arrive at static n_ methods, each reached through a delegate built once and kept
 * in a static field. These resolve the Java receiver and arguments to managed peers without taking
 * ownership and forward them to the matching interface member. Local references this class creates
 * for strings and lists are deleted after the call, while references returned by Java are handed
 * to the converting call to release.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Android.Runtime;

namespace Com.Tencent.Wework.Api {

	// This class provides the ability to create and invoke methods on arbitrary Java instances
	// of type "com.tencent.wework.api.IWWAPI", which can be very useful in certain scenarios.
	//     
	// eg. If subclassing a framework type to override a method currently missing a binding,
	//     you could dynamically create said framework type, get the missing jmethodID, and
	//     invoke said method. The invocation can have subtle differences from overriding
	//     the method, but is most useful in otherwise unreachable situations.
	[global::Android.Runtime.Register ("com/tencent/wework/api/IWWAPI", DoNotGenerateAcw=true)]
	internal class IWWAPIInvoker : Java.Lang.Object, IWWAPI {
#pragma warning disable 169
		/// <summary>
		/// Global reference to the runtime class of the wrapped object, set in the constructor and
		/// released in Dispose. Every jmethodID below is resolved against it, so calls bind to the
		/// concrete Java class rather than the interface. It is held per instance because two
		/// wrapped objects may belong to different classes.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Handle of the IWWAPI interface class itself, read from the shared _members table.
		/// Validate uses it for the instance-of test, whereas class_ref holds the concrete class of
		/// one particular object.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Hands the Java.Lang.Object base the member table registered under the interface's JNI
		/// name, which every invoker instance shares.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Gives the base the concrete class reference rather than the interface class, so the
		/// threshold class is the wrapped object's own class; it reads as zero once Dispose has
		/// run.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// The managed type recorded in _members, which is IWWAPIInvoker as passed when the table
		/// is built at the end of the class.
		/// </summary>
		protected override Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Returns a managed peer typed as IWWAPI for a JNI handle; transfer tells the runtime
		/// whether the peer takes over the given reference or leaves it with the caller.
		/// </summary>
		public static IWWAPI GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return Java.Lang.Object.GetObject<IWWAPI> (handle, transfer);
		}

		/// <summary>
		/// Runs inside the constructor's base initializer, so a handle whose object does not
		/// implement IWWAPI is rejected with InvalidCastException, naming the actual Java class,
		/// before any peer state exists. On success the same handle passes through unchanged.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.tencent.wework.api.IWWAPI"));
			return handle;
		}

		/// <summary>
		/// Frees the class reference before the base dispose. Zeroing it afterwards makes a second
		/// Dispose skip the delete instead of releasing the same global reference twice.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (class_ref);
			class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Validate runs first, then the base constructor adopts the handle according to transfer;
		/// only after that can Handle be read to find the object's class.
		/// </summary>
		public IWWAPIInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that is valid only in the current JNI
			// frame. It is promoted to a global reference so class_ref stays usable across later
			// calls and threads, and the local one is deleted at once so it does not occupy the
			// local reference table.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Delegate cache shared by all instances. Every cb_ field in this class follows the same
		/// pattern: null until its getter first runs, then reused.
		/// </summary>
		static Delegate cb_getInstalledApiAppTypes;
		/// <summary>
		/// Returns the delegate that routes Java calls of getInstalledApiAppTypes to
		/// n_GetInstalledApiAppTypes. The first call wraps the static method through
		/// JNINativeWrapper.CreateDelegate with the marshaling delegate type named in the cast, and
		/// later calls return the cached instance.
		/// </summary>
		static Delegate GetGetInstalledApiAppTypesHandler ()
		{
			if (cb_getInstalledApiAppTypes == null)
				cb_getInstalledApiAppTypes = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetInstalledApiAppTypes);
			return cb_getInstalledApiAppTypes;
		}

		/// <summary>
		/// Entry point for calls from Java. native__this is resolved to its managed IWWAPI peer
		/// with DoNotTransfer, so the reference stays with the caller; the ! adds no runtime check.
		/// The property's list becomes a new local Java list reference, which Java receives as the
		/// method's return value.
		/// </summary>
		static IntPtr n_GetInstalledApiAppTypes (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Tencent.Wework.Api.IWWAPI __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.IWWAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return global::Android.Runtime.JavaList<Com.Tencent.Wework.Api.WWAPIWWKApiAppType>.ToLocalJniHandle (__this.InstalledApiAppTypes);
		}

		/// <summary>
		/// Per-instance cache of the jmethodID; IntPtr.Zero means it has not been looked up yet.
		/// Each id_ field below works the same way.
		/// </summary>
		IntPtr id_getInstalledApiAppTypes;
		public unsafe global::System.Collections.Generic.IList<global::Com.Tencent.Wework.Api.WWAPIWWKApiAppType> InstalledApiAppTypes {
			get {
				// The first read resolves the ID on class_ref from the name and the signature for
				// no arguments returning java.util.List; later reads skip the lookup.
				if (id_getInstalledApiAppTypes == IntPtr.Zero)
					id_getInstalledApiAppTypes = JNIEnv.GetMethodID (class_ref, "getInstalledApiAppTypes", "()Ljava/util/List;");
				// CallObjectMethod yields a local reference. TransferLocalRef makes FromJniHandle
				// responsible for releasing it, so nothing here deletes it, and the result is
				// exposed as an IList of WWAPIWWKApiAppType.
				return global::Android.Runtime.JavaList<Com.Tencent.Wework.Api.WWAPIWWKApiAppType>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getInstalledApiAppTypes), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Static cache for the delegate behind the parameterless isSupportBufferMsgForward.
		/// </summary>
		static Delegate cb_isSupportBufferMsgForward;
		static Delegate GetIsSupportBufferMsgForwardHandler ()
		{
			if (cb_isSupportBufferMsgForward == null)
				cb_isSupportBufferMsgForward = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsSupportBufferMsgForward);
			return cb_isSupportBufferMsgForward;
		}

		/// <summary>
		/// Reads the peer's IsSupportBufferMsgForward property and returns it to Java as a boolean;
		/// no references are created, so none need deleting.
		/// </summary>
		static bool n_IsSupportBufferMsgForward (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Tencent.Wework.Api.IWWAPI __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.IWWAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsSupportBufferMsgForward;
		}

		IntPtr id_isSupportBufferMsgForward;
		public unsafe bool IsSupportBufferMsgForward {
			get {
				// The "()Z" signature selects the parameterless Java method. The overload taking a
				// WWAppType further down has its own ID field, because GetMethodID needs the exact
				// signature and yields a distinct ID for each.
				if (id_isSupportBufferMsgForward == IntPtr.Zero)
					id_isSupportBufferMsgForward = JNIEnv.GetMethodID (class_ref, "isSupportBufferMsgForward", "()Z");
				// No arguments, so no JValue buffer is needed; CallBooleanMethod matches the Z
				// return type.
				return JNIEnv.CallBooleanMethod (Handle, id_isSupportBufferMsgForward);
			}
		}

		/// <summary>
		/// Delegate cache for Java calls of the parameterless isSupportMultiMsgForward.
		/// </summary>
		static Delegate cb_isSupportMultiMsgForward;
		static Delegate GetIsSupportMultiMsgForwardHandler ()
		{
			if (cb_isSupportMultiMsgForward == null)
				cb_isSupportMultiMsgForward = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsSupportMultiMsgForward);
			return cb_isSupportMultiMsgForward;
		}

		/// <summary>
		/// Forwards the Java call to the peer's IsSupportMultiMsgForward property without
		/// converting anything.
		/// </summary>
		static bool n_IsSupportMultiMsgForward (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Tencent.Wework.Api.IWWAPI __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.IWWAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsSupportMultiMsgForward;
		}

		IntPtr id_isSupportMultiMsgForward;
		public unsafe bool IsSupportMultiMsgForward {
			get {
				// Looked up on class_ref rather than java_class_ref, so dispatch lands on the
				// wrapped object's own class. Holding the global class reference keeps the class
				// loaded, which keeps this cached ID valid.
				if (id_isSupportMultiMsgForward == IntPtr.Zero)
					id_isSupportMultiMsgForward = JNIEnv.GetMethodID (class_ref, "isSupportMultiMsgForward", "()Z");
				return JNIEnv.CallBooleanMethod (Handle, id_isSupportMultiMsgForward);
			}
		}

		/// <summary>
		/// Delegate cache for Java calls of the parameterless isWWAppInstalled.
		/// </summary>
		static Delegate cb_isWWAppInstalled;
		static Delegate GetIsWWAppInstalledHandler ()
		{
			if (cb_isWWAppInstalled == null)
				cb_isWWAppInstalled = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsWWAppInstalled);
			return cb_isWWAppInstalled;
		}

		/// <summary>
		/// Resolves the receiver and returns the peer's IsWWAppInstalled value to Java.
		/// </summary>
		static bool n_IsWWAppInstalled (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Tencent.Wework.Api.IWWAPI __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.IWWAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsWWAppInstalled;
		}

		IntPtr id_isWWAppInstalled;
		public unsafe bool IsWWAppInstalled {
			get {
				// The parameterless signature is resolved separately from the two one-argument
				// isWWAppInstalled overloads further down, each of which has its own ID field.
				if (id_isWWAppInstalled == IntPtr.Zero)
					id_isWWAppInstalled = JNIEnv.GetMethodID (class_ref, "isWWAppInstalled", "()Z");
				return JNIEnv.CallBooleanMethod (Handle, id_isWWAppInstalled);
			}
		}

		/// <summary>
		/// Delegate cache for Java calls of isWWAppSupportAPI.
		/// </summary>
		static Delegate cb_isWWAppSupportAPI;
		static Delegate GetIsWWAppSupportAPIHandler ()
		{
			if (cb_isWWAppSupportAPI == null)
				cb_isWWAppSupportAPI = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsWWAppSupportAPI);
			return cb_isWWAppSupportAPI;
		}

		/// <summary>
		/// Returns the peer's IsWWAppSupportAPI property as the Java boolean result.
		/// </summary>
		static bool n_IsWWAppSupportAPI (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Tencent.Wework.Api.IWWAPI __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.IWWAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsWWAppSupportAPI;
		}

		IntPtr id_isWWAppSupportAPI;
		public unsafe bool IsWWAppSupportAPI {
			get {
				// The ID is cached on first use and then reused by every later read of this
				// property on the same instance.
				if (id_isWWAppSupportAPI == IntPtr.Zero)
					id_isWWAppSupportAPI = JNIEnv.GetMethodID (class_ref, "isWWAppSupportAPI", "()Z");
				return JNIEnv.CallBooleanMethod (Handle, id_isWWAppSupportAPI);
			}
		}

		/// <summary>
		/// Delegate cache for Java calls of the parameterless getWWAppName.
		/// </summary>
		static Delegate cb_getWWAppName;
		static Delegate GetGetWWAppNameHandler ()
		{
			if (cb_getWWAppName == null)
				cb_getWWAppName = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetWWAppName);
			return cb_getWWAppName;
		}

		/// <summary>
		/// JNIEnv.NewString creates a new Java string as a local reference, and that reference is
		/// the value Java receives as the return.
		/// </summary>
		static IntPtr n_GetWWAppName (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Tencent.Wework.Api.IWWAPI __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.IWWAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.WWAppName);
		}

		IntPtr id_getWWAppName;
		public unsafe string WWAppName {
			get {
				// Same Java method name as the one-argument getWWAppName further down; only the
				// signature separates the two IDs.
				if (id_getWWAppName == IntPtr.Zero)
					id_getWWAppName = JNIEnv.GetMethodID (class_ref, "getWWAppName", "()Ljava/lang/String;");
				// GetString reads the returned java.lang.String into a managed string;
				// TransferLocalRef lets it release the local reference after reading.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getWWAppName), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Delegate cache for Java calls of getWWAppSupportAPI.
		/// </summary>
		static Delegate cb_getWWAppSupportAPI;
		static Delegate GetGetWWAppSupportAPIHandler ()
		{
			if (cb_getWWAppSupportAPI == null)
				cb_getWWAppSupportAPI = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetWWAppSupportAPI);
			return cb_getWWAppSupportAPI;
		}

		/// <summary>
		/// Returns the peer's WWAppSupportAPI as a Java int, passing the 32-bit value through
		/// unchanged.
		/// </summary>
		static int n_GetWWAppSupportAPI (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Tencent.Wework.Api.IWWAPI __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.IWWAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.WWAppSupportAPI;
		}

		IntPtr id_getWWAppSupportAPI;
		public unsafe int WWAppSupportAPI {
			get {
				if (id_getWWAppSupportAPI == IntPtr.Zero)
					id_getWWAppSupportAPI = JNIEnv.GetMethodID (class_ref, "getWWAppSupportAPI", "()I");
				return JNIEnv.CallIntMethod (Handle, id_getWWAppSupportAPI);
			}
		}

		/// <summary>
		/// Delegate cache for Java calls of detach.
		/// </summary>
		static Delegate cb_detach;
		static Delegate GetDetachHandler ()
		{
			if (cb_detach == null)
				cb_detach = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Detach);
			return cb_detach;
		}

		/// <summary>
		/// Void entry point: resolves the peer and calls Detach, and nothing flows back to Java.
		/// </summary>
		static void n_Detach (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Tencent.Wework.Api.IWWAPI __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.IWWAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Detach ();
		}

		IntPtr id_detach;
		/// <summary>
		/// Invokes detach() on the wrapped object. This wrapper keeps its own handle and class_ref
		/// afterwards; only Dispose releases those.
		/// </summary>
		public unsafe void Detach ()
		{
			if (id_detach == IntPtr.Zero)
				id_detach = JNIEnv.GetMethodID (class_ref, "detach", "()V");
			JNIEnv.CallVoidMethod  (Handle, id_detach);
		}

		/// <summary>
		/// Delegate cache for Java calls of getOpenData with a list and a callback.
		/// </summary>
		static Delegate cb_getOpenData_Ljava_util_List_Lcom_tencent_wework_api_Callbacks_GetOpenDataCallBack_;
		static Delegate GetGetOpenData_Ljava_util_List_Lcom_tencent_wework_api_Callbacks_GetOpenDataCallBack_Handler ()
		{
			if (cb_getOpenData_Ljava_util_List_Lcom_tencent_wework_api_Callbacks_GetOpenDataCallBack_ == null)
				cb_getOpenData_Ljava_util_List_Lcom_tencent_wework_api_Callbacks_GetOpenDataCallBack_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_GetOpenData_Ljava_util_List_Lcom_tencent_wework_api_Callbacks_GetOpenDataCallBack_);
			return cb_getOpenData_Ljava_util_List_Lcom_tencent_wework_api_Callbacks_GetOpenDataCallBack_;
		}

		/// <summary>
		/// Wraps the incoming java.util.List as an IList of OpenData and the callback as an
		/// IGetOpenDataCallBack, both with DoNotTransfer because the argument references belong to
		/// the Java caller. It then forwards them in the same order.
		/// </summary>
		static void n_GetOpenData_Ljava_util_List_Lcom_tencent_wework_api_Callbacks_GetOpenDataCallBack_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Tencent.Wework.Api.IWWAPI __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.IWWAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::System.Collections.Generic.IList<Com.Tencent.Wework.Api.Model.OpenData>? p0 = global::Android.Runtime.JavaList<Com.Tencent.Wework.Api.Model.OpenData>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Tencent.Wework.Api.Callbacks.IGetOpenDataCallBack? p1 = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.Callbacks.IGetOpenDataCallBack> (native_p1, JniHandleOwnership.DoNotTransfer)!;
			__this.GetOpenData (p0, p1);
		}

		IntPtr id_getOpenData_Ljava_util_List_Lcom_tencent_wework_api_Callbacks_GetOpenDataCallBack_;
		/// <summary>
		/// p0 is turned into a new local list reference, while p1 passes its existing Handle, or
		/// IntPtr.Zero for null, which JNI treats as a null object.
		/// </summary>
		public unsafe void GetOpenData (global::System.Collections.Generic.IList<global::Com.Tencent.Wework.Api.Model.OpenData>? p0, global::Com.Tencent.Wework.Api.Callbacks.IGetOpenDataCallBack? p1)
		{
			if (id_getOpenData_Ljava_util_List_Lcom_tencent_wework_api_Callbacks_GetOpenDataCallBack_ == IntPtr.Zero)
				id_getOpenData_Ljava_util_List_Lcom_tencent_wework_api_Callbacks_GetOpenDataCallBack_ = JNIEnv.GetMethodID (class_ref, "getOpenData", "(Ljava/util/List;Lcom/tencent/wework/api/Callbacks$GetOpenDataCallBack;)V");
			// ToLocalJniHandle produces a fresh local reference that this method owns and must
			// delete itself.
			IntPtr native_p0 = global::Android.Runtime.JavaList<global::Com.Tencent.Wework.Api.Model.OpenData>.ToLocalJniHandle (p0);
			// Two-slot buffer on the stack; the slot order must follow the JNI signature, list
			// first and callback second.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			JNIEnv.CallVoidMethod (Handle, id_getOpenData_Ljava_util_List_Lcom_tencent_wework_api_Callbacks_GetOpenDataCallBack_, __args);
			// Released only after CallVoidMethod returns, because Java reads the argument during
			// the call.
			JNIEnv.DeleteLocalRef (native_p0);
		}

		/// <summary>
		/// Delegate cache for Java calls of getWWAppName taking a WWAppType.
		/// </summary>
		static Delegate cb_getWWAppName_Lcom_tencent_wework_api_IWWAPI_WWAppType_;
		static Delegate GetGetWWAppName_Lcom_tencent_wework_api_IWWAPI_WWAppType_Handler ()
		{
			if (cb_getWWAppName_Lcom_tencent_wework_api_IWWAPI_WWAppType_ == null)
				cb_getWWAppName_Lcom_tencent_wework_api_IWWAPI_WWAppType_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetWWAppName_Lcom_tencent_wework_api_IWWAPI_WWAppType_);
			return cb_getWWAppName_Lcom_tencent_wework_api_IWWAPI_WWAppType_;
		}

		/// <summary>
		/// Resolves the WWAPIWWAppType argument to its managed peer and returns the peer's answer
		/// as a new local Java string.
		/// </summary>
		static IntPtr n_GetWWAppName_Lcom_tencent_wework_api_IWWAPI_WWAppType_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Tencent.Wework.Api.IWWAPI __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.IWWAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Tencent.Wework.Api.WWAPIWWAppType? p0 = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.WWAPIWWAppType> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			IntPtr __ret = JNIEnv.NewString (__this.GetWWAppName (p0));
			return __ret;
		}

		IntPtr id_getWWAppName_Lcom_tencent_wework_api_IWWAPI_WWAppType_;
		/// <summary>
		/// Exposed as a method, unlike the parameterless WWAppName property. The one
		/// IWWAPI$WWAppType parameter in the signature picks this Java overload.
		/// </summary>
		public unsafe string GetWWAppName (global::Com.Tencent.Wework.Api.WWAPIWWAppType? p0)
		{
			if (id_getWWAppName_Lcom_tencent_wework_api_IWWAPI_WWAppType_ == IntPtr.Zero)
				id_getWWAppName_Lcom_tencent_wework_api_IWWAPI_WWAppType_ = JNIEnv.GetMethodID (class_ref, "getWWAppName", "(Lcom/tencent/wework/api/IWWAPI$WWAppType;)Ljava/lang/String;");
			JValue* __args = stackalloc JValue [1];
			// A null p0 becomes IntPtr.Zero, so Java receives null as the app type.
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// The string result arrives as a local reference that GetString takes over and
			// releases.
			var __rm = JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getWWAppName_Lcom_tencent_wework_api_IWWAPI_WWAppType_, __args), JniHandleOwnership.TransferLocalRef);
			return __rm;
		}

		/// <summary>
		/// Delegate cache for Java calls of handleIntent.
		/// </summary>
		static Delegate cb_handleIntent_Landroid_content_Intent_Lcom_tencent_wework_api_IWWAPIEventHandler_;
		static Delegate GetHandleIntent_Landroid_content_Intent_Lcom_tencent_wework_api_IWWAPIEventHandler_Handler ()
		{
			if (cb_handleIntent_Landroid_content_Intent_Lcom_tencent_wework_api_IWWAPIEventHandler_ == null)
				cb_handleIntent_Landroid_content_Intent_Lcom_tencent_wework_api_IWWAPIEventHandler_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_Z) n_HandleIntent_Landroid_content_Intent_Lcom_tencent_wework_api_IWWAPIEventHandler_);
			return cb_handleIntent_Landroid_content_Intent_Lcom_tencent_wework_api_IWWAPIEventHandler_;
		}

		/// <summary>
		/// Receives an Android Intent and an event handler from Java, resolves both to peers
		/// without taking ownership, and returns the managed HandleIntent result as the Java
		/// boolean.
		/// </summary>
		static bool n_HandleIntent_Landroid_content_Intent_Lcom_tencent_wework_api_IWWAPIEventHandler_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Tencent.Wework.Api.IWWAPI __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.IWWAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Content.Intent? p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Intent> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Tencent.Wework.Api.IWWAPIEventHandler? p1 = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.IWWAPIEventHandler> (native_p1, JniHandleOwnership.DoNotTransfer)!;
			bool __ret = __this.HandleIntent (p0, p1);
			return __ret;
		}

		IntPtr id_handleIntent_Landroid_content_Intent_Lcom_tencent_wework_api_IWWAPIEventHandler_;
		public unsafe bool HandleIntent (global::Android.Content.Intent? p0, global::Com.Tencent.Wework.Api.IWWAPIEventHandler? p1)
		{
			if (id_handleIntent_Landroid_content_Intent_Lcom_tencent_wework_api_IWWAPIEventHandler_ == IntPtr.Zero)
				id_handleIntent_Landroid_content_Intent_Lcom_tencent_wework_api_IWWAPIEventHandler_ = JNIEnv.GetMethodID (class_ref, "handleIntent", "(Landroid/content/Intent;Lcom/tencent/wework/api/IWWAPIEventHandler;)Z");
			// Both arguments are already Java objects, so their own Handle values go straight into
			// the buffer. Nothing new is created, so nothing is deleted afterwards.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			var __rm = JNIEnv.CallBooleanMethod (Handle, id_handleIntent_Landroid_content_Intent_Lcom_tencent_wework_api_IWWAPIEventHandler_, __args);
			return __rm;
		}

		/// <summary>
		/// Delegate cache for Java calls of initOpenData.
		/// </summary>
		static Delegate cb_initOpenData_Lcom_tencent_wework_api_Callbacks_InitOpenDataCallBack_;
		static Delegate GetInitOpenData_Lcom_tencent_wework_api_Callbacks_InitOpenDataCallBack_Handler ()
		{
			if (cb_initOpenData_Lcom_tencent_wework_api_Callbacks_InitOpenDataCallBack_ == null)
				cb_initOpenData_Lcom_tencent_wework_api_Callbacks_InitOpenDataCallBack_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_InitOpenData_Lcom_tencent_wework_api_Callbacks_InitOpenDataCallBack_);
			return cb_initOpenData_Lcom_tencent_wework_api_Callbacks_InitOpenDataCallBack_;
		}

		/// <summary>
		/// Resolves the callback argument to an IInitOpenDataCallBack peer and forwards it; any
		/// reply then depends on the implementation calling that callback.
		/// </summary>
		static void n_InitOpenData_Lcom_tencent_wework_api_Callbacks_InitOpenDataCallBack_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Tencent.Wework.Api.IWWAPI __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.IWWAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Tencent.Wework.Api.Callbacks.IInitOpenDataCallBack? p0 = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.Callbacks.IInitOpenDataCallBack> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.InitOpenData (p0);
		}

		IntPtr id_initOpenData_Lcom_tencent_wework_api_Callbacks_InitOpenDataCallBack_;
		/// <summary>
		/// The callback's Handle is passed as is, or IntPtr.Zero for null. This method keeps no
		/// reference to it after the call.
		/// </summary>
		public unsafe void InitOpenData (global::Com.Tencent.Wework.Api.Callbacks.IInitOpenDataCallBack? p0)
		{
			if (id_initOpenData_Lcom_tencent_wework_api_Callbacks_InitOpenDataCallBack_ == IntPtr.Zero)
				id_initOpenData_Lcom_tencent_wework_api_Callbacks_InitOpenDataCallBack_ = JNIEnv.GetMethodID (class_ref, "initOpenData", "(Lcom/tencent/wework/api/Callbacks$InitOpenDataCallBack;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod (Handle, id_initOpenData_Lcom_tencent_wework_api_Callbacks_InitOpenDataCallBack_, __args);
		}

		/// <summary>
		/// The field and getter names keep the Java name isSupportBufferMsgForward plus the
		/// WWAppType suffix, while the n_ method and the C# member carry the Invoke prefix.
		/// </summary>
		static Delegate cb_isSupportBufferMsgForward_Lcom_tencent_wework_api_IWWAPI_WWAppType_;
		static Delegate GetInvokeIsSupportBufferMsgForward_Lcom_tencent_wework_api_IWWAPI_WWAppType_Handler ()
		{
			if (cb_isSupportBufferMsgForward_Lcom_tencent_wework_api_IWWAPI_WWAppType_ == null)
				cb_isSupportBufferMsgForward_Lcom_tencent_wework_api_IWWAPI_WWAppType_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_InvokeIsSupportBufferMsgForward_Lcom_tencent_wework_api_IWWAPI_WWAppType_);
			return cb_isSupportBufferMsgForward_Lcom_tencent_wework_api_IWWAPI_WWAppType_;
		}

		/// <summary>
		/// Forwards the Java one-argument call to InvokeIsSupportBufferMsgForward after resolving
		/// the app type peer.
		/// </summary>
		static bool n_InvokeIsSupportBufferMsgForward_Lcom_tencent_wework_api_IWWAPI_WWAppType_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Tencent.Wework.Api.IWWAPI __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.IWWAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Tencent.Wework.Api.WWAPIWWAppType? p0 = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.WWAPIWWAppType> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			bool __ret = __this.InvokeIsSupportBufferMsgForward (p0);
			return __ret;
		}

		IntPtr id_isSupportBufferMsgForward_Lcom_tencent_wework_api_IWWAPI_WWAppType_;
		/// <summary>
		/// Named with the Invoke prefix because a C# class cannot give a method the same name as
		/// the IsSupportBufferMsgForward property. The Java call is still
		/// isSupportBufferMsgForward, picked by the one-argument signature.
		/// </summary>
		public unsafe bool InvokeIsSupportBufferMsgForward (global::Com.Tencent.Wework.Api.WWAPIWWAppType? p0)
		{
			if (id_isSupportBufferMsgForward_Lcom_tencent_wework_api_IWWAPI_WWAppType_ == IntPtr.Zero)
				id_isSupportBufferMsgForward_Lcom_tencent_wework_api_IWWAPI_WWAppType_ = JNIEnv.GetMethodID (class_ref, "isSupportBufferMsgForward", "(Lcom/tencent/wework/api/IWWAPI$WWAppType;)Z");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			var __rm = JNIEnv.CallBooleanMethod  (Handle, id_isSupportBufferMsgForward_Lcom_tencent_wework_api_IWWAPI_WWAppType_, __args);
			return __rm;
		}

		/// <summary>
		/// Delegate cache for the one-argument isSupportMultiMsgForward.
		/// </summary>
		static Delegate cb_isSupportMultiMsgForward_Lcom_tencent_wework_api_IWWAPI_WWAppType_;
		static Delegate GetInvokeIsSupportMultiMsgForward_Lcom_tencent_wework_api_IWWAPI_WWAppType_Handler ()
		{
			if (cb_isSupportMultiMsgForward_Lcom_tencent_wework_api_IWWAPI_WWAppType_ == null)
				cb_isSupportMultiMsgForward_Lcom_tencent_wework_api_IWWAPI_WWAppType_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_InvokeIsSupportMultiMsgForward_Lcom_tencent_wework_api_IWWAPI_WWAppType_);
			return cb_isSupportMultiMsgForward_Lcom_tencent_wework_api_IWWAPI_WWAppType_;
		}

		/// <summary>
		/// Resolves the WWAppType argument and forwards it to InvokeIsSupportMultiMsgForward.
		/// </summary>
		static bool n_InvokeIsSupportMultiMsgForward_Lcom_tencent_wework_api_IWWAPI_WWAppType_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Tencent.Wework.Api.IWWAPI __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.IWWAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Tencent.Wework.Api.WWAPIWWAppType? p0 = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.WWAPIWWAppType> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			bool __ret = __this.InvokeIsSupportMultiMsgForward (p0);
			return __ret;
		}

		IntPtr id_isSupportMultiMsgForward_Lcom_tencent_wework_api_IWWAPI_WWAppType_;
		/// <summary>
		/// Same naming rule as InvokeIsSupportBufferMsgForward: the C# prefix avoids clashing with
		/// the IsSupportMultiMsgForward property, while the Java name and signature stay
		/// unprefixed.
		/// </summary>
		public unsafe bool InvokeIsSupportMultiMsgForward (global::Com.Tencent.Wework.Api.WWAPIWWAppType? p0)
		{
			if (id_isSupportMultiMsgForward_Lcom_tencent_wework_api_IWWAPI_WWAppType_ == IntPtr.Zero)
				id_isSupportMultiMsgForward_Lcom_tencent_wework_api_IWWAPI_WWAppType_ = JNIEnv.GetMethodID (class_ref, "isSupportMultiMsgForward", "(Lcom/tencent/wework/api/IWWAPI$WWAppType;)Z");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			var __rm = JNIEnv.CallBooleanMethod  (Handle, id_isSupportMultiMsgForward_Lcom_tencent_wework_api_IWWAPI_WWAppType_, __args);
			return __rm;
		}

		/// <summary>
		/// Delegate cache for isWWAppInstalled taking a WWAppType.
		/// </summary>
		static Delegate cb_isWWAppInstalled_Lcom_tencent_wework_api_IWWAPI_WWAppType_;
		static Delegate GetInvokeIsWWAppInstalled_Lcom_tencent_wework_api_IWWAPI_WWAppType_Handler ()
		{
			if (cb_isWWAppInstalled_Lcom_tencent_wework_api_IWWAPI_WWAppType_ == null)
				cb_isWWAppInstalled_Lcom_tencent_wework_api_IWWAPI_WWAppType_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_InvokeIsWWAppInstalled_Lcom_tencent_wework_api_IWWAPI_WWAppType_);
			return cb_isWWAppInstalled_Lcom_tencent_wework_api_IWWAPI_WWAppType_;
		}

		/// <summary>
		/// Resolves the argument as WWAPIWWAppType, so the call reaches the matching C# overload of
		/// InvokeIsWWAppInstalled.
		/// </summary>
		static bool n_InvokeIsWWAppInstalled_Lcom_tencent_wework_api_IWWAPI_WWAppType_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Tencent.Wework.Api.IWWAPI __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.IWWAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Tencent.Wework.Api.WWAPIWWAppType? p0 = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.WWAPIWWAppType> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			bool __ret = __this.InvokeIsWWAppInstalled (p0);
			return __ret;
		}

		IntPtr id_isWWAppInstalled_Lcom_tencent_wework_api_IWWAPI_WWAppType_;
		/// <summary>
		/// One of two C# overloads with this name, and both call Java isWWAppInstalled. C# overload
		/// resolution on the argument's type chooses which cached ID and signature apply.
		/// </summary>
		public unsafe bool InvokeIsWWAppInstalled (global::Com.Tencent.Wework.Api.WWAPIWWAppType? p0)
		{
			if (id_isWWAppInstalled_Lcom_tencent_wework_api_IWWAPI_WWAppType_ == IntPtr.Zero)
				id_isWWAppInstalled_Lcom_tencent_wework_api_IWWAPI_WWAppType_ = JNIEnv.GetMethodID (class_ref, "isWWAppInstalled", "(Lcom/tencent/wework/api/IWWAPI$WWAppType;)Z");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			var __rm = JNIEnv.CallBooleanMethod  (Handle, id_isWWAppInstalled_Lcom_tencent_wework_api_IWWAPI_WWAppType_, __args);
			return __rm;
		}

		/// <summary>
		/// Delegate cache for isWWAppInstalled taking a WWKApiAppType.
		/// </summary>
		static Delegate cb_isWWAppInstalled_Lcom_tencent_wework_api_IWWAPI_WWKApiAppType_;
		static Delegate GetInvokeIsWWAppInstalled_Lcom_tencent_wework_api_IWWAPI_WWKApiAppType_Handler ()
		{
			if (cb_isWWAppInstalled_Lcom_tencent_wework_api_IWWAPI_WWKApiAppType_ == null)
				cb_isWWAppInstalled_Lcom_tencent_wework_api_IWWAPI_WWKApiAppType_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_InvokeIsWWAppInstalled_Lcom_tencent_wework_api_IWWAPI_WWKApiAppType_);
			return cb_isWWAppInstalled_Lcom_tencent_wework_api_IWWAPI_WWKApiAppType_;
		}

		/// <summary>
		/// Differs from the WWAppType handler only in resolving the argument as WWAPIWWKApiAppType,
		/// which selects the other C# overload.
		/// </summary>
		static bool n_InvokeIsWWAppInstalled_Lcom_tencent_wework_api_IWWAPI_WWKApiAppType_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Tencent.Wework.Api.IWWAPI __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.IWWAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Tencent.Wework.Api.WWAPIWWKApiAppType? p0 = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.WWAPIWWKApiAppType> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			bool __ret = __this.InvokeIsWWAppInstalled (p0);
			return __ret;
		}

		IntPtr id_isWWAppInstalled_Lcom_tencent_wework_api_IWWAPI_WWKApiAppType_;
		/// <summary>
		/// Takes IWWAPI$WWKApiAppType in the signature. The compile-time argument type decides
		/// which overload runs: a null typed as WWAPIWWKApiAppType? reaches this method and is
		/// passed to Java as null.
		/// </summary>
		public unsafe bool InvokeIsWWAppInstalled (global::Com.Tencent.Wework.Api.WWAPIWWKApiAppType? p0)
		{
			if (id_isWWAppInstalled_Lcom_tencent_wework_api_IWWAPI_WWKApiAppType_ == IntPtr.Zero)
				id_isWWAppInstalled_Lcom_tencent_wework_api_IWWAPI_WWKApiAppType_ = JNIEnv.GetMethodID (class_ref, "isWWAppInstalled", "(Lcom/tencent/wework/api/IWWAPI$WWKApiAppType;)Z");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			var __rm = JNIEnv.CallBooleanMethod  (Handle, id_isWWAppInstalled_Lcom_tencent_wework_api_IWWAPI_WWKApiAppType_, __args);
			return __rm;
		}

		/// <summary>
		/// Delegate cache for Java calls of openWWApp.
		/// </summary>
		static Delegate cb_openWWApp;
		static Delegate GetOpenWWAppHandler ()
		{
			if (cb_openWWApp == null)
				cb_openWWApp = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_OpenWWApp);
			return cb_openWWApp;
		}

		/// <summary>
		/// Resolves the receiver and returns the peer's OpenWWApp result as the Java boolean.
		/// </summary>
		static bool n_OpenWWApp (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Tencent.Wework.Api.IWWAPI __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.IWWAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.OpenWWApp ();
		}

		IntPtr id_openWWApp;
		/// <summary>
		/// Calls openWWApp() on the wrapped object and returns its boolean unchanged.
		/// </summary>
		public unsafe bool OpenWWApp ()
		{
			if (id_openWWApp == IntPtr.Zero)
				id_openWWApp = JNIEnv.GetMethodID (class_ref, "openWWApp", "()Z");
			return JNIEnv.CallBooleanMethod  (Handle, id_openWWApp);
		}

		/// <summary>
		/// Delegate cache for Java calls of registerApp.
		/// </summary>
		static Delegate cb_registerApp_Ljava_lang_String_;
		static Delegate GetRegisterApp_Ljava_lang_String_Handler ()
		{
			if (cb_registerApp_Ljava_lang_String_ == null)
				cb_registerApp_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_RegisterApp_Ljava_lang_String_);
			return cb_registerApp_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts the Java string to a managed one with DoNotTransfer, leaving the reference with
		/// Java, and returns the managed RegisterApp result.
		/// </summary>
		static bool n_RegisterApp_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Tencent.Wework.Api.IWWAPI __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.IWWAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.RegisterApp (p0);
			return __ret;
		}

		IntPtr id_registerApp_Ljava_lang_String_;
		public unsafe bool RegisterApp (string? p0)
		{
			if (id_registerApp_Ljava_lang_String_ == IntPtr.Zero)
				id_registerApp_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "registerApp", "(Ljava/lang/String;)Z");
			// The managed string becomes a new local java.lang.String for the duration of the
			// call.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			var __rm = JNIEnv.CallBooleanMethod  (Handle, id_registerApp_Ljava_lang_String_, __args);
			// Deleted after the call so that repeated calls within one native frame do not pile up
			// local references; the result was already captured in __rm.
			JNIEnv.DeleteLocalRef (native_p0);
			return __rm;
		}

		/// <summary>
		/// Delegate cache for the one-argument sendMessage. Five Java sendMessage signatures map to
		/// five C# SendMessage overloads, each with its own cb_ and id_ field.
		/// </summary>
		static Delegate cb_sendMessage_Lcom_tencent_wework_api_model_BaseMessage_;
		static Delegate GetSendMessage_Lcom_tencent_wework_api_model_BaseMessage_Handler ()
		{
			if (cb_sendMessage_Lcom_tencent_wework_api_model_BaseMessage_ == null)
				cb_sendMessage_Lcom_tencent_wework_api_model_BaseMessage_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_SendMessage_Lcom_tencent_wework_api_model_BaseMessage_);
			return cb_sendMessage_Lcom_tencent_wework_api_model_BaseMessage_;
		}

		/// <summary>
		/// Resolves the BaseMessage argument to its peer and forwards it to the one-argument
		/// SendMessage.
		/// </summary>
		static bool n_SendMessage_Lcom_tencent_wework_api_model_BaseMessage_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Tencent.Wework.Api.IWWAPI __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.IWWAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Tencent.Wework.Api.Model.BaseMessage? p0 = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.Model.BaseMessage> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			bool __ret = __this.SendMessage (p0);
			return __ret;
		}

		IntPtr id_sendMessage_Lcom_tencent_wework_api_model_BaseMessage_;
		public unsafe bool SendMessage (global::Com.Tencent.Wework.Api.Model.BaseMessage? p0)
		{
			// Each overload resolves its own ID, because every distinct signature of sendMessage
			// is a distinct jmethodID on class_ref.
			if (id_sendMessage_Lcom_tencent_wework_api_model_BaseMessage_ == IntPtr.Zero)
				id_sendMessage_Lcom_tencent_wework_api_model_BaseMessage_ = JNIEnv.GetMethodID (class_ref, "sendMessage", "(Lcom/tencent/wework/api/model/BaseMessage;)Z");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			var __rm = JNIEnv.CallBooleanMethod  (Handle, id_sendMessage_Lcom_tencent_wework_api_model_BaseMessage_, __args);
			return __rm;
		}

		static Delegate cb_sendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPI_WWAppType_;
		static Delegate GetSendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPI_WWAppType_Handler ()
		{
			if (cb_sendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPI_WWAppType_ == null)
				cb_sendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPI_WWAppType_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_Z) n_SendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPI_WWAppType_);
			return cb_sendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPI_WWAppType_;
		}

		/// <summary>
		/// Resolves a message and a WWAppType and forwards both to the matching two-argument
		/// SendMessage overload.
		/// </summary>
		static bool n_SendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPI_WWAppType_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Tencent.Wework.Api.IWWAPI __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.IWWAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Tencent.Wework.Api.Model.BaseMessage? p0 = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.Model.BaseMessage> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Tencent.Wework.Api.WWAPIWWAppType? p1 = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.WWAPIWWAppType> (native_p1, JniHandleOwnership.DoNotTransfer)!;
			bool __ret = __this.SendMessage (p0, p1);
			return __ret;
		}

		IntPtr id_sendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPI_WWAppType_;
		public unsafe bool SendMessage (global::Com.Tencent.Wework.Api.Model.BaseMessage? p0, global::Com.Tencent.Wework.Api.WWAPIWWAppType? p1)
		{
			// Signature pairs BaseMessage with IWWAPI$WWAppType; a call whose second argument is
			// typed WWAPIWWAppType? lands here.
			if (id_sendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPI_WWAppType_ == IntPtr.Zero)
				id_sendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPI_WWAppType_ = JNIEnv.GetMethodID (class_ref, "sendMessage", "(Lcom/tencent/wework/api/model/BaseMessage;Lcom/tencent/wework/api/IWWAPI$WWAppType;)Z");
			// Buffer slots follow the signature order: message in slot 0, app type in slot 1.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			var __rm = JNIEnv.CallBooleanMethod  (Handle, id_sendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPI_WWAppType_, __args);
			return __rm;
		}

		static Delegate cb_sendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPI_WWAppType_Lcom_tencent_wework_api_IWWAPIEventHandler_;
		static Delegate GetSendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPI_WWAppType_Lcom_tencent_wework_api_IWWAPIEventHandler_Handler ()
		{
			if (cb_sendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPI_WWAppType_Lcom_tencent_wework_api_IWWAPIEventHandler_ == null)
				cb_sendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPI_WWAppType_Lcom_tencent_wework_api_IWWAPIEventHandler_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_Z) n_SendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPI_WWAppType_Lcom_tencent_wework_api_IWWAPIEventHandler_);
			return cb_sendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPI_WWAppType_Lcom_tencent_wework_api_IWWAPIEventHandler_;
		}

		/// <summary>
		/// Three-argument variant: message, WWAppType and event handler are each resolved without
		/// taking ownership and passed in order.
		/// </summary>
		static bool n_SendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPI_WWAppType_Lcom_tencent_wework_api_IWWAPIEventHandler_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::Com.Tencent.Wework.Api.IWWAPI __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.IWWAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Tencent.Wework.Api.Model.BaseMessage? p0 = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.Model.BaseMessage> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Tencent.Wework.Api.WWAPIWWAppType? p1 = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.WWAPIWWAppType> (native_p1, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Tencent.Wework.Api.IWWAPIEventHandler? p2 = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.IWWAPIEventHandler> (native_p2, JniHandleOwnership.DoNotTransfer)!;
			bool __ret = __this.SendMessage (p0, p1, p2);
			return __ret;
		}

		IntPtr id_sendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPI_WWAppType_Lcom_tencent_wework_api_IWWAPIEventHandler_;
		public unsafe bool SendMessage (global::Com.Tencent.Wework.Api.Model.BaseMessage? p0, global::Com.Tencent.Wework.Api.WWAPIWWAppType? p1, global::Com.Tencent.Wework.Api.IWWAPIEventHandler? p2)
		{
			// Signature adds IWWAPIEventHandler as the third parameter. All three arguments pass
			// their existing handles, so no reference needs deleting.
			if (id_sendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPI_WWAppType_Lcom_tencent_wework_api_IWWAPIEventHandler_ == IntPtr.Zero)
				id_sendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPI_WWAppType_Lcom_tencent_wework_api_IWWAPIEventHandler_ = JNIEnv.GetMethodID (class_ref, "sendMessage", "(Lcom/tencent/wework/api/model/BaseMessage;Lcom/tencent/wework/api/IWWAPI$WWAppType;Lcom/tencent/wework/api/IWWAPIEventHandler;)Z");
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			__args [2] = new JValue (p2 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
			var __rm = JNIEnv.CallBooleanMethod  (Handle, id_sendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPI_WWAppType_Lcom_tencent_wework_api_IWWAPIEventHandler_, __args);
			return __rm;
		}

		static Delegate cb_sendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPI_WWKApiAppType_;
		static Delegate GetSendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPI_WWKApiAppType_Handler ()
		{
			if (cb_sendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPI_WWKApiAppType_ == null)
				cb_sendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPI_WWKApiAppType_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_Z) n_SendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPI_WWKApiAppType_);
			return cb_sendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPI_WWKApiAppType_;
		}

		/// <summary>
		/// Same as the WWAppType pair handler, except the second argument is resolved as
		/// WWAPIWWKApiAppType.
		/// </summary>
		static bool n_SendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPI_WWKApiAppType_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Tencent.Wework.Api.IWWAPI __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.IWWAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Tencent.Wework.Api.Model.BaseMessage? p0 = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.Model.BaseMessage> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Tencent.Wework.Api.WWAPIWWKApiAppType? p1 = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.WWAPIWWKApiAppType> (native_p1, JniHandleOwnership.DoNotTransfer)!;
			bool __ret = __this.SendMessage (p0, p1);
			return __ret;
		}

		IntPtr id_sendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPI_WWKApiAppType_;
		public unsafe bool SendMessage (global::Com.Tencent.Wework.Api.Model.BaseMessage? p0, global::Com.Tencent.Wework.Api.WWAPIWWKApiAppType? p1)
		{
			// Chosen when the second argument's compile-time type is WWAPIWWKApiAppType?. For
			// example, SendMessage(msg, kType) with kType of that type calls Java
			// sendMessage(BaseMessage, IWWAPI$WWKApiAppType).
			if (id_sendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPI_WWKApiAppType_ == IntPtr.Zero)
				id_sendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPI_WWKApiAppType_ = JNIEnv.GetMethodID (class_ref, "sendMessage", "(Lcom/tencent/wework/api/model/BaseMessage;Lcom/tencent/wework/api/IWWAPI$WWKApiAppType;)Z");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			var __rm = JNIEnv.CallBooleanMethod  (Handle, id_sendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPI_WWKApiAppType_, __args);
			return __rm;
		}

		static Delegate cb_sendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPI_WWKApiAppType_Lcom_tencent_wework_api_IWWAPIEventHandler_;
		static Delegate GetSendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPI_WWKApiAppType_Lcom_tencent_wework_api_IWWAPIEventHandler_Handler ()
		{
			if (cb_sendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPI_WWKApiAppType_Lcom_tencent_wework_api_IWWAPIEventHandler_ == null)
				cb_sendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPI_WWKApiAppType_Lcom_tencent_wework_api_IWWAPIEventHandler_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_Z) n_SendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPI_WWKApiAppType_Lcom_tencent_wework_api_IWWAPIEventHandler_);
			return cb_sendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPI_WWKApiAppType_Lcom_tencent_wework_api_IWWAPIEventHandler_;
		}

		/// <summary>
		/// Three-argument handler for the WWKApiAppType variant, forwarding message, app type and
		/// handler in order.
		/// </summary>
		static bool n_SendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPI_WWKApiAppType_Lcom_tencent_wework_api_IWWAPIEventHandler_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::Com.Tencent.Wework.Api.IWWAPI __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.IWWAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Tencent.Wework.Api.Model.BaseMessage? p0 = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.Model.BaseMessage> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Tencent.Wework.Api.WWAPIWWKApiAppType? p1 = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.WWAPIWWKApiAppType> (native_p1, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Tencent.Wework.Api.IWWAPIEventHandler? p2 = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.IWWAPIEventHandler> (native_p2, JniHandleOwnership.DoNotTransfer)!;
			bool __ret = __this.SendMessage (p0, p1, p2);
			return __ret;
		}

		IntPtr id_sendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPI_WWKApiAppType_Lcom_tencent_wework_api_IWWAPIEventHandler_;
		public unsafe bool SendMessage (global::Com.Tencent.Wework.Api.Model.BaseMessage? p0, global::Com.Tencent.Wework.Api.WWAPIWWKApiAppType? p1, global::Com.Tencent.Wework.Api.IWWAPIEventHandler? p2)
		{
			// Mirrors the WWAppType three-argument overload; only the second parameter's JNI type
			// in the signature differs, and therefore so does the cached ID.
			if (id_sendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPI_WWKApiAppType_Lcom_tencent_wework_api_IWWAPIEventHandler_ == IntPtr.Zero)
				id_sendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPI_WWKApiAppType_Lcom_tencent_wework_api_IWWAPIEventHandler_ = JNIEnv.GetMethodID (class_ref, "sendMessage", "(Lcom/tencent/wework/api/model/BaseMessage;Lcom/tencent/wework/api/IWWAPI$WWKApiAppType;Lcom/tencent/wework/api/IWWAPIEventHandler;)Z");
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			__args [2] = new JValue (p2 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
			var __rm = JNIEnv.CallBooleanMethod  (Handle, id_sendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPI_WWKApiAppType_Lcom_tencent_wework_api_IWWAPIEventHandler_, __args);
			return __rm;
		}

		static Delegate cb_sendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPIEventHandler_;
		static Delegate GetSendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPIEventHandler_Handler ()
		{
			if (cb_sendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPIEventHandler_ == null)
				cb_sendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPIEventHandler_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_Z) n_SendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPIEventHandler_);
			return cb_sendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPIEventHandler_;
		}

		/// <summary>
		/// Two-argument handler whose second argument is an event handler rather than an app type.
		/// </summary>
		static bool n_SendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPIEventHandler_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Tencent.Wework.Api.IWWAPI __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.IWWAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Tencent.Wework.Api.Model.BaseMessage? p0 = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.Model.BaseMessage> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Tencent.Wework.Api.IWWAPIEventHandler? p1 = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.IWWAPIEventHandler> (native_p1, JniHandleOwnership.DoNotTransfer)!;
			bool __ret = __this.SendMessage (p0, p1);
			return __ret;
		}

		IntPtr id_sendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPIEventHandler_;
		public unsafe bool SendMessage (global::Com.Tencent.Wework.Api.Model.BaseMessage? p0, global::Com.Tencent.Wework.Api.IWWAPIEventHandler? p1)
		{
			// Chosen when the second argument is typed IWWAPIEventHandler?, so no app type is
			// sent. For example, SendMessage(msg, handler) resolves here rather than to either
			// app-type pair overload.
			if (id_sendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPIEventHandler_ == IntPtr.Zero)
				id_sendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPIEventHandler_ = JNIEnv.GetMethodID (class_ref, "sendMessage", "(Lcom/tencent/wework/api/model/BaseMessage;Lcom/tencent/wework/api/IWWAPIEventHandler;)Z");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			var __rm = JNIEnv.CallBooleanMethod  (Handle, id_sendMessage_Lcom_tencent_wework_api_model_BaseMessage_Lcom_tencent_wework_api_IWWAPIEventHandler_, __args);
			return __rm;
		}

		/// <summary>
		/// Delegate cache for Java calls of setSessionKey.
		/// </summary>
		static Delegate cb_setSessionKey_Ljava_lang_String_;
		static Delegate GetSetSessionKey_Ljava_lang_String_Handler ()
		{
			if (cb_setSessionKey_Ljava_lang_String_ == null)
				cb_setSessionKey_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetSessionKey_Ljava_lang_String_);
			return cb_setSessionKey_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts the Java string without taking ownership and passes it to the peer's
		/// SetSessionKey.
		/// </summary>
		static void n_SetSessionKey_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Tencent.Wework.Api.IWWAPI __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.IWWAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetSessionKey (p0);
		}

		IntPtr id_setSessionKey_Ljava_lang_String_;
		public unsafe void SetSessionKey (string? p0)
		{
			if (id_setSessionKey_Ljava_lang_String_ == IntPtr.Zero)
				id_setSessionKey_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setSessionKey", "(Ljava/lang/String;)V");
			// Same string handling as RegisterApp: a new local java.lang.String is created for the
			// call and deleted once it returns.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			JNIEnv.CallVoidMethod (Handle, id_setSessionKey_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_p0);
		}

		/// <summary>
		/// Delegate cache for Java calls of setSessionKeyUpdateCallack, named here exactly as the
		/// Java method.
		/// </summary>
		static Delegate cb_setSessionKeyUpdateCallack_Lcom_tencent_wework_api_Callbacks_SessionKeyUpdateCallback_;
		static Delegate GetSetSessionKeyUpdateCallack_Lcom_tencent_wework_api_Callbacks_SessionKeyUpdateCallback_Handler ()
		{
			if (cb_setSessionKeyUpdateCallack_Lcom_tencent_wework_api_Callbacks_SessionKeyUpdateCallback_ == null)
				cb_setSessionKeyUpdateCallack_Lcom_tencent_wework_api_Callbacks_SessionKeyUpdateCallback_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetSessionKeyUpdateCallack_Lcom_tencent_wework_api_Callbacks_SessionKeyUpdateCallback_);
			return cb_setSessionKeyUpdateCallack_Lcom_tencent_wework_api_Callbacks_SessionKeyUpdateCallback_;
		}

		/// <summary>
		/// Resolves the ISessionKeyUpdateCallback peer and forwards it; the Java and C# names match
		/// as spelled.
		/// </summary>
		static void n_SetSessionKeyUpdateCallack_Lcom_tencent_wework_api_Callbacks_SessionKeyUpdateCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Tencent.Wework.Api.IWWAPI __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.IWWAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Tencent.Wework.Api.Callbacks.ISessionKeyUpdateCallback? p0 = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.Callbacks.ISessionKeyUpdateCallback> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.SetSessionKeyUpdateCallack (p0);
		}

		IntPtr id_setSessionKeyUpdateCallack_Lcom_tencent_wework_api_Callbacks_SessionKeyUpdateCallback_;
		public unsafe void SetSessionKeyUpdateCallack (global::Com.Tencent.Wework.Api.Callbacks.ISessionKeyUpdateCallback? p0)
		{
			// The method name in the lookup must match the Java method exactly as spelled, or
			// GetMethodID finds no such method.
			if (id_setSessionKeyUpdateCallack_Lcom_tencent_wework_api_Callbacks_SessionKeyUpdateCallback_ == IntPtr.Zero)
				id_setSessionKeyUpdateCallack_Lcom_tencent_wework_api_Callbacks_SessionKeyUpdateCallback_ = JNIEnv.GetMethodID (class_ref, "setSessionKeyUpdateCallack", "(Lcom/tencent/wework/api/Callbacks$SessionKeyUpdateCallback;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod (Handle, id_setSessionKeyUpdateCallack_Lcom_tencent_wework_api_Callbacks_SessionKeyUpdateCallback_, __args);
		}

		/// <summary>
		/// Delegate cache for Java calls of setWWKApiAppType.
		/// </summary>
		static Delegate cb_setWWKApiAppType_Lcom_tencent_wework_api_IWWAPI_WWKApiAppType_;
		static Delegate GetSetWWKApiAppType_Lcom_tencent_wework_api_IWWAPI_WWKApiAppType_Handler ()
		{
			if (cb_setWWKApiAppType_Lcom_tencent_wework_api_IWWAPI_WWKApiAppType_ == null)
				cb_setWWKApiAppType_Lcom_tencent_wework_api_IWWAPI_WWKApiAppType_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetWWKApiAppType_Lcom_tencent_wework_api_IWWAPI_WWKApiAppType_);
			return cb_setWWKApiAppType_Lcom_tencent_wework_api_IWWAPI_WWKApiAppType_;
		}

		/// <summary>
		/// Resolves the WWKApiAppType argument to its peer and forwards it to SetWWKApiAppType.
		/// </summary>
		static void n_SetWWKApiAppType_Lcom_tencent_wework_api_IWWAPI_WWKApiAppType_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Tencent.Wework.Api.IWWAPI __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.IWWAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Tencent.Wework.Api.WWAPIWWKApiAppType? p0 = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.WWAPIWWKApiAppType> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.SetWWKApiAppType (p0);
		}

		IntPtr id_setWWKApiAppType_Lcom_tencent_wework_api_IWWAPI_WWKApiAppType_;
		public unsafe void SetWWKApiAppType (global::Com.Tencent.Wework.Api.WWAPIWWKApiAppType? p0)
		{
			// Passes the app type's existing handle, or null as IntPtr.Zero; no local reference is
			// created, so none is deleted.
			if (id_setWWKApiAppType_Lcom_tencent_wework_api_IWWAPI_WWKApiAppType_ == IntPtr.Zero)
				id_setWWKApiAppType_Lcom_tencent_wework_api_IWWAPI_WWKApiAppType_ = JNIEnv.GetMethodID (class_ref, "setWWKApiAppType", "(Lcom/tencent/wework/api/IWWAPI$WWKApiAppType;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod (Handle, id_setWWKApiAppType_Lcom_tencent_wework_api_IWWAPI_WWKApiAppType_, __args);
		}

		/// <summary>
		/// Delegate cache for Java calls of unregisterApp.
		/// </summary>
		static Delegate cb_unregisterApp;
		static Delegate GetUnregisterAppHandler ()
		{
			if (cb_unregisterApp == null)
				cb_unregisterApp = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_UnregisterApp);
			return cb_unregisterApp;
		}

		/// <summary>
		/// Void entry point that resolves the peer and calls UnregisterApp.
		/// </summary>
		static void n_UnregisterApp (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Tencent.Wework.Api.IWWAPI __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.IWWAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.UnregisterApp ();
		}

		IntPtr id_unregisterApp;
		public unsafe void UnregisterApp ()
		{
			// Calls unregisterApp() on the wrapped object. Like detach, it leaves this wrapper's
			// handle and class_ref in place.
			if (id_unregisterApp == IntPtr.Zero)
				id_unregisterApp = JNIEnv.GetMethodID (class_ref, "unregisterApp", "()V");
			JNIEnv.CallVoidMethod  (Handle, id_unregisterApp);
		}

		/// <summary>
		/// Member table keyed by the JNI name of the interface and by this class. Static
		/// initialization fills it before it is first read, so java_class_ref, JniPeerMembers and
		/// ThresholdType can rely on it from the start.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/tencent/wework/api/IWWAPI", typeof (IWWAPIInvoker));
	}
}
