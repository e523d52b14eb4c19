/*
 * Lets C# code call a Java object that implements the listener interface. The Java class is looked
 * up once when the type initializes, and the two Threshold properties hand that class and this
 * type to the Java.Lang.Object base. Each interface method turns its arguments into JNI values and
 * dispatches on a "name.signature" key to the Java implementation.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Miterel.Library.Listener {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.miterel.library.listener']/interface[@name='OnGestureLockListener']"
	[global::Android.Runtime.Register ("com/miterel/library/listener/OnGestureLockListener", DoNotGenerateAcw=true)]
	internal partial class IOnGestureLockListenerInvoker : global::Java.Lang.Object, global::Com.Miterel.Library.Listener.IOnGestureLockListener {

		/// <summary>
		/// Static, so the lookup runs once for the type, and every invoker instance shares the
		/// reference.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/miterel/library/listener/OnGestureLockListener", __loader);

		protected override IntPtr ThresholdClass {
			get { return java_class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IOnGestureLockListenerInvoker); }
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.miterel.library.listener']/interface[@name='OnGestureLockListener']/method[@name='onComplete' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("onComplete", "(Ljava/lang/String;)V", "GetOnComplete_Ljava_lang_String_Handler:Com.Miterel.Library.Listener.IOnGestureLockListenerInvoker, GestureLockViewBinding")]
		public unsafe void OnComplete (string? p0)
		{
			// NewString creates a Java string as a local reference; a null p0 yields a zero
			// handle, which Java receives as null.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// The key joins the Java method name and its JNI signature, and must match the
			// Register attribute above.
			const string __id = "onComplete.(Ljava/lang/String;)V";
			try {
				// One slot per Java parameter, allocated on the stack so nothing needs freeing
				// afterwards.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// Calls the method virtually on the wrapped Java object, so that object's own
				// implementation runs.
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				// The local reference is freed even if the Java call throws; a null string created
				// no reference, so there is nothing to delete.
				if (p0 != null) {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.miterel.library.listener']/interface[@name='OnGestureLockListener']/method[@name='onProgress' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("onProgress", "(Ljava/lang/String;)V", "GetOnProgress_Ljava_lang_String_Handler:Com.Miterel.Library.Listener.IOnGestureLockListenerInvoker, GestureLockViewBinding")]
		public unsafe void OnProgress (string? p0)
		{
			// Same conversion and cleanup as OnComplete, keyed to onProgress instead.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			const string __id = "onProgress.(Ljava/lang/String;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				if (p0 != null) {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.miterel.library.listener']/interface[@name='OnGestureLockListener']/method[@name='onStarted' and count(parameter)=0]"
		[global::Android.Runtime.Register ("onStarted", "()V", "GetOnStartedHandler:Com.Miterel.Library.Listener.IOnGestureLockListenerInvoker, GestureLockViewBinding")]
		public unsafe void OnStarted ()
		{
			const string __id = "onStarted.()V";
			try {
				// With no parameters, no argument array is built and null is passed in its place.
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
			} finally {
			}
		}
	}
}
