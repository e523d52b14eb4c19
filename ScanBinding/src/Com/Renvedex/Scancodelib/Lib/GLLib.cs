/*
 * Exposes the Java class com/renvedex/scancodelib/lib/GLLib to managed code. Each static method
 * packs its arguments into a stack-allocated JniArgumentValue buffer, in the order of the JNI
 * signature, and invokes the Java static method of the same name through the shared _members
 * lookup. InitCamera takes an AssetManager and three BmpWrapper objects and returns a long, and
 * Init takes nothing. Every other static method takes a long as its last argument. Reference
 * arguments become JNI handles for the call and are released or kept reachable until it returns.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Renvedex.Scancodelib.Lib {
	[global::Android.Runtime.Register ("com/renvedex/scancodelib/lib/GLLib", DoNotGenerateAcw=true)]
	public class GLLib : global::Java.Lang.Object {
		/// <summary>
		/// Caches the Java class and its method IDs. Every call below finds its target by the
		/// string "name.signature", so a mismatch with the Java class shows up as a failure when
		/// the call is made, not at build time.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/renvedex/scancodelib/lib/GLLib", typeof (global::Com.Renvedex.Scancodelib.Lib.GLLib));
		internal static new global::System.IntPtr class_ref {
			get {
				return GLLib._members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Gives the base Java.Lang.Object this class's member lookup.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CA1030:UseEventsWhereAppropriate", Justification = "Java API contains Get methods that EventHandlers can't use")]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// With ThresholdType, tells the base class where this binding stops, so it can tell a
		/// plain GLLib peer from a managed subclass.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CA1030:UseEventsWhereAppropriate", Justification = "Java API contains Get methods that EventHandlers can't use")]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object; transfer says whether this peer takes over the reference
		/// or leaves it with the caller.
		/// </summary>
		protected GLLib (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe GLLib () : base (global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means a Java instance is already attached, so no second one is
			// created.
			if (Handle != global::System.IntPtr.Zero)
				return;

			try {
				// StartCreateInstance creates the Java object for the runtime type, SetHandle
				// binds this peer to it and takes over the local reference, and
				// FinishCreateInstance completes construction.
				global::Java.Interop.JniObjectReference __r = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
				SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		[global::Android.Runtime.Register ("aspectRatio", "(FJ)V", "")]
		public static unsafe void AspectRatio (float p0, long p1)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (p1);
				_members.StaticMethods.InvokeVoidMethod ("aspectRatio.(FJ)V", __args);
			} finally {
			}
		}

		/// <summary>
		/// Buffer slots follow the signature (FIJ): float, int, then long. Swapping them would send
		/// the wrong JNI types.
		/// </summary>
		[global::Android.Runtime.Register ("cameraPreviewRotaiton", "(FIJ)V", "")]
		public static unsafe void CameraPreviewRotaiton (float p0, int p1, long p2)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (p2);
				_members.StaticMethods.InvokeVoidMethod ("cameraPreviewRotaiton.(FIJ)V", __args);
			} finally {
			}
		}

		/// <summary>
		/// p2 works as an in/out buffer. It is copied into a new Java int array, and after the call
		/// whatever Java wrote there is copied back into p2. The caller therefore sees the changes
		/// in its own array although the method returns void.
		/// </summary>
		[global::Android.Runtime.Register ("checkTappIsInRect", "(FF[IJ)V", "")]
		public static unsafe void CheckTappIsInRect (float p0, float p1, int[] p2, long p3)
		{
			IntPtr native_p2 = global::Android.Runtime.JNIEnv.NewArray (p2);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (native_p2);
				__args [3] = new JniArgumentValue (p3);
				_members.StaticMethods.InvokeVoidMethod ("checkTappIsInRect.(FF[IJ)V", __args);
			} finally {
				// Copy-back and release run only for a non-null p2, and they also run when the
				// Java call throws.
				if (p2 != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_p2, p2);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p2);
				}
				global::System.GC.KeepAlive (p2);
			}
		}

		[global::Android.Runtime.Register ("drawCameraFrame", "(J)V", "")]
		public static unsafe void DrawCameraFrame (long p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				_members.StaticMethods.InvokeVoidMethod ("drawCameraFrame.(J)V", __args);
			} finally {
			}
		}

		[global::Android.Runtime.Register ("findCodes", "(Ljava/util/List;J)V", "")]
		public static unsafe void FindCodes (global::System.Collections.Generic.IList<global::Com.Renvedex.Scancodelib.GL.Position> p0, long p1)
		{
			// Local JNI reference to a java.util.List for p0. It is deleted in finally so repeated
			// calls do not fill the JNI local reference table.
			IntPtr native_p0 = global::Android.Runtime.JavaList<global::Com.Renvedex.Scancodelib.GL.Position>.ToLocalJniHandle (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (p1);
				_members.StaticMethods.InvokeVoidMethod ("findCodes.(Ljava/util/List;J)V", __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				global::System.GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Passing null as the buffer is valid because the signature ()V has no arguments.
		/// </summary>
		[global::Android.Runtime.Register ("init", "()V", "")]
		public static unsafe void Init ()
		{
			try {
				_members.StaticMethods.InvokeVoidMethod ("init.()V", null);
			} finally {
			}
		}

		[global::Android.Runtime.Register ("initCamera", "(Landroid/content/res/AssetManager;Lcom/renvedex/scancodelib/scan/BmpWrapper;Lcom/renvedex/scancodelib/scan/BmpWrapper;Lcom/renvedex/scancodelib/scan/BmpWrapper;)J", "")]
		public static unsafe long InitCamera (global::Android.Content.Res.AssetManager p0, global::Com.Renvedex.Scancodelib.Scan.BmpWrapper p1, global::Com.Renvedex.Scancodelib.Scan.BmpWrapper p2, global::Com.Renvedex.Scancodelib.Scan.BmpWrapper p3)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				// A null argument is sent as a JNI null; otherwise the wrapper's existing handle
				// is passed, so no reference is created or released here.
				__args [0] = new JniArgumentValue (((global::Java.Lang.Object) p0) == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				__args [2] = new JniArgumentValue (p2 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
				__args [3] = new JniArgumentValue (p3 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p3).Handle);
				var __rm = _members.StaticMethods.InvokeInt64Method ("initCamera.(Landroid/content/res/AssetManager;Lcom/renvedex/scancodelib/scan/BmpWrapper;Lcom/renvedex/scancodelib/scan/BmpWrapper;Lcom/renvedex/scancodelib/scan/BmpWrapper;)J", __args);
				return __rm;
			} finally {
				// Only raw handles went into the buffer, so KeepAlive stops the four wrappers from
				// being collected, and their Java references from being released, before the call
				// returns.
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p1);
				global::System.GC.KeepAlive (p2);
				global::System.GC.KeepAlive (p3);
			}
		}

		[global::Android.Runtime.Register ("newTexture", "(J)I", "")]
		public static unsafe int NewTexture (long p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				var __rm = _members.StaticMethods.InvokeInt32Method ("newTexture.(J)I", __args);
				return __rm;
			} finally {
			}
		}

		[global::Android.Runtime.Register ("release", "(J)V", "")]
		public static unsafe void Release (long p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				_members.StaticMethods.InvokeVoidMethod ("release.(J)V", __args);
			} finally {
			}
		}

		/// <summary>
		/// Buffer order follows (IIJ): two ints, then the long.
		/// </summary>
		[global::Android.Runtime.Register ("viewPort", "(IIJ)V", "")]
		public static unsafe void ViewPort (int p0, int p1, long p2)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (p2);
				_members.StaticMethods.InvokeVoidMethod ("viewPort.(IIJ)V", __args);
			} finally {
			}
		}

	}
}
#pragma warning restore 0649, 0414, 0169, 1591
