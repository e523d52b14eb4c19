/*
 * Adapts a Java gesture-lock listener interface into .NET callbacks. A Java peer object is created
 * through JNI, and each callback forwards its string payload, or empty EventArgs, to the matching
 * delegate field, passing the stored sender.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Java.Lang;

namespace Com.Miterel.Library.Listener {
	[global::Android.Runtime.Register ("mono/com/miterel/library/listener/OnGestureLockListenerImplementor")]
	internal sealed class IOnGestureLockListenerImplementor : global::Java.Lang.Object, global::Com.Miterel.Library.Listener.IOnGestureLockListener {

		object sender;
		public EventHandler<CompleteEventArgs> OnCompleteHandler;
		public EventHandler<ProgressEventArgs> OnProgressHandler;
		public EventHandler OnStartedHandler;

		/// <summary>
		/// Builds the Java peer in two JNI steps. Ownership of the local reference passes to the
		/// base object before the sender is stored.
		/// </summary>
		public IOnGestureLockListenerImplementor (object sender) : base (global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/miterel/library/listener/OnGestureLockListenerImplementor", "()V"), JniHandleOwnership.TransferLocalRef)
		{
			global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
			this.sender = sender;
		}

		public void OnComplete (string p0)
		{
			// Copying the delegate first means a field cleared between the check and the call
			// cannot cause a null invocation.
			var __h = OnCompleteHandler;
			if (__h != null)
				__h (sender, new CompleteEventArgs (p0));
		}

		public void OnProgress (string p0)
		{
			var __h = OnProgressHandler;
			if (__h != null)
				__h (sender, new ProgressEventArgs (p0));
		}

		public void OnStarted ()
		{
			var __h = OnStartedHandler;
			if (__h != null)
				__h (sender, new EventArgs ());
		}


		/// <summary>
		/// True only when all three handler fields are null.
		/// </summary>
		internal static bool __IsEmpty (IOnGestureLockListenerImplementor value)
		{
			return value.OnCompleteHandler == null && value.OnProgressHandler == null && value.OnStartedHandler == null;
		}
	}
}
