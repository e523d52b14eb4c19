/*
 * Managed wrapper for a Java camera-preview fragment that also listens for ImageReader frames. The
 * properties Codes, IsProcessingImage and ScanCallBack read and write the Java object's fields
 * directly, so each access crosses JNI and reflects the current Java state. OnImageAvailable and
 * ProcessCode call the Java methods, and the static n_ methods route Java calls of those methods
 * back to the managed virtuals, so managed overrides receive them. Scan results come out through
 * IScanCallback. When a Java object implementing that interface reaches managed code,
 * IScanCallbackInvoker wraps it and forwards OnScanResult over JNI.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Android.Runtime;
using Java.Interop;

namespace Com.Renvedex.Scancodelib.Camera
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.renvedex.scancodelib.camera']/class[@name='ScanCodeFragment']"
	[global::Android.Runtime.Register ("com/renvedex/scancodelib/camera/ScanCodeFragment", DoNotGenerateAcw=true)]
	public class ScanCodeFragment : global::Com.Renvedex.Scancodelib.Camera.BasePreviewCameraFragment, global::Android.Media.ImageReader.IOnImageAvailableListener {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.renvedex.scancodelib.camera']/class[@name='ScanCodeFragment']/field[@name='codes']"
		[Register ("codes")]
		public global::System.Collections.IList Codes {
			// Each get builds a new JavaList wrapper over whatever list the field currently holds.
			// The field key joins the Java field name with its JNI type.
			get {
				const string __id = "codes.Ljava/util/List;";
				try {
					var __v = _members.InstanceFields.GetObjectValue (__id, this);
					return global::Android.Runtime.JavaList.FromJniHandle (__v.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			set {
				const string __id = "codes.Ljava/util/List;";
				// The local reference made from value is deleted once the field has been stored.
				// After that, the Java field holds its own reference.
				IntPtr native_value = global::Android.Runtime.JavaList.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.renvedex.scancodelib.camera']/class[@name='ScanCodeFragment']/field[@name='isProcessingImage']"
		[Register ("isProcessingImage")]
		public bool IsProcessingImage {
			get {
				const string __id = "isProcessingImage.Z";
				// A primitive boolean field, so there is no reference to release after the read.
				var __v = _members.InstanceFields.GetBooleanValue (__id, this);
				return __v;
			}
			set {
				const string __id = "isProcessingImage.Z";
				try {
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.renvedex.scancodelib.camera']/class[@name='ScanCodeFragment']/field[@name='scanCallBack']"
		[Register ("scanCallBack")]
		public global::Com.Renvedex.Scancodelib.Camera.ScanCodeFragment.IScanCallback? ScanCallBack {
			get {
				const string __id = "scanCallBack.Lcom/renvedex/scancodelib/camera/ScanCodeFragment$ScanCallback;";
				try {
					var __v = _members.InstanceFields.GetObjectValue (__id, this);
					// GetObject returns an existing managed peer if there is one. Otherwise it
					// wraps the Java object in IScanCallbackInvoker, the type named in
					// IScanCallback's Register attribute.
					return global::Java.Lang.Object.GetObject<global::Com.Renvedex.Scancodelib.Camera.ScanCodeFragment.IScanCallback> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			set {
				const string __id = "scanCallBack.Lcom/renvedex/scancodelib/camera/ScanCodeFragment$ScanCallback;";
				// A null value gives IntPtr.Zero, which clears the Java field.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Cached delegate built on first request by the handler method named in OnImageAvailable's
		/// Register attribute.
		/// </summary>
		private static Delegate? cb_onImageAvailable_Landroid_media_ImageReader_;
#pragma warning disable 0169
		private static Delegate GetOnImageAvailable_Landroid_media_ImageReader_Handler ()
		{
			if (cb_onImageAvailable_Landroid_media_ImageReader_ == null)
				cb_onImageAvailable_Landroid_media_ImageReader_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnImageAvailable_Landroid_media_ImageReader_);
			return cb_onImageAvailable_Landroid_media_ImageReader_;
		}

		/// <summary>
		/// Java-to-managed entry for onImageAvailable. The reader is wrapped without taking
		/// ownership because Java still owns that reference. The call goes to the virtual managed
		/// method, so a managed subclass override receives each frame.
		/// </summary>
		private static void n_OnImageAvailable_Landroid_media_ImageReader_ (IntPtr jnienv, IntPtr native__this, IntPtr native_reader)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Renvedex.Scancodelib.Camera.ScanCodeFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var reader = global::Java.Lang.Object.GetObject<global::Android.Media.ImageReader> (native_reader, JniHandleOwnership.DoNotTransfer);
			__this.OnImageAvailable (reader);
		}
#pragma warning restore 0169

		private static Delegate? cb_processCode_Ljava_util_List_;
#pragma warning disable 0169
		private static Delegate GetProcessCode_Ljava_util_List_Handler ()
		{
			if (cb_processCode_Ljava_util_List_ == null)
				cb_processCode_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_ProcessCode_Ljava_util_List_);
			return cb_processCode_Ljava_util_List_;
		}

		/// <summary>
		/// Wraps the incoming Java list as a JavaList of Position without taking ownership.
		/// ProcessCode therefore reads the Java list through the wrapper instead of a copy.
		/// </summary>
		private static void n_ProcessCode_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_codes)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Renvedex.Scancodelib.Camera.ScanCodeFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var codes = global::Android.Runtime.JavaList<global::Com.Renvedex.Scancodelib.GL.Position>.FromJniHandle (native_codes, JniHandleOwnership.DoNotTransfer)!;
			__this.ProcessCode (codes);
		}
#pragma warning restore 0169

		/// <summary>
		/// Shared JNI lookup cache for this class. Field reads and writes and all method calls here
		/// are keyed through it by name-and-signature strings.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/renvedex/scancodelib/camera/ScanCodeFragment", typeof (ScanCodeFragment));
		internal static new IntPtr class_ref {
			get => _members.JniPeerType.PeerReference.Handle;
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get => _members;
		}

		protected override IntPtr ThresholdClass {
			get => _members.JniPeerType.PeerReference.Handle;
		}

		protected override global::System.Type ThresholdType {
			get => _members.ManagedPeerType;
		}

		protected ScanCodeFragment (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.renvedex.scancodelib.camera']/class[@name='ScanCodeFragment']/constructor[@name='ScanCodeFragment' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe ScanCodeFragment () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when the peer is already bound, for example when Java made the object
			// first and the runtime is attaching this managed instance.
			if (Handle != IntPtr.Zero)
				return;

			try {
				const string __id = "()V";
				// With no arguments, StartCreateInstance and FinishCreateInstance get null.
				// SetHandle between them makes this the peer of the new Java object.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renvedex.scancodelib.camera']/class[@name='ScanCodeFragment']/method[@name='onImageAvailable' and count(parameter)=1 and parameter[1][@type='android.media.ImageReader']]"
		[Register ("onImageAvailable", "(Landroid/media/ImageReader;)V", "GetOnImageAvailable_Landroid_media_ImageReader_Handler")]
		public unsafe virtual void OnImageAvailable (global::Android.Media.ImageReader? reader)
		{
			// When this is a managed subclass, the Java.Interop runtime makes the call
			// nonvirtually to the Java implementation. As a result, base.OnImageAvailable inside
			// an override does not loop back through n_OnImageAvailable.
			const string __id = "onImageAvailable.(Landroid/media/ImageReader;)V";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((reader == null) ? IntPtr.Zero : ((global::Java.Lang.Object) reader).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps reader reachable until the JNI call that used its raw handle has returned.
				GC.KeepAlive (reader);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renvedex.scancodelib.camera']/class[@name='ScanCodeFragment']/method[@name='processCode' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;com.renvedex.scancodelib.GL.Position&gt;']]"
		[Register ("processCode", "(Ljava/util/List;)V", "GetProcessCode_Ljava_util_List_Handler")]
		public unsafe virtual void ProcessCode (global::System.Collections.Generic.IList<global::Com.Renvedex.Scancodelib.GL.Position>? codes)
		{
			const string __id = "processCode.(Ljava/util/List;)V";
			// Converts codes to a Java list local reference, which is deleted in finally whether
			// or not the call throws.
			IntPtr native_codes = global::Android.Runtime.JavaList<global::Com.Renvedex.Scancodelib.GL.Position>.ToLocalJniHandle (codes);
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_codes);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_codes);
				GC.KeepAlive (codes);
			}
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.renvedex.scancodelib.camera']/class[@name='ScanCodeFragment']/interface[@name='ScanCodeFragment.ScanCallback']"
		[global::Android.Runtime.Register ("com/renvedex/scancodelib/camera/ScanCodeFragment$ScanCallback", "", "Com.Renvedex.Scancodelib.Camera.ScanCodeFragment/IScanCallbackInvoker")]
		public interface IScanCallback : IJavaObject, IDisposable, IJavaPeerable
	{

			// Metadata.xml XPath method reference: path="/api/package[@name='com.renvedex.scancodelib.camera']/class[@name='ScanCodeFragment']/interface[@name='ScanCodeFragment.ScanCallback']/method[@name='onScanResult' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("onScanResult", "(Ljava/lang/String;)V", "GetOnScanResult_Ljava_lang_String_Handler:Com.Renvedex.Scancodelib.Camera.ScanCodeFragment/IScanCallbackInvoker, ScanBinding")]
			void OnScanResult (string? p0);

		}

		[global::Android.Runtime.Register ("com/renvedex/scancodelib/camera/ScanCodeFragment$ScanCallback", DoNotGenerateAcw=true)]
		internal class IScanCallbackInvoker : global::Java.Lang.Object, IScanCallback {
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/renvedex/scancodelib/camera/ScanCodeFragment$ScanCallback", typeof (ScanCodeFragment.IScanCallbackInvoker));

			static IntPtr java_class_ref {
				get => _members.JniPeerType.PeerReference.Handle;
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get => _members;
			}

			protected override IntPtr ThresholdClass {
				get => class_ref;
			}

			protected override global::System.Type ThresholdType {
				get => _members.ManagedPeerType;
			}

			/// <summary>
			/// Global reference to the wrapped object's actual class. The method ids used by
			/// OnScanResult are looked up against it, and it is released in Dispose.
			/// </summary>
			IntPtr class_ref;

			public static new ScanCodeFragment.IScanCallback? GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<ScanCodeFragment.IScanCallback> (handle, transfer);
			}

			/// <summary>
			/// Runs before the base constructor and rejects a handle whose object is not a
			/// ScanCallback. The InvalidCastException it throws names the object's real class.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.renvedex.scancodelib.camera.ScanCodeFragment.ScanCallback"));
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				// Deletes the global class reference at most once; zeroing it lets a repeated
				// Dispose skip the delete.
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IScanCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// Promotes the class reference to a global one so it outlives the current JNI
				// frame, then frees the temporary local reference.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			static Delegate? cb_onScanResult_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetOnScanResult_Ljava_lang_String_Handler ()
			{
				if (cb_onScanResult_Ljava_lang_String_ == null)
					cb_onScanResult_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnScanResult_Ljava_lang_String_);
				return cb_onScanResult_Ljava_lang_String_;
			}

			/// <summary>
			/// Java-to-managed entry for onScanResult on a managed implementer. The Java string is
			/// converted without taking ownership of its reference.
			/// </summary>
			static void n_OnScanResult_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				var __this = global::Java.Lang.Object.GetObject<Com.Renvedex.Scancodelib.Camera.ScanCodeFragment.IScanCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer)!;
				__this.OnScanResult (p0);
			}
#pragma warning restore 0169

			/// <summary>
			/// Looked up on the first OnScanResult call and reused after that. It is stored per
			/// instance because class_ref is the class of this particular wrapped object.
			/// </summary>
			IntPtr id_onScanResult_Ljava_lang_String_;
			public unsafe void OnScanResult (string? p0)
			{
				if (id_onScanResult_Ljava_lang_String_ == IntPtr.Zero)
					id_onScanResult_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onScanResult", "(Ljava/lang/String;)V");
				IntPtr native_p0 = JNIEnv.NewString (p0);
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// Calls the Java onScanResult on the wrapped object, then deletes the temporary
				// string reference.
				JNIEnv.CallVoidMethod (Handle, id_onScanResult_Ljava_lang_String_, __args);
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}
	}
}
