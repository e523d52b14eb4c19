/*
 * Declares the C# side of a Java listener with three callbacks: a start notice, and progress and
 * completion notices that each carry a string. Each Register attribute ties a member to its Java
 * name and JNI signature, and names the invoker handler that routes Java calls here.
 */
namespace Com.Miterel.Library.Listener {

	[global::Android.Runtime.Register ("com/miterel/library/listener/OnGestureLockListener", "", "Com.Miterel.Library.Listener.IOnGestureLockListenerInvoker")]
	public partial interface IOnGestureLockListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		/// <summary>
		/// The JNI signature (Ljava/lang/String;)V means one String argument and no result; p0 may
		/// be null.
		/// </summary>
		[global::Android.Runtime.Register ("onComplete", "(Ljava/lang/String;)V", "GetOnComplete_Ljava_lang_String_Handler:Com.Miterel.Library.Listener.IOnGestureLockListenerInvoker, GestureLockViewBinding")]
		 void OnComplete ( string? p0);

		[global::Android.Runtime.Register ("onProgress", "(Ljava/lang/String;)V", "GetOnProgress_Ljava_lang_String_Handler:Com.Miterel.Library.Listener.IOnGestureLockListenerInvoker, GestureLockViewBinding")]
		 void OnProgress ( string? p0);

		/// <summary>
		/// ()V marks a callback with no arguments and no result.
		/// </summary>
		[global::Android.Runtime.Register ("onStarted", "()V", "GetOnStartedHandler:Com.Miterel.Library.Listener.IOnGestureLockListenerInvoker, GestureLockViewBinding")]
		 void OnStarted ();

	}
}
